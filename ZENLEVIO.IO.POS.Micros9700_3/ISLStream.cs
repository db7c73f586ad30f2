/*
 * Frames ISL messages over a byte stream to a POS. GetMessage issues asynchronous reads into a
 * 512-byte buffer and pumps the bytes through an ISLMessageReader, whose NewMessage events fill a
 * queue that GetMessage drains one message at a time. SendAck and SendMessage write under a lock
 * on this instance, so an acknowledgement byte never lands inside a packet. The static helpers
 * turn control bytes into names for logging packets.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Threading;

using ZENLEVIO.Client.Purchase;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
    public class ISLStream
    {
        /// <summary>
        /// Idle wait between messages; once the reader holds part of a message, the shorter
        /// five-second limit applies instead.
        /// </summary>
        static readonly int Timeout15Min = (int)TimeSpan.FromMinutes(15).TotalMilliseconds;
        static readonly int Timeout5Sec = (int)TimeSpan.FromSeconds(5).TotalMilliseconds;

        public const byte ACK = 0x06;

        /// <summary>
        /// Shared by every read, which is why a read left pending is reused rather than started
        /// again into the same buffer.
        /// </summary>
        byte[] msgbuf = new byte[512];
        // messages completed by the reader, oldest first; one read may complete several
        Queue<ISLMessage> received = new Queue<ISLMessage>();
        // a read left outstanding by a timeout or abort; the next GetMessage waits on it
        IAsyncResult pendingRead = null;
        string remoteHost;
        bool _sendacks;
        Stream _stream;

        ISLMessageReader rdr;

        public string RemoteHost
        {
            get { return remoteHost; }
            set { remoteHost = value; }
        }

        public Stream Stream
        {
            get { return _stream; }
        }

        public bool SendAcks
        {
            get { return _sendacks; }
            set { _sendacks = value; }
        }

        public ISLStream(Stream datastream)
        {
            _stream = datastream;
            rdr = new ISLMessageReader();
            rdr.EventReceived += new ISLMessageEventHandler(rdr_EventReceived);
        }

        public void SendAck()
        {
            if (SendAcks)
            {
                lock (this)
                {
                    PurchaseManager.Log("Sending ACK");
                    _stream.WriteByte(ACK);
                    _stream.Flush();
                }
            }
        }

        /// <summary>
        /// In non-sendacks mode, simply returns true
        /// In sendacks mode, waits for c06 ACK byte, blocking. Next data after this should be new message.
        /// </summary>
        public bool WaitAck()
        {
            if (SendAcks)
            {
                return _stream.ReadByte() == ACK;
            }
            else
                return true;
        }

        /// <summary>
        /// Read messages from POS.
        /// </summary>
        /// <param name="abortSignal"></param>
        /// <returns></returns>
        public ISLMessage GetMessage(WaitHandle abortSignal)
        {
            while (received.Count == 0)
            {
                // Reusing the pending read keeps bytes it has already received from being lost
                // when the previous call gave up on a timeout or an abort.
                IAsyncResult ar = pendingRead ?? _stream.BeginRead(msgbuf, 0, msgbuf.Length, null, this);
                pendingRead = ar;
                WaitHandle[] waitHandles;
                if (abortSignal != null)
                {
                    waitHandles = new WaitHandle[] { ar.AsyncWaitHandle, abortSignal };
                }
                else
                {
                    waitHandles = new WaitHandle[] { ar.AsyncWaitHandle };
                }
                // The chosen limit is stored on the stream and also bounds WaitAny, so a stalled
                // half-message gives up after 5 seconds while an idle line waits 15 minutes.
                _stream.ReadTimeout = rdr.IsMidMessage ? Timeout5Sec : Timeout15Min;
                int rc = WaitHandle.WaitAny(waitHandles, _stream.ReadTimeout);
                if (rc == WaitHandle.WaitTimeout)
                {
                    Console.WriteLine("GetMessage(): ISL message timed out in state {0}", rdr.ReadState);
                    // A timeout part-way through a message returns the IncompleteMessage marker,
                    // so the caller can tell it from an idle timeout, which returns null;
                    // pendingRead stays set.
                    return rdr.IsMidMessage ? ISLMessage.IncompleteMessage : null;
                }
                // Index 1 exists only when an abort signal was passed; the read stays pending for
                // the next call.
                if (rc == 1)
                {
                    //shutdown instead of data available
                    return null;
                }
                pendingRead = null;
                int inBytes = _stream.EndRead(ar);
                // EndRead returning zero bytes means the remote end closed the stream.
                if (inBytes == 0)
                {
                    return null;
                }
                // The reader raises its events synchronously inside PumpData, so each message
                // this read completed is queued here.
                rdr.PumpData(msgbuf, 0, inBytes);
            }
            var msg = received.Dequeue();
            // Records which stream the message arrived on.
            msg.SourceStream = this;
            // Only messages in the Micros3700 format are acknowledged, and only when SendAcks is
            // on.
            if (msg.Format == ISLMessageFormat.Micros3700)
                //NB: This may not be appropriate for all messages
                SendAck();
            return msg;
        }

        void rdr_EventReceived(object sender, ISLMessageEventArgs e)
        {
            if (e.EventType == ISLMessageEventType.NewMessage)
                received.Enqueue(e.Message);
        }

        /// <summary>
        /// Send a ISL message to POS and return true if we're sure the POS got it.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool SendMessage(ISLMessage msg)
        {
            var pkt = msg.Packet();
            // This is the same lock SendAck takes, so an ACK byte and a packet never interleave on
            // the wire.
            lock (this)
            {
                _stream.Write(pkt, 0, pkt.Length);
                // True means only that Write returned; no acknowledgement from the POS is awaited.
                return true;
            }
        }

        /// <summary>
        /// Names for bytes 0 through 31, indexed by byte value.
        /// </summary>
        static readonly string[] ControlNames = new string[] {
            "NUL",
            "SOH",
            "STX",
            "ETX",
            "EOT",
            "ENQ",
            "ACK",
            "BEL",
            "BS",
            "TAB",
            "LF",
            "VT",
            "FF",
            "CR",
            "SO",
            "SI",
            "DLE",
            "DC1",
            "DC2",
            "DC3",
            "DC4",
            "NAK",
            "SYN",
            "ETB",
            "CAN",
            "EM",
            "SUB",
            "ESC",
            "FS",
            "GS",
            "RS",
            "US"
        };

        public static string GetControlName(char c)
        {
            // Printable characters yield null, which GetPrintable replaces with the character
            // itself.
            if (c < 32)
                return ControlNames[c];
            else if (c == 127)
                return "DEL";
            else
                return null;
        }

        public static string GetPrintable(char c)
        {
            string str = GetControlName(c);
            if (str == null)
                str = c.ToString();
            return str;
        }

        public static string StringPacket(ISLMessage msg)
        {
            var buf = msg.Packet();
            return StringPacket(buf);
        }

        public static string StringPacket(byte[] msgdata)
        {
            var sb = new StringBuilder(msgdata.Length + 20);
            for (int i = 0; i < msgdata.Length; ++i)
            {
                // Bytes above 127 are cast straight to chars and appended as they are.
                char ch = (char)msgdata[i];
                // Each control byte is wrapped in pipes, so the bytes 0x02, 'A', 0x03 print as
                // "|STX|A|ETX|".
                if (ch < 32)
                {
                    sb.Append('|').Append(ControlNames[ch]).Append('|');
                }
                else if (ch == '|')
                {
                    // A literal pipe is written as its hex code "|7C|", so pipes in the output
                    // always bracket a name or code.
                    sb.Append('|').Append(((int)ch).ToString("X2")).Append('|');
                }
                else if (ch == 127)
                {
                    sb.Append("|DEL|");
                }
                else
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }
    }
}
