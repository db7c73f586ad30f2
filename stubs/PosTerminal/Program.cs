// Stand-in for a Micros POS terminal: sends one ISL frame built from its arguments to a TCP
// listener or a serial line (tty path) and prints the reply with control characters as |NAME|.
//
// Usage: PosTerminal.exe (--host H --port P | --tty PATH) [--format 9700|3700|capms]
//        [--terminal N] [--interface NAME] [--seq N] [--retransmit] [--head TEXT] [field ...]
// 9700: fields follow the FS; 3700: --head is the text head (" 1" polls), fields optional;
// capms: the first field is the request type (CA_REQ, BO_REQ, BC_REQ, BX_REQ).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace PosTerminal
{
	public static class Program
	{
		const char SOH = (char)1, STX = (char)2, ETX = (char)3, EOT = (char)4, ACK = (char)6, FS = (char)0x1c;

		static readonly string[] Names = { "NUL", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL", "BS", "TAB", "LF", "VT", "FF", "CR", "SO", "SI",
			"DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB", "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US" };

		public static byte[] BuildFrame(string format, int terminal, string iface, int seq, bool retransmit, string head, IList<string> fields)
		{
			var sb = new StringBuilder();
			sb.Append(SOH).Append(terminal.ToString("00"));
			string flag = retransmit ? "R" : " ";
			if (format == "9700")
				sb.Append(flag).Append(iface.PadRight(15).Substring(0, 15));
			else
				sb.Append(iface.PadRight(16).Substring(0, 16));
			sb.Append(STX);
			if (format == "capms")
			{
				// "SS CA_REQ" is the text head; the other fields follow, each ended by FS.
				sb.Append(seq.ToString("00")).Append(flag).Append(fields[0]).Append(FS);
				for (int i = 1; i < fields.Count; i++)
					sb.Append(fields[i]).Append(FS);
			}
			else
			{
				sb.Append(head ?? "");
				if (format == "9700" || fields.Count > 0)
				{
					sb.Append(FS).Append(seq.ToString("00")).Append(flag);
					foreach (string f in fields)
						sb.Append(f).Append(FS);
				}
			}
			sb.Append(ETX);
			int sum = 0;
			for (int i = 1; i < sb.Length; i++)
				sum += sb[i];
			sb.Append((sum & 0xffff).ToString("X4")).Append(EOT);
			return Encoding.ASCII.GetBytes(sb.ToString());
		}

		/// <summary>Writes the frame and reads one reply frame (leading ACKs are kept).</summary>
		public static string Exchange(Stream stream, byte[] frame)
		{
			stream.Write(frame, 0, frame.Length);
			stream.Flush();
			var reply = new StringBuilder();
			int b;
			while ((b = stream.ReadByte()) >= 0)
			{
				reply.Append((char)b);
				if (b == EOT)
					break;
			}
			return reply.ToString();
		}

		public static string Exchange(string host, int port, byte[] frame, int timeoutMs = 60000)
		{
			using (var tcp = new TcpClient(host, port))
			{
				tcp.ReceiveTimeout = timeoutMs;
				return Exchange(tcp.GetStream(), frame);
			}
		}

		public static string Readable(string packet)
		{
			var sb = new StringBuilder();
			foreach (char c in packet)
			{
				if (c < 32) sb.Append('|').Append(Names[c]).Append('|');
				else if (c == '|') sb.Append("|7C|");
				else if (c == 127) sb.Append("|DEL|");
				else sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>The reply's fields after the sequence number, or the text head when it has none.</summary>
		public static string[] Fields(string reply)
		{
			int stx = reply.IndexOf(STX), etx = reply.LastIndexOf(ETX);
			string body = reply.Substring(stx + 1, etx - stx - 1);
			int fs = body.IndexOf(FS);
			if (fs < 0)
				return new[] { body };
			// CA-PMS replies start with "SS XX_RSP"; the others carry their fields after the first FS
			string data = fs > 0 && body.Contains("_RSP") ? body : body.Substring(fs + 1);
			return data.Substring(3).TrimEnd(FS).Split(FS);
		}

		public static int Main(string[] args)
		{
			string host = "127.0.0.1", tty = null, format = "9700", iface = "POS", head = null;
			int port = 5001, terminal = 1, seq = 1;
			bool retransmit = false;
			var fields = new List<string>();
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--host": host = args[++i]; break;
					case "--port": port = int.Parse(args[++i]); break;
					case "--tty": tty = args[++i]; break;
					case "--format": format = args[++i].ToLowerInvariant(); break;
					case "--terminal": terminal = int.Parse(args[++i]); break;
					case "--interface": iface = args[++i]; break;
					case "--seq": seq = int.Parse(args[++i]); break;
					case "--retransmit": retransmit = true; break;
					case "--head": head = args[++i]; break;
					default: fields.Add(args[i]); break;
				}
			}
			byte[] frame = BuildFrame(format, terminal, iface, seq, retransmit, head, fields);
			Console.WriteLine("sent:  {0}", Readable(Encoding.ASCII.GetString(frame)));
			string reply;
			if (tty != null)
			{
				using (var s = new FileStream(tty, FileMode.Open, FileAccess.ReadWrite))
					reply = Exchange(s, frame);
			}
			else
				reply = Exchange(host, port, frame);
			Console.WriteLine("reply: {0}", Readable(reply));
			return reply.Length > 0 ? 0 : 1;
		}
	}
}
