/*
 * Calls PurchaseManager and TransactionStore directly, without a POS listener. It checks the
 * balance text for a known, an unknown and an unreachable account, the renaming of an unreadable
 * offline file, and the day log files with their rotation.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using ZENLEVIO.Client.Purchase;
using Xunit;

namespace UnitTests
{
	public class PurchaseTests
	{
		static PurchaseRequest Request(string rfid)
		{
			return new PurchaseRequest { Rfid = rfid, MerchantId = "M1", StoreKey = "K1", TerminalNumber = 1 };
		}

		[Fact]
		public void GetBalanceAnswersBalanceMessageOrOffline()
		{
			StandIn.Start();
			PurchaseManager pm = PurchaseManager.GetManager();
			Assert.Equal("Balance $100.00", pm.GetBalance(Request("1001")));
			Assert.Equal("ACCOUNT NOT FOUND", pm.GetBalance(Request("9999")));
			// Stopping StandIn makes the server unreachable. The restart in finally brings back
			// fresh balances, so later tests still have the server.
			StandIn.Stop();
			try
			{
				Assert.Equal("Offline", pm.GetBalance(Request("1001")));
			}
			finally
			{
				StandIn.Start();
			}
		}

		[Fact]
		public void UnreadableOfflineFileIsRenamedAndSkipped()
		{
			PurchaseManager.GetManager();
			string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "offline");
			Directory.CreateDirectory(dir);
			string name = Guid.NewGuid() + ".xml";
			File.WriteAllText(Path.Combine(dir, name), "<not a purchase");

			// readOffline is private, so it is called through reflection on a new
			// TransactionStore.
			MethodInfo read = typeof(TransactionStore).GetMethod("readOffline", BindingFlags.Instance | BindingFlags.NonPublic);
			var pce = (PurchaseCompleteEventArgs)read.Invoke(new TransactionStore(), null);

			// Other offline files may exist, so the result may be another file or null, but never
			// the broken one.
			Assert.True(pce == null || pce.OfflineFileName != name);
			Assert.False(File.Exists(Path.Combine(dir, name)));
			Assert.True(File.Exists(Path.Combine(dir, "ERROR-" + name)));
		}

		[Fact]
		public void LogWritesDayFilesAndKeepsNewestSeven()
		{
			string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
			string marker = Guid.NewGuid().ToString();
			PurchaseManager.Log("info " + marker);
			PurchaseManager.Log(TraceEventType.Warning, "warning " + marker);
			string day = Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd"));
			Assert.Contains("info " + marker, File.ReadAllText(day + ".log"));
			string errors = File.ReadAllText(day + "-ERROR.log");
			Assert.Contains("warning " + marker, errors);
			Assert.DoesNotContain("info " + marker, errors);

			for (int i = 0; i < 8; i++)
				File.WriteAllText(Path.Combine(dir, "old" + i + ".log"), "x");
			PurchaseManager.Log("rotate");
			Assert.Equal(7, Directory.GetFiles(dir).Length);
			Assert.True(File.Exists(Path.Combine(dir, "old7.log")));
		}
	}
}
