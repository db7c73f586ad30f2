/*
 * Wraps a connected stream to exchange whole ISLMessage frames. GetMessage reads one message and
 * acknowledges it, and SendMessage writes a packet and then waits for the peer's acknowledgement.
 * Whether ACK (0x06) bytes are sent and expected is read once from the sendAcks app setting and
 * shared by all instances.
 */
using System;
using System.Configuration;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
    public class ISLStream
    {
        public const byte ACK = 0x6;
        static bool? _sendacks = null;
        public static bool SendAcks
        {
            get
            {
                // A missing setting means no acks, and a value other than true or false makes
                // Convert.ToBoolean throw FormatException. The first result is kept for the life
                // of the process.
                if (!_sendacks.HasValue) _sendacks = Convert.ToBoolean(ConfigurationManager.AppSettings["sendAcks"] ?? "False");
                return _sendacks.Value;
            }
        }

        System.IO.Stream _stream;

        public ISLStream(System.IO.Stream datastream)
        {
            _stream = datastream;
        }

        private static void SendAck(System.IO.Stream s)
        {
            if (SendAcks)
            {
                s.WriteByte(ACK);
                s.Flush();
            }
        }

        private static bool WaitAck(System.IO.Stream s)
        {
            if (SendAcks)
            {
                // Any byte other than ACK, or end of stream (-1), counts as not acknowledged.
                return s.ReadByte() == ACK;
            }
            return true;
        }

        public ISLMessage GetMessage()
        {
            ISLMessage msg = new ISLMessage(_stream); //reads until we get a complete message
            if (!msg.Complete) return null;
            SendAck(_stream); //send ack we read this message
            return msg;
        }

        public bool SendMessage(ISLMessage msg)
        {
            byte[] pkt = msg.Packet();
            _stream.Write(pkt, 0, pkt.Length);
            return WaitAck(_stream);
        }
    }
}
