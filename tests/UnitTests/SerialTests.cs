/*
 * Runs the built service under mono in console mode (-d) from a temporary copy. The copy's config
 * disables the IP listener and points a Serial listener at one end of a pty pair, while the test
 * writes a charge frame to the other end as the till. After checking the reply it sends SIGINT and
 * expects the program to exit and log the Ctrl+C event. The finally block kills both processes and
 * deletes the copy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;
using Terminal = PosTerminal.Program;

namespace UnitTests
{
	/// <summary>
	/// The service program in console mode with its Serial entry enabled on one end of a socat pty
	/// pair and stubs/native's modem-control shim preloaded; the till writes to the other end.
	/// </summary>
	public class SerialTests
	{
		[Fact]
		public void SerialListenerAnswersAChargeAndCtrlCStopsTheProgram()
		{
			StandIn.Start();
			// the service's own build output: <root>/tests/UnitTests/bin/<Configuration>/net48/
			string testDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
			// For example, from .../tests/UnitTests/bin/Debug/net48 the parent's name is Debug,
			// and five levels up is the root, so the service's own bin/Debug/net48 is used.
			string configuration = Path.GetFileName(Path.GetDirectoryName(testDir));
			string serviceDir = Path.GetFullPath(Path.Combine(testDir, "../../../../../Micros9700v3Svc/bin", configuration, "net48"));
			string dir = Path.Combine(Path.GetTempPath(), "serial-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			foreach (string file in Directory.GetFiles(serviceDir))
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			string config = Path.Combine(dir, "Micros9700v3Svc.exe.config");
			// Each Replace needs the exact attribute text of the shipped config. The purchase URL
			// is moved to StandIn.Port.
			File.WriteAllText(config, File.ReadAllText(config)
				.Replace("127.0.0.1:8091", "127.0.0.1:" + StandIn.Port)
				.Replace("type=\"IP\" enabled=\"true\"", "type=\"IP\" enabled=\"false\"")
				.Replace("type=\"Serial\" enabled=\"false\" address=\"/tmp/pos-serial\"", "type=\"Serial\" enabled=\"true\" address=\"" + dir + "/serial\""));

			var socat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0}/serial pty,raw,echo=0,link={0}/till", dir)) { UseShellExecute = false });
			Process service = null;
			try
			{
				// The pty pair exists once the till link appears, which is waited for up to 10 s.
				for (int i = 0; i < 100 && !File.Exists(dir + "/till"); i++)
					Thread.Sleep(100);
				var psi = new ProcessStartInfo("mono", "Micros9700v3Svc.exe -d") { UseShellExecute = false, WorkingDirectory = dir, RedirectStandardOutput = true };
				psi.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(dir, "libptyserial.so");
				service = Process.Start(psi);
				var output = new StringBuilder();
				service.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
				service.BeginOutputReadLine();
				// the serial line is open once the program holds the pty among its descriptors
				string pty = Run("readlink", dir + "/serial").Trim();
				// The trailing newline keeps /dev/pts/1 from matching /dev/pts/12. The check is
				// retried for up to 15 s.
				for (int i = 0; i < 150 && !Run("ls", "-l /proc/" + service.Id + "/fd").Contains("-> " + pty + "\n"); i++)
					Thread.Sleep(100);

				byte[] frame = Terminal.BuildFrame("9700", 1, "POS", 5, false, null, new[] { "V2_CHG_POSTING", "1,1006", "12.00", "93" });
				string[] reply = null;
				// A background thread with a 20 s Join keeps a silent line from hanging the test
				// run.
				var exchange = new Thread(() =>
				{
					using (var till = new FileStream(dir + "/till", FileMode.Open, FileAccess.ReadWrite))
						reply = Terminal.Fields(Terminal.Exchange(till, frame));
				}) { IsBackground = true };
				exchange.Start();
				Assert.True(exchange.Join(20000), "no reply on the serial line");
				// Account 1006 starts at 500.00, so the 12.00 charge leaves 488.00.
				Assert.Equal(new[] { "APPROVED", "488.00", "APPROVED" }, reply.Skip(1).Take(3).ToArray());

				Process.Start("kill", "-INT " + service.Id).WaitForExit();
				Assert.True(service.WaitForExit(15000), "Ctrl+C did not end the program");
				// WaitForExit without a timeout also waits until the redirected output has been
				// read to its end, before output is checked.
				service.WaitForExit();
				Assert.Contains("ControlC event received", output.ToString());
			}
			finally
			{
				if (service != null && !service.HasExited)
					service.Kill();
				socat.Kill();
				socat.WaitForExit();
				Directory.Delete(dir, true);
			}
		}

		static string Run(string file, string arguments)
		{
			var process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
			// Reading all output before WaitForExit keeps a full pipe from blocking the child.
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output;
		}
	}
}
