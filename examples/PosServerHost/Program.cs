// Example host for the older PosServer (006): starts it, waits for Ctrl+C, stops it.
using System;
using System.Threading;
using ZENLEVIO.IO.POS.Micros9700_3;

namespace PosServerHost
{
	static class Program
	{
		static void Main()
		{
			var stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
			var server = new PosServer();
			server.Start();
			Console.WriteLine("PosServer started; Ctrl+C stops it.");
			stop.WaitOne();
			server.Stop();
		}
	}
}
