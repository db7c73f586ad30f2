using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	sealed class ModuleInitializerAttribute : Attribute { }
}

namespace UnitTests
{
	/// <summary>
	/// Runs stubs/PellaRenNetwork on the test port, with its own copy of the accounts.
	/// </summary>
	public static class StandIn
	{
		public static readonly int Port = new Uri(ConfigurationManager.AppSettings["fpUrl"]).Port;
		static Process _process;
		/// <summary>What the stand-ins printed, e.g. "AccountVoid -> ..." for each request.</summary>
		public static readonly List<string> Output = new List<string>();

		/// <summary>
		/// Under Mono the first web-service proxy installs System.Web's configuration system, which
		/// in a test domain (no entry assembly) no longer finds UnitTests.dll.config; the program's
		/// own exe keeps its config. Load the test config first and put its system back.
		/// </summary>
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void UseTestConfig()
		{
			FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
			object system = field == null ? null : field.GetValue(null);
			if (ConfigurationManager.AppSettings["fpUrl"] == null)
				throw new InvalidOperationException("UnitTests.dll.config not loaded");
			new ZENLEVIO.Client.Purchase.LegacyWeb.PellaRen().Dispose();
			if (system != null)
				field.SetValue(null, system);
			// each run starts with an empty offline store
			string offline = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "offline");
			if (Directory.Exists(offline))
				Directory.Delete(offline, true);
			AppDomain.CurrentDomain.DomainUnload += (s, e) => Stop();
			AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop();
		}

		public static void Start()
		{
			if (_process != null && !_process.HasExited)
				return;
			if (_process == null)
				// a stand-in left by an earlier, killed run holds old balances
				Process.Start("pkill", "-f \"PellaRenNetwork.exe.* --port " + Port + "\"").WaitForExit();
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			string accounts = Path.Combine(dir, "test-accounts.txt");
			File.WriteAllText(accounts, "1001|Alice Member|100.00|0\n1002|Bob Member|20.00|10\n1003|Carol Member|0.00|0\n1004|Dan Member|500.00|0\n1005|Eve Member|500.00|0\n1006|Fay Member|500.00|0\n1007|Gus Member|500.00|0\n1008|Hal Member|500.00|0\nvcp:5001|Voucher 5001|25.00|0\ne005000000001001|Aloha Member|100.00|0\n");
			_process = Process.Start(new ProcessStartInfo("mono",
				string.Format("\"{0}\" --port {1} --accounts \"{2}\"", Path.Combine(dir, "PellaRenNetwork.exe"), Port, accounts))
			{ UseShellExecute = false, RedirectStandardOutput = true });
			_process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Output) Output.Add(e.Data); };
			_process.BeginOutputReadLine();
			WaitForPort(Port);
		}

		public static void Stop()
		{
			if (_process != null && !_process.HasExited)
			{
				_process.Kill();
				_process.WaitForExit();
			}
			_process = null;
		}

		public static void WaitForPort(int port)
		{
			for (int i = 0; i < 100; i++)
			{
				try
				{
					using (new TcpClient("127.0.0.1", port))
						return;
				}
				catch (SocketException)
				{
					Thread.Sleep(100);
				}
			}
			throw new TimeoutException("nothing listens on port " + port);
		}
	}
}
