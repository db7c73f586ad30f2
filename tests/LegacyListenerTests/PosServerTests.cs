using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using UnitTests;
using Xunit;
using ZENLEVIO.IO.POS.Micros9700_3;
using Terminal = PosTerminal.Program;

namespace LegacyListenerTests
{
	/// <summary>006's PosServer, created, started and stopped as examples/PosServerHost does it.</summary>
	public sealed class Host : IDisposable
	{
		/// <summary>
		/// There is one server for the lifetime of the fixture, so every test talks to the same
		/// instance.
		/// </summary>
		readonly PosServer _server = new PosServer();

		public Host()
		{
			StandIn.Start();
			_server.Start();
			// Frames go to Port only after this wait returns, which is after the server has been
			// started.
			StandIn.WaitForPort(Port);
		}

		public static int Port
		{
			// The setting is read on every call, and a missing tcpport key makes int.Parse throw
			// ArgumentNullException.
			get { return int.Parse(ConfigurationManager.AppSettings["tcpport"]); }
		}

		public void Dispose()
		{
			_server.Stop();
		}
	}

	/// <summary>Each job of the older listener, with frames the POS terminal stand-in builds.</summary>
	public class PosServerTests : IClassFixture<Host>
	{
		static int _seq;

		public PosServerTests()
		{
			// xUnit makes a new instance for every test, so this runs before each one. Two tests
			// call StandIn.Stop and do not start it again themselves.
			StandIn.Start();
		}

		static string[] Send(string head, params string[] fields)
		{
			// The shared counter keeps sequence numbers two digits wide: the 99th call gives 99,
			// the 100th gives 0 and the 101st gives 1.
			return Send(Interlocked.Increment(ref _seq) % 100, false, head, fields);
		}

		static string[] Send(int seq, bool retransmit, string head, params string[] fields)
		{
			// Every frame uses terminal 1 and interface POS. A null head leaves the fields to
			// follow the FS.
			byte[] frame = Terminal.BuildFrame("3700", 1, "POS", seq, retransmit, head, fields);
			string reply = Terminal.Exchange("127.0.0.1", Host.Port, frame, 20000);
			// every reply's checksum: the sum of the bytes after SOH up to and including ETX
			int soh = reply.IndexOf('\u0001'), etx = reply.LastIndexOf('\u0003');
			// The substring runs from just after SOH through ETX. For example, SOH at 0 and ETX at
			// 10 takes ten characters. The mask keeps the four hex digits that follow ETX.
			Assert.Equal((reply.Substring(soh + 1, etx - soh).Sum(c => (int)c) & 0xffff).ToString("X4"), reply.Substring(etx + 1, 4));
			return Terminal.Fields(reply);
		}

		static string Balance(string rfid)
		{
			// The third field of an INQ reply carries the balance, as in INQ, APPROVED, 470.00.
			return Send(null, "INQ", "1," + rfid, "0.00")[2];
		}

		[Fact]
		public void PollIsAnsweredGoAhead()
		{
			// The poll has no FS, so Fields returns the whole text head, which must start with the
			// padded Go Ahead text.
			Assert.StartsWith(" 1Go Ahead        ", Send(" 1" + new string(' ', 16))[0]);
		}

		[Fact]
		public void ChargeIsApprovedAndTheMinusSuffixVoidsIt()
		{
			// A 2.00 charge leaving 98.00 means account 1001 starts at 100.00. The same charge
			// with a trailing minus returns the balance to 100.00.
			Assert.Equal(new[] { "CHG_POSTING", "APPROVED", "98.00" }, Send(null, "CHG_POSTING", "1,1001", "2.00", "12").Take(3));
			Assert.Equal(new[] { "CHG_POSTING", "APPROVED" }, Send(null, "CHG_POSTING", "1,1001", "2.00-", "12").Take(2));
			Assert.Equal("100.00", Balance("1001"));
		}

