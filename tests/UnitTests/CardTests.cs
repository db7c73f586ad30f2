/*
 * Drives the server's capms card job over TCP. Each test starts a PosServerIP with a ccUrl
 * setting, sends CA_REQ, BO_REQ, BC_REQ or BX_REQ through ListenerTests.Send, and checks the
 * status in reply field 1. Fields builds the fixed 25-slot request, and Auth and Start wrap the
 * common send and setup. The last test stops the StandIn process to exercise the offline store.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using ZENLEVIO.IO.POS.Micros9700_3;
using Xunit;

namespace UnitTests
{
	/// <summary>
	/// CA-PMS card authorization and batches through the card gateway stand-in, and the offline store.
	/// </summary>
	public class CardTests
	{
		/// <summary>
		/// The ccUrl for every server here except those in the unreachable-gateway test.
		/// </summary>
		const string Gateway = "http://127.0.0.1:18091/freeway/service.asmx";

		// CA_REQ / BX_REQ fields at the batch transfer's positions: entry mode 4, card 7, expiry 8,
		// amount 11, date 13, time 14, approval code 17, check 24.
		static string[] Fields(string type, string transType, string card, string amount, string approval = "")
		{
			// Twenty-five empty slots, so every index up to 24 exists and unset fields go out as
			// empty strings.
			var f = Enumerable.Repeat("", 25).ToArray();
			// Field 1 carries the same S1+T1 value that the batch open and close requests send.
			// The tests use transType 1 for sales and authorizations and 2 for the refund.
			f[0] = type; f[1] = "S1+T1"; f[2] = "1"; f[3] = transType; f[4] = "3";
			f[7] = card; f[8] = "1230"; f[11] = amount; f[13] = "1214"; f[14] = "1200"; f[17] = approval; f[24] = "1234";
			return f;
		}

		static string[] Auth(PosServerIP server, string card, string amount)
		{
			return ListenerTests.Send(server, "capms", null, Fields("CA_REQ", "1", card, amount));
		}

		static PosServerIP Start(string ccUrl, params string[] settings)
		{
			return ListenerTests.Start(c =>
			{
				c.Settings.Add("ccUrl", ccUrl);
				// Settings come as key, value pairs, and i + 1 < Length drops an unpaired trailing
				// key. For example, Start(url, "testMode", "true") adds exactly one setting after
				// ccUrl.
				for (int i = 0; i + 1 < settings.Length; i += 2)
					c.Settings.Add(settings[i], settings[i + 1]);
			});
		}

		[Fact]
		public void CardAuthorizationApprovedReferredOrDeclined()
		{
			using (var server = Start(Gateway))
			{
				string[] reply = Auth(server, "4111111111111111", "2500");
				Assert.Equal(new[] { "CA_RSP", "1" }, reply.Take(2));
				Assert.NotEmpty(reply[2]);
				Assert.Equal("3", Auth(server, "4111111111111111", "250000")[1]);
				Assert.Equal("2", Auth(server, "4111111111111112", "2500")[1]);
				// a refusal without the auth reply block keeps the gateway's own decline
				Assert.Equal(new[] { "2", "", "F101 REJECT" }, Auth(server, "", "2500").Skip(1));
			}
		}

		[Fact]
		public void TestModeAuthorizesFromTheCardDigits()
		{
			using (var server = Start(Gateway, "testMode", "true"))
			{
				string[] reply = Auth(server, "4602000000000000", "2500");
				Assert.Equal("1", reply[1]);
				Assert.Matches("^[0-9]{6}$", reply[2]);
				Assert.Equal("Approved", reply[3]);
				Assert.Equal("3", Auth(server, "6302000000000000", "2500")[1]);
			}
		}

		[Fact]
		public void UnreachableGatewayFollowsTheExceptionRules()
		{
			// FreePort releases the port it found, so nothing answers at this URL and the
			// authorization fails with a connection error.
			string dead = "http://127.0.0.1:" + ListenerTests.FreePort() + "/";
			using (var server = Start(dead))
				Assert.Equal(new[] { "CA_RSP", "2", "", "System Error" }, Auth(server, "4111111111111111", "2500"));
			// manualAuthExceptions turns that error into status 3 instead of the default 2.
			using (var server = Start(dead, "manualAuthExceptions", "WebException"))
				Assert.Equal(new[] { "3", "", "System Error" }, Auth(server, "4111111111111111", "2500").Skip(1));
			// dummyAuthExceptions approves instead, with a code from dummyAuthCodeFormat. Its
			// {0:yyMM} takes the current date, so the expected value quotes D as a literal.
			using (var server = Start(dead, "dummyAuthExceptions", "System.Net.WebException=.", "dummyAuthCodeFormat", "D{0:yyMM}"))
			{
				string[] reply = Auth(server, "4111111111111111", "2500");
				Assert.Equal(new[] { "1", DateTime.Now.ToString("'D'yyMM"), "System Error" }, reply.Skip(1));
			}
		}

		[Fact]
		public void BatchOpenCloseAndTransfer()
		{
			using (var server = Start(Gateway))
			{
				Assert.Equal(new[] { "BO_RSP", "1" }, ListenerTests.Send(server, "capms", null, "BO_REQ", "S1+T1").Take(2));
				Assert.Equal(new[] { "BC_RSP", "1" }, ListenerTests.Send(server, "capms", null, "BC_REQ", "S1+T1").Take(2));

				// A sale carrying approval code 123456 is accepted and reply field 2 begins with
				// P00. The refund below has a negative amount and no approval code.
				string[] sale = ListenerTests.Send(server, "capms", null, Fields("BX_REQ", "1", "4111111111111111", "2500", "123456"));
				Assert.Equal(new[] { "BX_RSP", "1" }, sale.Take(2));
				Assert.StartsWith("P00", sale[2]);
				string[] refund = ListenerTests.Send(server, "capms", null, Fields("BX_REQ", "2", "4111111111111111", "-2500"));
				Assert.Equal(new[] { "BX_RSP", "1" }, refund.Take(2));
				string[] bad = ListenerTests.Send(server, "capms", null, Fields("BX_REQ", "1", "4111111111111112", "2500", "123456"));
				Assert.Equal("2", bad[1]);
			}
		}

		[Fact]
		public void OfflineChargeIsStoredThenPostedWhenTheServerIsBack()
		{
			string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "offline");
			using (var server = ListenerTests.Start())
			{
				StandIn.Stop();
				try
				{
					string[] reply = ListenerTests.Charge(server, "1007", "25.00", "95");
					Assert.Equal("APPROVED", reply[1]);
					Assert.Contains(Directory.GetFiles(dir, "*.xml"), f => File.ReadAllText(f).Contains("<Rfid>1007</Rfid>"));
				}
				finally
				{
					// The restart sits in finally, so later tests find the server up even if an
					// assertion fails. It rewrites the accounts, so 1007 starts at 500.00 and the
					// stored 25.00 charge leaves 475.00.
					StandIn.Start();
				}
				ListenerTests.WaitForBalance("1007", "Balance $475.00", 400);
				// Waits up to 5 s for the store to drain. The loop ends early only when no .xml
				// file is left, so the assertion checks just the 1007 file.
				for (int i = 0; i < 50 && Directory.GetFiles(dir, "*.xml").Length > 0; i++)
					Thread.Sleep(100);
				Assert.DoesNotContain(Directory.GetFiles(dir, "*.xml"), f => File.ReadAllText(f).Contains("<Rfid>1007</Rfid>"));
			}
		}
	}
}
