/*
 * Serves a POS over a serial port. Start launches a background thread that opens the port from the
 * configuration, wraps its base stream in an ISLStream for acknowledgements, and loops on
 * asynchronous reads until shutdown is signalled, feeding each read to its own ISLMessageReader.
 * Every completed message is acknowledged and then handled either inline or, in shunt mode, on a
 * new thread. Shutdown waits up to ten seconds for the thread before aborting it.
 */
using System;
using System.Threading;
using System.IO;
using System.IO.Ports;

using ZENLEVIO.Client.Purchase;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
    public class PosServerSerial : PosServerBase
    {
        Thread _receiveThread;
        ISLStream islStream;
        SerialPort _port = null;

        public PosServerSerial(PosServerConfig config)
            : base(config)
        {
            _config = config;
        }

        protected override string Name
        {
            get
            {
                return "Micros Serial v4.0";
            }
        }

        public override void Start()
        {
            base.Start();
            _receiveThread = new Thread(receiveThread);
            _receiveThread.Name = string.Format("Micros9700 v4.0 Serial Port Thread {0}", _config.Address);
            // A background thread does not keep the process alive if shutdown never joins it.
            _receiveThread.IsBackground = true;
            _receiveThread.Start();
        }

        protected override void WaitShutdownComplete()
        {
            base.WaitShutdownComplete();
            if (_receiveThread != null)
            {
                // Gives the read loop ten seconds to notice shutdownSignal and close the port.
                bool gracefulEnd = _receiveThread.Join(10000);
                if (!gracefulEnd)
                {
                    _receiveThread.Abort();
                    PurchaseManager.Log("PosServerSerial: Timed out (10s) waiting for listen thread to die");
                }
            }
        }

        void receiveThread()
        {
            try
            {
                // Closes a port left over from an earlier run before opening it again.
                if (_port != null)
                {
                    _port.Close();
                    _port = null;
                }
                PurchaseManager.Log(@"Configuration: Port {0}, Baud {1}, Parity {2}, Data bits {3}, Stop bits {4}, Handshaking {5} DtrEnable {6}", _config.Address, _config.BaudRate, _config.Parity, _config.DataBits, _config.StopBits, _config.Handshake, _config.DtrEnable);
                PurchaseManager.Log("Configuration: SendAcks {0} ShuntMode {1} AutoSplit {2} RfidMode {3} RfidPrefix '{4}'", SendAcks, ShuntMode, AutoSplit, RfidMode, RfidPrefix);
                _port = new SerialPort(_config.Address, _config.BaudRate, _config.Parity, _config.DataBits, _config.StopBits);
                _port.Handshake = _config.Handshake;
                _port.Open();
                _port.DtrEnable = _config.DtrEnable;
                _running = true;
                IAsyncResult ar = null;
                // Used here for SendAck and as each message's SourceStream; reading is done by
                // this loop, not by its GetMessage.
                islStream = new ISLStream(_port.BaseStream);
                islStream.SendAcks = SendAcks;
                islStream.RemoteHost = _port.PortName;
                var rdr = new ISLMessageReader();
                byte[] msgbuf = new byte[512];

                rdr.EventReceived += new ISLMessageEventHandler(rdr_EventReceived);

                while (!ShutdownRequested)
                {
                    ar = _port.BaseStream.BeginRead(msgbuf, 0, msgbuf.Length, null, this);
                    // shutdownSignal comes first, so WaitAny reports shutdown even when data
                    // arrived at the same moment.
                    WaitHandle[] waitHandles = new WaitHandle[] { shutdownSignal, ar.AsyncWaitHandle };
                    int rc = WaitHandle.WaitAny(waitHandles);
                    if (rc == 0)
                    {
                        break;
                    }
                    else if (rc == 1)
                    {
                        // Passes the finished read to the reader; completed messages come back
                        // through rdr_EventReceived.
                        rdr.PumpEndRead(islStream.Stream, ar, msgbuf, 0);
                    }
                }
            }
            catch (Exception myex)
            {
                PurchaseManager.Log("Exception in receive thread!");
                PurchaseManager.Log(myex);
            }
            finally
            {
                // Reached on shutdown and on any exception, so either way the port is closed and
                // _running cleared.
                if (_port != null && _port.IsOpen)
                {
                    _port.Close();
                    _port = null;
                }
                _running = false;
            }
        }

        void rdr_EventReceived(object sender, ISLMessageEventArgs e)
        {
            if (e.EventType == ISLMessageEventType.NewMessage)
            {
                var msg = e.Message;
                msg.SourceStream = islStream;
                // The ACK goes out before processing, so the POS is acknowledged even if handling
                // later fails.
                islStream.SendAck();
                if (ShuntMode)
                {
                    // Shunt mode hands each message to its own thread so the read loop keeps
                    // receiving; messages may then be handled out of order.
                    new Thread(() => processThreadMessage(msg)) { IsBackground = true, Name = "ISL Request Handler" }.Start();
                }
                else
                {
                    // Inline handling blocks this receive thread until the message is processed.
                    processThreadMessage(msg);
                }
            }
        }
    }
}
