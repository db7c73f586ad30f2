/*
 * Runs the server's POS jobs over loopback TCP. Start brings up the StandIn purchase process and a
 * PosServerIP on a free port. Send builds a 9700, 3700 or capms frame with PosTerminal's helpers
 * and returns the reply fields. WaitForBalance polls PurchaseManager until a posting shows.
 * Balances checked here start from the accounts StandIn writes, e.g. 1004 at 500.00.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ZENLEVIO.Client.Purchase;
using ZENLEVIO.Interfaces;
using ZENLEVIO.IO.POS.Micros9700_3;
using Xunit;
using Terminal = PosTerminal.Program;

namespace UnitTests
{
	/// <summary>
	/// Each job at the TCP level: a PosServerIP started from a PosServerConfig as the service starts
	/// it, answering frames that the POS terminal stand-in builds.
	/// </summary>
	public class ListenerTests
	{
		/// <summary>
		/// Shared sequence counter; Send keeps it within 0..99 so sequence numbers stay two digits.
		/// </summary>
		static int _seq;

		public static int FreePort()
		{
			// Port 0 lets the system pick a free port, which is read back and released for the
			// caller.
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		internal static PosServerIP Start(Action<PosServerConfig> setup = null)
		{
			StandIn.Start();
			int port = FreePort();
			var config = new PosServerConfig { Name = "test", Type = PosServerType.IP, Address = "127.0.0.1:" + port };
			// setup runs before the PosServerIP is built from the config.
			if (setup != null)
				setup(config);
			var server = new PosServerIP(config);
			server.Start();
			// Start returns only once the listener accepts connections, within 100 tries 100 ms
			// apart.
			StandIn.WaitForPort(port);
			return server;
		}

		static int Port(PosServerIP server)
		{
			return int.Parse(server.Config.Address.Split(':')[1]);
		}

		internal static string[] Send(PosServerIP server, string format, string head, params string[] fields)
		{
			return Send(server, format, Interlocked.Increment(ref _seq) % 100, false, head, fields);
		}

		internal static string[] Send(PosServerIP server, string format, int seq, bool retransmit, string head, params string[] fields)
		{
			byte[] frame = Terminal.BuildFrame(format, 1, "POS", seq, retransmit, head, fields);
			return Terminal.Fields(Terminal.Exchange("127.0.0.1", Port(server), frame));
		}

		internal static string[] Charge(PosServerIP server, string rfid, string amount, params string[] more)
		{
			// The rfid goes out as "1," + rfid after the message type, followed by the amount and
			// any extra fields in order.
			return Send(server, "9700", null, new[] { "V2_CHG_POSTING", "1," + rfid, amount }.Concat(more).ToArray());
		}

		internal static void WaitForBalance(string rfid, string expected, int tries = 100)
		{
			string text = null;
			for (int i = 0; i < tries; i++)
			{
				// Balances are read with merchant M1 and store key K1. Postings can show after the
				// reply, so this polls every 100 ms, by default for about 10 s.
				text = PurchaseManager.GetManager().GetBalance(new PurchaseRequest { Rfid = rfid, MerchantId = "M1", StoreKey = "K1" });
				if (text == expected)
					return;
				Thread.Sleep(100);
			}
			Assert.Equal(expected, text);
		}

		[Fact]
		public void InquiryPollAnswersGoAheadUnlessNoGoAhead()
		{
			using (var server = Start())
				Assert.StartsWith(" 1Go Ahead        ", Send(server, "3700", " 1")[0]);
			using (var server = Start(c => c.NoGoAhead = true))
				Assert.Equal(" 1" + new string(' ', 128), Send(server, "3700", " 1")[0]);
		}

		[Fact]
		public void ChargeIsApprovedAndPosted()
		{
			using (var server = Start())
			{
				string[] reply = Charge(server, "1004", "10.00", "77");
				Assert.Equal(new[] { "V2_CHG_POSTING", "APPROVED", "490.00" }, reply.Take(3));
				WaitForBalance("1004", "Balance $490.00");

				// a negative amount is a void: the money goes back, through the server's void
				Func<int> voids = () => { lock (StandIn.Output) return StandIn.Output.Count(l => l.StartsWith("AccountVoid ->")); };
				int voidsBefore = voids();
				reply = Charge(server, "1004", "-10.00", "78");
				Assert.Equal("APPROVED", reply[1]);
				WaitForBalance("1004", "Balance $500.00");
				// The void can reach the purchase server after the reply, so the count is polled
				// for up to 5 s.
				for (int i = 0; i < 50 && voids() == voidsBefore; i++)
					Thread.Sleep(100);
				Assert.Equal(voidsBefore + 1, voids());

				// the 3700 format carries the same fields after its text head
				reply = Send(server, "3700", " 2", "V2_CHG_POSTING", "1,1004", "5.00", "79");
				Assert.Equal(new[] { "V2_CHG_POSTING", "APPROVED", "495.00" }, reply.Take(3));
				WaitForBalance("1004", "Balance $495.00");

				// the POS's period decimal on a machine whose culture writes a decimal comma
				CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
				try
				{
					Assert.Equal("APPROVED", Charge(server, "1004", "2.50", "82")[1]);
				}
				finally
				{
					CultureInfo.DefaultThreadCurrentCulture = null;
				}
				// 500.00 - 10.00 + 10.00 - 5.00 - 2.50 = 492.50, so the charge under the comma
				// culture was read as two and a half.
				WaitForBalance("1004", "Balance $492.50");
			}
		}

		[Fact]
		public void InsufficientBalanceDeclinesOrSplits()
		{
			using (var server = Start())
			{
				// Account 1002 holds 20.00, so a 50.00 charge is declined and field 2 reports that
				// balance.
				string[] reply = Charge(server, "1002", "50.00", "80");
				Assert.Equal(new[] { "DECLINED", "20.00" }, reply.Skip(1).Take(2));
				Assert.StartsWith("ACCT BAL", reply[3]);
			}
			using (var server = Start(c => c.AutoSplit = true))
			{
				// partial approval: DECLINED with the amount that was taken
				string[] reply = Charge(server, "1002", "50.00", "81");
				Assert.Equal(new[] { "DECLINED", "20.00" }, reply.Skip(1).Take(2));
				// The reply fields match the decline, but the 20.00 was taken, leaving 0.00.
				WaitForBalance("1002", "Balance $0.00");
			}
		}

		[Fact]
		public void PreAuthThenPreauthorizedPostingThenPlainCharge()
		{
			using (var server = Start())
			{
				string[] reply = Send(server, "9700", null, "V2_PRE_AUTH", "1,1005", "30.00", "90");
				// The pre-authorization returns the untouched 500.00 balance and a session number
				// in field 5, which the posting below sends as its fifth field.
				Assert.Equal(new[] { "APPROVED", "500.00" }, reply.Skip(1).Take(2));
				int session = int.Parse(reply[5]);
				Assert.True(session > 0);

				reply = Charge(server, "1005", "30.00", "90", session.ToString());
				// A posting against a session gets only a two-field ACK, and the 30.00 shows in
				// the balance afterwards.
				Assert.Equal(new[] { "V2_CHG_POSTING", "ACK" }, reply);
				WaitForBalance("1005", "Balance $470.00");

				// the queue of pending charges is not blocked by the posting
				reply = Charge(server, "1005", "20.00", "91");
				Assert.Equal(new[] { "APPROVED", "450.00" }, reply.Skip(1).Take(2));
			}
		}

		[Fact]
		public void ShuntModeAnswersEachBackToBackMessageOnce()
		{
			using (var server = Start(c => c.ShuntMode = true))
			using (var tcp = new TcpClient("127.0.0.1", Port(server)))
			{
				// A missing reply then fails the read after 5 s instead of hanging the test.
				tcp.ReceiveTimeout = 5000;
				NetworkStream stream = tcp.GetStream();
				// three frames in one write, so one read completes them all
				byte[] frames = new[] { 11, 12, 13 }.SelectMany(seq =>
					Terminal.BuildFrame("9700", 1, "POS", seq, false, null, new[] { "V2_INQ", "1,1001", "0.00" })).ToArray();
				stream.Write(frames, 0, frames.Length);
				var seqs = Enumerable.Range(0, 3).Select(i => Terminal.Exchange(stream, new byte[0]))
					.Select(reply => reply.Substring(reply.IndexOf('\u001c') + 1, 2));
				Assert.Equal(new[] { "11", "12", "13" }, seqs.OrderBy(seq => seq));
			}
		}

		[Fact]
		public void InquiryBadReadAndRetransmit()
		{
			using (var server = Start(c => c.RfidMode = RfidMode.Positouch))
			{
				// Positouch rfid with a wrong checksum byte
				string[] reply = Send(server, "9700", null, "V2_INQ", "1,0000000000000000", "0.00");
				Assert.Equal(new[] { "DECLINED", "0.00", "BAD READ" }, reply.Skip(1).Take(3));
			}
			using (var server = Start(c => { c.RfidMode = RfidMode.AddPrefix; c.RfidPrefix = "100"; }))
			{
				// With prefix 100, rfid 3 becomes 1003, whose balance is 0.00; 8 likewise becomes
				// 1008 below.
				string[] reply = Send(server, "9700", null, "V2_INQ", "1,3", "0.00");
				Assert.Equal(new[] { "APPROVED", "0.00" }, reply.Skip(1).Take(2));

				reply = Send(server, "9700", 42, false, null, "V2_CHG_POSTING", "1,8", "1.00", "92");
				Assert.Equal("APPROVED", reply[1]);
				// the same frame again with the retransmit flag: the cached reply, nothing charged twice
				Assert.Equal(reply, Send(server, "9700", 42, true, null, "V2_CHG_POSTING", "1,8", "1.00", "92"));
				// 1008 started at 500.00, so 499.00 shows that the retransmitted 1.00 charge was
				// not posted again.
				WaitForBalance("1008", "Balance $499.00");
			}
		}

		[Fact]
		public void AlohaRfidAndStoreCentreSettings()
		{
			var posted = new List<IPurchaseRequest>();
			// PurchaseManager is one shared instance, so the handler is removed in finally to keep
			// it from seeing other tests' postings.
			TransactionCompleteEventHandler seen = (s, e) => { lock (posted) posted.Add(e.Request); };
			PurchaseManager.GetManager().TransactionComplete += seen;
			try
			{
				using (var server = Start(c => c.RfidMode = RfidMode.Aloha))
				{
					// prefix digit 1 is e005, then 00000 00000 04097 as four hex digits each
					string[] reply = Charge(server, "1000000000004097", "10.00", "96", "", "", "7");
					// The account starts at 100.00: 10.00 leaves 90.00, then 5.00 leaves 85.00.
					Assert.Equal(new[] { "APPROVED", "90.00" }, reply.Skip(1).Take(2));
					reply = Charge(server, "1000000000004097", "5.00", "97", "", "", "8");
					Assert.Equal(new[] { "APPROVED", "85.00" }, reply.Skip(1).Take(2));

					reply = Charge(server, "9000000000004097", "5.00", "98");
					Assert.Equal(new[] { "DECLINED", "0.00", "BAD READ" }, reply.Skip(1).Take(3));
				}
				// Completion events can come after the replies, so this waits up to 5 s for both.
				for (int i = 0; i < 50 && posted.Count < 2; i++)
					Thread.Sleep(100);
				lock (posted)
				{
					// revenue centre 7 has its own keys; centre 8 has none and takes the plain ones
					Assert.Equal(new[] { "e005000000001001|M7|K7", "e005000000001001|M1|K1" },
						posted.Select(r => r.Rfid + "|" + r.MerchantId + "|" + r.StoreKey));
				}
			}
			finally
			{
				PurchaseManager.GetManager().TransactionComplete -= seen;
			}
		}
	}
}
