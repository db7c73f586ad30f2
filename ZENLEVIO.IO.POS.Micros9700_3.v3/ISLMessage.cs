/*
 * Encodes and decodes one framed message of the terminal link. The frame is a header of station
 * number and 16-character interface name between SOH (1) and STX (2), an optional text head, then
 * a sequence number, a retransmit flag and FS-separated application data, then ETX (3), four
 * checksum characters and EOT (4). The stream constructor runs a byte-by-byte state machine over
 * ISLReadState and sets Complete only after EOT is reached and the fields are parsed. Packet
 * builds the same layout in the other direction and has crc fill in the checksum, so a reply can
 * be assembled through the property setters first.
 */
using System;
using System.Linq;
using System.Text;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	/// <summary>
	/// Values match the request type sent in the first application field; the server's Enum.Parse
	/// accepts either the name ("INQ") or the number ("3").
	/// </summary>
	public enum TransactionType { CHG_POSTING = 0, CC_FUNDING = 1, CASH_FUNDING = 2, INQ = 3, PRE_AUTH = 4 } 

    /// <summary>
    /// Stages of the reader in the stream constructor; check1 to check4 each take one checksum
    /// byte, and preeof waits for EOT.
    /// </summary>
    internal enum ISLReadState { start, head, texthead, text, check1, check2, check3, check4, preeof, eof };

    public class ISLMessage
    {
        /// <summary>
        /// Set to the local time at construction; the server compares it with the current time to
        /// decide whether a cached reply may answer a retransmit.
        /// </summary>
        DateTime _timestamp;
        public DateTime Timestamp { get { return _timestamp; } set { _timestamp = value; } }

        /// <summary>
        /// _head and _text are created only by the stream constructor; _texthead is created by both
        /// constructors, so TextHead can be read on any instance.
        /// </summary>
        StringBuilder _head;
        StringBuilder _texthead;
        StringBuilder _text;

        /// <summary>
        /// Stays false if the stream ends, times out or fails before EOT, so the caller can discard
        /// a partial message.
        /// </summary>
        bool _complete = false;
        public bool Complete { get { return _complete; } }

        int _POSUWSNumber;
        public int POSUWSNumber { get { return _POSUWSNumber; } set { _POSUWSNumber = value; } }

        byte _appSeqNumber;
        public byte AppSeqNumber { get { return _appSeqNumber; } set { _appSeqNumber = value; } }

        bool _retransmitFlag;
        public bool RetransmitFlag { get { return _retransmitFlag; } set { _retransmitFlag = value; } }

        string _interfaceName;
        public string InterfaceName { get { return _interfaceName; } set { _interfaceName = value; } }

        public string TextHead { get { return _texthead.ToString(); } set { _texthead = new StringBuilder(value); } }

        /// <summary>
        /// After reading, holds the four raw checksum bytes packed big-endian, e.g. the characters
        /// "01A3" (0x30 0x31 0x41 0x33) give 0x30314133; after Packet, it holds the numeric sum
        /// instead.
        /// </summary>
        int _crcValue;
        public int CrcValue { get { return _crcValue; } set { _crcValue = value; } }

        /// <summary>
        /// Packet writes no separator and no data when this is null or empty.
        /// </summary>
        string[] _applicationData = null;
        public string[] ApplicationData { get { return _applicationData; } set { _applicationData = value; } }

        public ISLMessage()
        {
            _timestamp = DateTime.Now;
            _texthead = new StringBuilder();
        }

        public ISLMessage(System.IO.Stream s)
            : this()
        {
            ISLReadState state = ISLReadState.start;

            _head = new StringBuilder();
            _text = new StringBuilder();
            _texthead = new StringBuilder();

            int b;
            while (state != ISLReadState.eof)
            {
                b = 0;
                try
                {
                    // Waits up to 15 minutes for the first byte, so an idle link is tolerated, but
                    // only 5 seconds between bytes once a message has begun.
                    s.ReadTimeout = (int)(state == ISLReadState.start ? TimeSpan.FromMinutes(15).TotalMilliseconds : TimeSpan.FromSeconds(5).TotalMilliseconds);
                    b = s.ReadByte();
                    // End of stream returns at once with Complete still false.
                    if (b < 0)
                    {
                        Console.WriteLine("State={0} Connection terminated", state);
                        return;
                    }
                }
                catch (TimeoutException te)
                {
                    // A timeout or I/O error ends the read quietly with Complete false; any other
                    // exception is logged and rethrown to the caller.
                    Console.WriteLine("State={0} Timeout reading message: {1}", state, te.GetType().Name);
                    return;
                }
                catch (System.IO.IOException ioe)
                {
                    Console.WriteLine("State={0} I/O error reading message: {1}", state, ioe.GetType().Name);
                    return;
                }
                catch (Exception e)
                {
                    Console.WriteLine("State={0} Unhandled error reading message: {1} / {2}", state, e.GetType().Name, e.Message);
                    throw;
                }
                Console.WriteLine("State={0} Byte={1:x}", state, b);

                switch (b)
                {
                    case -1:
                        state = ISLReadState.eof;
                        continue;
                    default:
                        break;
                }

                switch (state)
                {
                    // Bytes before SOH (1) are dropped, so stray bytes between messages are
                    // skipped.
                    case ISLReadState.start:
                        if (b == 1) state = ISLReadState.head;
                        break;
                    case ISLReadState.head:
                        if (b == 2) state = ISLReadState.texthead; else _head.Append((char)b);
                        break;
                    // An FS (28) ends the text head and starts the text; an ETX (3) here means the
                    // message has no text, as in a poll.
                    case ISLReadState.texthead:
                        if (b == 28) state = ISLReadState.text; else if (b == 3) state = ISLReadState.check1; else _texthead.Append((char)b);
                        break;
                    case ISLReadState.text:
                        // Later FS bytes are kept in the text so the application fields can be
                        // split on them below.
                        if (b == 3) state = ISLReadState.check1; else _text.Append((char)b);
                        break;
                    case ISLReadState.check1:
                        // Each checksum byte is shifted in from the right, so the first one
                        // received ends up as the most significant byte.
                        _crcValue = (byte)b;
                        state = ISLReadState.check2;
                        break;
                    case ISLReadState.check2:
                        _crcValue <<= 8;
                        _crcValue |= (byte)b;
                        state = ISLReadState.check3;
                        break;
                    case ISLReadState.check3:
                        _crcValue <<= 8;
                        _crcValue |= (byte)b;
                        state = ISLReadState.check4;
                        break;
                    case ISLReadState.check4:
                        _crcValue <<= 8;
                        _crcValue |= (byte)b;
                        state = ISLReadState.preeof;
                        break;
                    case ISLReadState.preeof:
                        // Bytes other than EOT (4) are ignored here; only EOT ends the loop.
                        if (b == 4) state = ISLReadState.eof;
                        break;
                }
            }
            string h = _head.ToString();
            string t = _text.ToString();
            // The head is the station number followed by a 16-character interface name, e.g. "10"
            // plus 16 characters gives length 18 and station 10. Sixteen characters or fewer gives
            // "Error1", and a non-numeric prefix gives "Error2".
            if (h.Length > 16)
            {
                try
                {
                    _interfaceName = h.Substring(h.Length - 16, 16);
                    _POSUWSNumber = Int32.Parse(h.Substring(0, h.Length - 16));
                }
                catch
                {
                    _interfaceName = "Error2";
                    _POSUWSNumber = 0;
                }
            }
            else
            {
                _interfaceName = "Error1";
                _POSUWSNumber = 0;
            }
            // The text starts with a two-digit sequence number and a flag character, then
            // FS-separated fields, e.g. "07R3<FS>12,ABC<FS>5.00" gives sequence 7, retransmit true
            // and fields "3", "12,ABC" and "5.00". A text of exactly three characters gives one
            // empty field.
            if (_text.Length > 2)
            {
                try
                {
                    _appSeqNumber = byte.Parse(t.Substring(0, 2));
                    _retransmitFlag = (t[2] == 'R');
                    _applicationData = t.Substring(3).Split('\u001C');
                    for (int i = 0; i < _applicationData.Length; ++i)
                    {
                        _applicationData[i] = _applicationData[i].Trim();
                    }
                }
                catch
                {
                    // A sequence number that does not parse as a byte (for example over 255), or
                    // any other failure, leaves a single marker field that the server cannot parse
                    // as a request type.
                    _appSeqNumber = 0;
                    _retransmitFlag = false;
                    _applicationData = new[] { "Error decoding" };
                }
            }
            else
            {
                // Two characters or fewer, including no text at all, give an empty field array,
                // which the server treats as a poll or completion message.
                _appSeqNumber = 0;
                _retransmitFlag = false;
                _applicationData = new string[] { };
            }
            _complete = true;
        }

        /// <summary>
        /// Sums every byte after the first SOH up to and including ETX into a 16-bit value that
        /// wraps past 65535. It then writes the total as four uppercase hex digits into the four
        /// placeholder bytes just before the final EOT, e.g. a sum of 0x1A3 becomes "01A3". Relies
        /// on Packet having placed exactly four bytes between ETX and the last byte.
        /// </summary>
        void crc(byte[] pkt)
        {
            ushort crc = 0;
            bool wantSOT = false;
            bool wantEOT = false;

            for (int i = 0; i < pkt.Length; ++i)
            {
                if (!wantSOT)
                {
                    if (pkt[i] == 1) wantSOT = true;
                }
                else
                {
                    crc += pkt[i];
                    if (pkt[i] == 3)
                    {
                        wantEOT = true;
                        break;
                    }
                }
            }
            _crcValue = crc;
            int j = 0;
            string cs = crc.ToString("x").ToUpper().PadLeft(4, '0');
            for (int i = pkt.Length - 5; i < pkt.Length - 1; i++)
            {
                pkt[i] = (byte)cs[j++];
            }
        }

        /// <summary>
        /// Builds the wire form in the order the stream constructor reads it. The station number is
        /// written with at least two digits (5 becomes "05") and the interface name is padded or
        /// cut to exactly 16 characters. An FS follows the text head only when there is data, then
        /// come the sequence number, 'R' or a space, the data joined by FS, ETX, a four-space
        /// checksum placeholder and EOT. InterfaceName must be set, since PadRight on null throws.
        /// </summary>
        public byte[] Packet()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('\u0001');
            sb.Append(_POSUWSNumber.ToString("00"));
            sb.Append(_interfaceName.PadRight(16).Substring(0, 16));
            sb.Append('\u0002');
            if (TextHead.Length > 0) sb.Append(TextHead);
            if (_applicationData != null && _applicationData.Length > 0)
            {
                sb.Append('\u001C');
            }
            sb.Append(_appSeqNumber.ToString("00"));
            if (_retransmitFlag) sb.Append('R');
            else sb.Append(' ');
            if (_applicationData != null)
            {
                for (int i = 0; i < _applicationData.Length - 1; ++i)
                {
                    sb.Append(_applicationData[i]);
                    sb.Append('\u001C');
                }
                if (_applicationData.Length > 0) sb.Append(_applicationData[_applicationData.Length - 1]);
            }
            sb.Append('\u0003');
            sb.Append("    ");
            sb.Append('\u0004');
            // ASCII encoding turns any non-ASCII character into '?' and keeps one byte per
            // character, so the placeholder stays at a fixed offset from the end.
            byte[] pkt = Encoding.ASCII.GetBytes(sb.ToString());
            crc(pkt);
            return pkt;
        }

        /// <summary>
        /// Writes one value per line for logging; each application field gets its own line, and the
        /// checksum value comes last.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(POSUWSNumber);
            sb.Append(Environment.NewLine);
            sb.Append(InterfaceName);
            sb.Append(Environment.NewLine);
            sb.Append(AppSeqNumber);
            sb.Append(Environment.NewLine);
            sb.Append(RetransmitFlag);
            sb.Append(Environment.NewLine);
            if (ApplicationData != null)
            foreach (string s in ApplicationData)
            {
                sb.Append(s);
                sb.Append(Environment.NewLine);
            }
            sb.Append(CrcValue);
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }
    }
}
