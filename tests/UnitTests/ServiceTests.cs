/*
 * Runs the service's SimulateStart on its own thread and checks that a 3700 poll on port 18201
 * gets Go Ahead. SimulateStop must then end the run within 15 s and free the port for a new
 * listener.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace UnitTests
{
	public class ServiceTests
	{
		[Fact]
		public void SimulateStartRunsTheEnabledListenersUntilSimulateStop()
		{
			StandIn.Start();
			var svc = new Micros9700v3Svc.Micros9700v3Svc();
			var run = new Thread(() => svc.SimulateStart(new[] { "-d" }));
			run.Start();
			StandIn.WaitForPort(18201);

			byte[] poll = PosTerminal.Program.BuildFrame("3700", 1, "POS", 1, false, " 1", new string[0]);
			Assert.StartsWith(" 1Go Ahead", PosTerminal.Program.Fields(PosTerminal.Program.Exchange("127.0.0.1", 18201, poll))[0]);

			svc.SimulateStop();
			Assert.True(run.Join(15000));
			var again = new TcpListener(IPAddress.Parse("127.0.0.1"), 18201);
			again.Start();
			again.Stop();
		}
	}
}
