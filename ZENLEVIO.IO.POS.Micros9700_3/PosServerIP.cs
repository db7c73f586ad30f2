/*
 * Serves the message protocol over TCP. Start launches a background accept thread that listens on
 * the configured endpoint and gives each accepted connection its own background thread. Each
 * connection thread reads messages through an ISLStream until the stream closes, shutdown is
 * requested or an error occurs. It handles each message inline or, in shunt mode, on a separate
 * thread. The shared shutdown signal wakes the accept wait and is passed to message reads, and
 * WaitShutdownComplete joins the accept thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ZENLEVIO.Client.Purchase;
using ZENLEVIO.Interfaces;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	/// <summary>
	/// IPSocket based Micros 9700 emulator
	/// </summary>
	public class PosServerIP : PosServerBase
	{
		private IPAddress _listenAddress;
		private int _listenPort;
		private TcpListener _listen = null;
		private Thread _acceptThread;

		public PosServerIP(PosServerConfig config):base(config)
		{
			string address = config.Address;
			// A bare number is a port on every interface, so "9000" listens on all addresses at
			// port 9000.
			if (Int32.TryParse(address, out _listenPort))
			{
				_listenAddress = IPAddress.Any;
			}
			else
			{
				// The split is at the last colon. With no colon, idx is -1, so the whole string is
				// tried as the port, which already failed above, and the exception fires.
				int idx = address.LastIndexOf(":");
				if(!Int32.TryParse(address.Substring(idx+1),out _listenPort)) throw new InvalidOperationException(string.Format("Cannot parse port from address '{0}'",address));
				if(!IPAddress.TryParse(address.Substring(0,idx),out _listenAddress)) throw new InvalidOperationException(string.Format("Cannot parse IP from address '{0}'",address));
			}
		}	

		protected override string Name
		{
			get{return "Micros IP v4.0";}
		}

		public override void Start()
		{
			base.Start();
			_acceptThread = new Thread(acceptThread);
			_acceptThread.Name = string.Format("Micros9700 v4.0 TCP Accept Thread {0}:{1}",_listenAddress,_listenPort);
			_acceptThread.IsBackground = true;
			_acceptThread.Start();
		}

		protected override void WaitShutdownComplete()
		{
			base.WaitShutdownComplete();

			if(_acceptThread!=null)
			{
				//wait 10s for thread to die
				bool ok = _acceptThread.Join(10000);
				// Join waits at most 10 seconds; a thread still alive then is aborted and the
				// timeout logged.
				if(!ok) 
				{
					// ok the thread aint dying - stick this in its chest
					_acceptThread.Abort();
					PurchaseManager.Log("PosServerIP: Timed out (10s) waiting for listen thread to die");
				}
			}
		}

		private void acceptThread()
		{
			//create a listen socket
			if(_listen!=null) _listen.Stop();
			// Any listener left from an earlier run is stopped before a new one binds.
			_listen = new TcpListener(_listenAddress,_listenPort);
			_listen.Start();

			_running = true;
			IAsyncResult ar = null;

			while(!ShutdownRequested)
			{
				// Only one accept is pending at a time. ar is cleared after each completed accept
				// so that the next pass starts a new one.
				if(ar==null)
				{
					ar = _listen.BeginAcceptTcpClient(null,this);
				}

				WaitHandle[] wait = new WaitHandle[]
				                    {
				                    	shutdownSignal,
				                    	ar.AsyncWaitHandle,
				                    };
				// WaitAny returns the lowest signalled index, so shutdown wins when both handles
				// are set. Index 1 means a client is waiting.
				int w = WaitHandle.WaitAny(wait);

				if(w==0) break;			// shutdown signalled
				// else must be accept

				TcpClient tcp = _listen.EndAcceptTcpClient(ar);
				ar = null;

				PurchaseManager.Log("Got connect from {0}",tcp.Client.RemoteEndPoint);

				// start a new thread to process this particular client
				Thread processor = new Thread(processThread);
				processor.IsBackground = true;
				processor.Name = string.Format("TCP Processor for {0}",tcp.Client.RemoteEndPoint);
				// The TcpClient reaches processThread as its start argument.
				processor.Start(tcp);
			}

			_listen.Stop();
			_listen = null;
			_running = false;
		}

		private void processThread(object o)
		{
			TcpClient tcp = o as TcpClient;
			if(tcp==null) return;
			ISLMessage m = null;
			string remote = tcp.Client.RemoteEndPoint.ToString();
			NetworkStream stream = tcp.GetStream();
			try
			{
				tcp.Client.NoDelay = true;
				// A stalled read or write gives up after 10 seconds.
				stream.WriteTimeout = 10000;
				stream.ReadTimeout = 10000;
				ISLStream s = new ISLStream(stream);
				s.RemoteHost = remote;
				s.SendAcks = SendAcks;
				try
				{
					while(!ShutdownRequested)
					{
						// A null return means a clean close. An incomplete message is turned into
						// an exception, which the catch below logs before the connection ends.
						m = s.GetMessage(shutdownSignal);
						if(m==null)
						{
							PurchaseManager.Log("Connection closed cleanly");
							break;
						}
						if(!m.Complete) throw new ApplicationException("Incomplete message received, killing connection");

						// In shunt mode each message runs on its own thread, so reading continues
						// at once. Otherwise messages are handled one at a time in arrival order.
						if (ShuntMode)
						{
                            // the handler keeps its own message; m is reassigned by the next read
                            ISLMessage msg = m;
                            new Thread(new ThreadStart(() => processThreadMessage(msg)))
                            {
                                IsBackground = true,
                                Name = "ISL Request Handler"
                            }.Start();
                        }
						else
						{
							processThreadMessage(m);
						}
					}
				}
				catch(Exception e)
				{
					PurchaseManager.Log("processThread Exception: {0}",e);
				}
			}
			finally
			{
				// The stream is disposed however the loop ended, including after an exception.
				if(stream!=null) stream.Dispose();
			}

			PurchaseManager.Log("processThread Done with {0}",remote);
		}		
	}
}
