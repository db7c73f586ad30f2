/*
 * Runs a set of POS listeners as a Windows service. OnStart reads the POS server config section,
 * builds an IP or serial server for each enabled entry, starts it and keeps it in poslist; OnStop
 * stops the servers in that same order. If no server starts, OnStart logs a warning and asks the
 * service to stop. SimulateStart and SimulateStop drive the same start and stop path from a
 * console: SimulateStart blocks on a reset event until SimulateStop sets it from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceProcess;
using ZENLEVIO.IO.POS;
using ZENLEVIO.IO.POS.Micros9700_3;

namespace Micros9700v3Svc
{
	public class Micros9700v3Svc : ServiceBase
	{
        /// <summary>
        /// Assigned by OnStart, and OnStop depends on that. A server is included only after its
        /// Start call has returned.
        /// </summary>
        private PosServerBase[] poslist;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }

		public Micros9700v3Svc()
		{
			InitializeComponent();
            // The handler is attached to the whole app domain, so exceptions on any thread reach
            // the purchase log and stderr before the process ends.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
		}

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Gives type and message, e.g. "Unhandled Exception:\nSystem.IO.IOException /
            // <message>".
            string msg = String.Format("Unhandled Exception:\n{0} / {1}", e.ExceptionObject.GetType(), ((Exception)e.ExceptionObject).Message);
            ZENLEVIO.Client.Purchase.PurchaseManager.Log(msg);
            Console.Error.WriteLine(msg);
        }

        private System.Threading.ManualResetEvent _simStopEvent;
		public void SimulateStart(string[] args)
		{
			// The event is created unsignaled, so WaitOne blocks until SimulateStop sets it;
			// OnStop then runs on this same thread.
			_simStopEvent = new System.Threading.ManualResetEvent(false);
            this.OnStart(args);
            _simStopEvent.WaitOne();
            this.OnStop();
		}
		public void SimulateStop()
		{
            // This null check means a call made before SimulateStart does nothing.
            if (_simStopEvent != null)
            {
                _simStopEvent.Set();
            }
		}

		protected override void OnStart(string[] args)
		{
            PosServerConfigSection posconfigsect = PosServerConfigSection.GetSection();
            List<PosServerBase> pslist = new List<PosServerBase>();
            foreach (PosServerConfig posconfig in posconfigsect.Servers)
            {
                if (!posconfig.Enabled)
                {
                    continue;
                }

                PosServerBase posserver = null;
                switch (posconfig.Type)
                {
                    case PosServerType.IP:
                        posserver = new PosServerIP(posconfig);
                        break;
                    case PosServerType.Serial:
                        posserver = new PosServerSerial(posconfig);
                        break;
                    default:
                        // Inside the switch, continue moves on to the next config entry, so
                        // unknown types are never started or listed.
                        continue;
                }
                posserver.Start();
                pslist.Add(posserver);
            }
            poslist = pslist.ToArray();
            if (poslist.Length == 0)
            {
                ZENLEVIO.Client.Purchase.PurchaseManager.Log("Warning: No listeners started!");
                // Stop leads to OnStop, which runs over the empty array.
                this.Stop();
            }
		}
		protected override void OnStop()
		{
            foreach (PosServerBase posserver in poslist)
            {
                Console.WriteLine("Stopping server '{0}'...", posserver.Config.Name);
                posserver.Stop();
            }
		}
	}
}