		[Fact]
		public void VoucherChargeUsesTheTerminalsNode()
		{
			// no "node,rfid": the terminal (index 5) names the node, the voucher (index 6) the rfid
			Assert.Equal(new[] { "CHG_POSTING", "APPROVED", "22.00" }, Send(null, "CHG_POSTING", "", "3.00", "13", "", "7", "5001").Take(3));
			// Terminal 8 is declined with 0.00, and the fourth field names the terminal's missing
			// node setting.
			Assert.Equal(new[] { "CHG_POSTING", "DECLINED", "0.00", "Terminal8Node not configured!" }, Send(null, "CHG_POSTING", "", "3.00", "14", "", "8", "5001").Take(4));
		}

		[Fact]
		public void PreAuthGivesTheSessionThatItsPostingIsAcknowledgedWith()
		{
			// The pre-auth reports 500.00, and only the later posting brings it to 470.00 (500 −
			// 30). The sixth field is the session id.
			string[] reply = Send(null, "PRE_AUTH", "1,1004", "30.00", "90");
			Assert.Equal(new[] { "PRE_AUTH", "APPROVED", "500.00" }, reply.Take(3));
			int session = int.Parse(reply[5]);
			Assert.True(session > 0);

			// A posting that carries the session is answered ACK, and the balance changes only
			// afterwards, so the loop polls up to 50 × 100 ms for 470.00.
			Assert.Equal(new[] { "CHG_POSTING", "ACK" }, Send(null, "CHG_POSTING", "1,1004", "30.00", "90", session.ToString()).Take(2));
			for (int i = 0; i < 50 && Balance("1004") != "470.00"; i++)
				Thread.Sleep(100);
			Assert.Equal(new[] { "INQ", "APPROVED", "470.00" }, Send(null, "INQ", "1,1004", "0.00").Take(3));

			// with the server down the posting is stored offline and still acknowledged
			session = int.Parse(Send(null, "PRE_AUTH", "1,1007", "5.00", "91")[5]);
			StandIn.Stop();
			string offline = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "offline");
			try
			{
				Assert.Equal(new[] { "CHG_POSTING", "ACK" }, Send(null, "CHG_POSTING", "1,1007", "5.00", "91", session.ToString()).Take(2));
				Assert.Contains(Directory.GetFiles(offline, "*.xml"), f => File.ReadAllText(f).Contains("<Rfid>1007</Rfid>"));
			}
			finally
			{
				// its session ends with this stand-in, so the stored posting goes too
				foreach (string f in Directory.GetFiles(offline, "*.xml"))
					if (File.ReadAllText(f).Contains("<Rfid>1007</Rfid>"))
						File.Delete(f);
			}
		}

		[Fact]
		public void InquiryIsOfflineWhileTheServerIsDown()
		{
			StandIn.Stop();
			Assert.Equal("OFFLINE", Send(null, "INQ", "1,1003", "0.00")[1]);
		}

		[Fact]
		public void CashAndCardFundingAddToTheBalanceAndABadCardDeclines()
		{
			// Account 1005 starts at 500.00: 25.00 in cash gives 525.00, and a 50.00 card payment
			// gives 575.00.
			Assert.Equal(new[] { "CASH_FUNDING", "APPROVED", "525.00" }, Send(null, "CASH_FUNDING", "1,1005", "25.00").Take(3));
			Assert.Equal(new[] { "CC_FUNDING", "APPROVED", "575.00" },
				Send(null, "CC_FUNDING", "1,1005", "%B4111111111111111^MEMBER/EVE^3012?", "4111111111111111=3012", "50.00").Take(3));
			Assert.Equal(new[] { "CC_FUNDING", "DECLINED" },
				Send(null, "CC_FUNDING", "1,1005", "%B4111111111111112^MEMBER/EVE^3012?", "4111111111111112=3012", "50.00").Take(2));
			Assert.Equal("575.00", Balance("1005"));
		}

		[Fact]
		public void RetransmittedFrameGetsTheCachedReplyAndIsNotChargedAgain()
		{
			string[] first = Send(42, false, null, "CHG_POSTING", "1,1006", "10.00", "95");
			Assert.Equal(new[] { "CHG_POSTING", "APPROVED", "490.00" }, first.Take(3));
			// The same sequence number 42, now flagged as a retransmit, must return the identical
			// reply, and the balance of 490.00 (500 − 10) shows only one charge.
			Assert.Equal(first, Send(42, true, null, "CHG_POSTING", "1,1006", "10.00", "95"));
			Assert.Equal("490.00", Balance("1006"));
		}
	}
}
