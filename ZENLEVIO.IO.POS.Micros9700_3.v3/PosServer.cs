/*
 * Runs a TCP server for point-of-sale terminals. Start launches a background accept thread, which
 * gives each connection its own background thread. That thread reads messages through ISLStream,
 * answers polls and dispatches requests to the funding, inquiry, charge and pre-authorization
 * handlers by the request type in the first application field. Each handler builds a reply that
 * copies the request's sequence number, interface name, station number and retransmit flag, and
 * caches it by sequence number so a retransmit within three minutes is answered from the cache
 * rather than processed again. Stop signals the accept thread and waits for it to clear _running.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ZENLEVIO.Interfaces;
using ZENLEVIO.Client.Purchase;
using System.Configuration;
using ZENLEVIO.Client.Fund;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
    public class PosServer : POSManager, IDisposable
    {
        /// <summary>
        /// Positions of request fields in ApplicationData for charge, inquiry, cash funding and
        /// pre-authorization; credit funding instead reads its amount from position 4 and passes
        /// positions 2 and 3 to the fund call.
        /// </summary>
        public const int RequestTypeIdx = 0;
        public const int NodeIdRfidIdx = 1;
        public const int AmountIdx = 2;
        public const int CheckNumberIdx = 3;
        public const int SessionIdIdx = 4;
        public const int TerminalIdIdx = 5;
        public const int VoucherNumberIdx = 6;

        /// <summary>
        /// Used as the prefix of the start and stop log lines.
        /// </summary>
        protected override string Name
        {
            get
            {
                return "Micros9700 v3.0";
            }
        }

        TcpListener _listen = null;
        Thread _acceptThread = null;
        /// <summary>
        /// Lets Stop cut short the accept loop's 500 ms wait so the shutdown request is seen at
        /// once.
        /// </summary>
        ManualResetEvent _wakeup;

        /// <summary>
        /// The accept thread sets _running once it is listening and clears it when it exits, and
        /// Stop polls it; _shutdown asks the accept loop to end.
        /// </summary>
        bool _running = false;
        bool _shutdown = false;

        FundManager _fund = new FundManager();

        byte[] _pollResp = new byte[] {
	        1,32,48,32,32,32,32,32,32,32,32,32,32,32,32,32,32,32,32,32,3,4
        };

        /// <summary>
        /// One cache serves all connections, keyed only by the 0 to 255 sequence number; each reply
        /// for a number replaces the one before. A new cache is made on each Start.
        /// </summary>
        ConcurrentDictionary<int,ISLMessage> _cache;
        /// <summary>
        /// Counter for locally numbered requests; Interlocked.Increment minus one yields the value
        /// before the increment, so across all connection threads the first request gets 0 and the
        /// next gets 1.
        /// </summary>
        int _transactionId;

        /// <summary>
        /// Funds an account through CCFundAccount, taking the amount from field 4 and passing
        /// fields 2 and 3 along. It replies with the request type, APPROVED or DECLINED, the
        /// balance with two decimals (5 becomes "5.00", 0.5 becomes "0.50") and the result message
        /// or a fixed fallback text.
        /// </summary>
        private ISLMessage creditFund(ISLMessage m, string dest)
        {
            // Field 1 must be "<node>,<rfid>", e.g. "12,ABC" gives node 12 and rfid "ABC"; "12" or
            // "12,A,B" throws, which processThreadMessage logs and answers with nothing.
            string[] nodeIdRfid = m.ApplicationData[NodeIdRfidIdx].Split(',');
            if( nodeIdRfid.Length != 2 ) throw new ArgumentException("did not get <nodeid>,<rfid> from pos!");
            var fr = new FundRequest
            {
                Amount = decimal.Parse( m.ApplicationData[4] ),
                NodeId = Int32.Parse( nodeIdRfid[0] ),
                Offline = false,
                Rfid = nodeIdRfid[1],
                TransactionId = Interlocked.Increment(ref _transactionId) - 1,
            };
            var res = _fund.CCFundAccount(
                fr, new[] { m.ApplicationData[2], m.ApplicationData[3] });

            var rs = new ISLMessage
            {
                ApplicationData = new[]{
					m.ApplicationData[RequestTypeIdx],
					res.Approved ? "APPROVED" : "DECLINED",
					res.AccountBalance.ToString("##0.00"),
					res.Message ?? "Call PellaRen",
				},
                AppSeqNumber = m.AppSeqNumber,
                InterfaceName = m.InterfaceName,
                POSUWSNumber = m.POSUWSNumber,
                RetransmitFlag = m.RetransmitFlag
            };

            // Cached before returning so a retransmit of this sequence number gets the same reply
            // without funding twice.
            _cache[m.AppSeqNumber] = rs;

            PurchaseManager.Log("(CreditFund) Response to {0} -> ", dest);
            PurchaseManager.Log(rs);
            return rs;
        }

        /// <summary>
        /// Same flow as creditFund, but the amount comes from AmountIdx and FundAccount is called
        /// with no extra values.
        /// </summary>
        private ISLMessage cashFund(ISLMessage m, string dest)
        {
            string[] nodeIdRfid = m.ApplicationData[NodeIdRfidIdx].Split(',');
            if( nodeIdRfid.Length != 2 ) throw new ArgumentException("did not get <nodeid>,<rfid> from pos!");
            var fr = new FundRequest
            {
                Amount = decimal.Parse(m.ApplicationData[AmountIdx]),
                NodeId = Int32.Parse( nodeIdRfid[0] ),
                Offline = false,
                Rfid = nodeIdRfid[1],
                TransactionId = Interlocked.Increment(ref _transactionId) - 1,
            };
            var res = _fund.FundAccount(fr);

            var rs = new ISLMessage
            {
                ApplicationData = new[]{
					m.ApplicationData[RequestTypeIdx],
					res.Approved ? "APPROVED" : "DECLINED",
					res.AccountBalance.ToString("##0.00"),
					res.Message ?? "Call PellaRen",
				},
                AppSeqNumber = m.AppSeqNumber,
                InterfaceName = m.InterfaceName,
                POSUWSNumber = m.POSUWSNumber,
                RetransmitFlag = m.RetransmitFlag
            };

            _cache[m.AppSeqNumber] = rs;

            PurchaseManager.Log("(CashFund) Response to {0} -> ", dest);
            PurchaseManager.Log(rs);
            return rs;
        }

        /// <summary>
        /// Balance inquiry: submits a zero-amount request and reports the resulting balance and
        /// status.
        /// </summary>
        private ISLMessage inquire(ISLMessage m, string dest)
        {
            string[] nodeIdRfid = m.ApplicationData[NodeIdRfidIdx].Split(',');
            if( nodeIdRfid.Length != 2 ) throw new ArgumentException("did not get <nodeid>,<rfid> from pos!");
            var req = new PurchaseRequest
            {
                Amount = 0m,
                NodeId = Int32.Parse(nodeIdRfid[0]),
                Offline = false,
                Rfid = nodeIdRfid[1],
                TransactionId = Interlocked.Increment(ref _transactionId) - 1
            };
            IPurchaseResult res = SubmitInquire(req);

            var resp = new ISLMessage();

            string approvedString;
            // The status is chosen in order: OFFLINE over everything, then APPROVED, then PARTIAL
            // when declined with a balance above zero (a declined result with balance 3.25 gives
            // PARTIAL), else DECLINED.
            if (res.Offline) approvedString = "OFFLINE";
            else if (res.Approved) approvedString = "APPROVED";
            else if (res.AccountBalance > 0) approvedString = "PARTIAL";
            else approvedString = "DECLINED";

            resp.ApplicationData = new[]{
				m.ApplicationData[RequestTypeIdx],
				approvedString,
				res.AccountBalance.ToString("##0.00"),
				res.Message ?? "Call PellaRen",
			};
            resp.AppSeqNumber = m.AppSeqNumber;
            resp.InterfaceName = m.InterfaceName;
            resp.POSUWSNumber = m.POSUWSNumber;
            resp.RetransmitFlag = m.RetransmitFlag;

            _cache[m.AppSeqNumber] = resp;

            PurchaseManager.Log("(Inquire) Response to {0} -> ", dest);
            PurchaseManager.Log(resp);
            return resp;
        }

        /// <summary>
        /// Posts a charge or a void. The account comes either from a "&lt;node&gt;,&lt;rfid&gt;"
        /// field 1, or, when field 1 has no comma and there are at least seven fields, from a node
        /// configured per terminal plus the voucher number. Any other shape throws, and no reply is
        /// sent.
        /// </summary>
        private ISLMessage charge(ISLMessage m, string dest)
        {
            // Set when a declined charge is retried for the remaining balance, which changes how
            // the reply reports the result.
            bool forced = false;

            ISLMessage resp = new ISLMessage();
            string nodeId;
            string rfid = null;
            if (m.ApplicationData[NodeIdRfidIdx].Contains(","))
            {
                string[] nodeIdRfid = m.ApplicationData[NodeIdRfidIdx].Split(',');
                nodeId = nodeIdRfid[0];
                rfid = nodeIdRfid[1];
            }
            else if (m.ApplicationData.Length > VoucherNumberIdx)
            {
                // E.g. terminal field "3" looks up app setting "Terminal3Node". If it is missing,
                // a DECLINED reply naming the key is built and nodeId stays null, so nothing is
                // submitted.
                string termNodeIdKey = "Terminal" + m.ApplicationData[TerminalIdIdx] + "Node";
                nodeId = ConfigurationManager.AppSettings[termNodeIdKey];
                if (nodeId == null)
                {
                    resp.ApplicationData = new[]{
						    m.ApplicationData[RequestTypeIdx],
						    "DECLINED",
						    decimal.Zero.ToString("##0.00"),
						    termNodeIdKey +" not configured!",
                            bool.FalseString
					    };
                }
                else
                {
                    rfid = "vcp:" + m.ApplicationData[VoucherNumberIdx].Trim();//the rfid is the voucher ticket
                }
            }
            else
            {
                throw new ApplicationException("error getting node ID/rfid");
            }

            if (nodeId != null)
            {
                PurchaseRequest pr;
                // A trailing minus marks a void; decimal.Parse accepts the trailing sign, so
                // "5.00-" gives a VoidRequest for -5.00.
                if (m.ApplicationData[AmountIdx].EndsWith("-"))
                {
                    pr = new VoidRequest();
                }
                else pr = new PurchaseRequest();
                pr.Amount = decimal.Parse(m.ApplicationData[AmountIdx]);
                pr.NodeId = Int32.Parse(nodeId);
                pr.Offline = false;
                pr.Rfid = rfid;
                bool isPreauthorized = false;
                // The check number becomes the transaction id when it is present; otherwise
                // TransactionId is not set here.
                if (m.ApplicationData.Length > CheckNumberIdx)
                {
                    pr.TransactionId = Int32.Parse(m.ApplicationData[CheckNumberIdx]);
                }
                // A non-empty session id, as returned by preauth, sends the charge through the
                // pre-authorized submit and makes the reply a bare ACK.
                if (m.ApplicationData.Length > SessionIdIdx && !string.IsNullOrEmpty(m.ApplicationData[SessionIdIdx]))
                {
                    pr.SessionId = Int32.Parse(m.ApplicationData[SessionIdIdx]);
                    isPreauthorized = true;
                }
                PurchaseManager.Log("isPreauthorized: {0}.  Submitting Transactions", isPreauthorized);
                IPurchaseResult res = null;
                try
                {
                    if (isPreauthorized)
                    {
                        res = SubmitPreauthorizedTransaction(pr);
                    }
                    else
                    {
                        res = SubmitTransaction(pr);
                    }
                }
                catch (Exception ex)
                {
                    // A failed submit is replaced by a result that holds only the request, so the
                    // code below still runs and builds a reply from it.
                    PurchaseManager.Log("Exception during Submit: {0}", ex);
                    res = new PurchaseCompleteEventArgs { Request = pr };
                }
                PurchaseManager.Log("Returned from submit");
                // A charge declined for insufficient balance while money remains is retried once,
                // through the plain submit, for the whole balance, e.g. a 20.00 charge against
                // 12.50 is resubmitted for 12.50.
                if (!res.Approved && res.Message != null && res.Message.ToUpper().Contains("INSUFFICIENT BALANCE") && res.AccountBalance > 0)
                {
                    pr.Amount = res.AccountBalance;
                    forced = true;
                    res = SubmitTransaction(pr);
                }

                // A forced charge that succeeds is still reported as DECLINED, with the amount
                // actually charged, not the balance, in the third field.
                if( forced && res.Approved)
                {
                    resp.ApplicationData = new[]{
						    m.ApplicationData[RequestTypeIdx],
						    "DECLINED",
						    pr.Amount.ToString("##0.00"),
						    res.Message ?? "Call PellaRen",
                            res.QualifiesForDiscount.ToString()
					    };
                }
                else
                {
                    if (isPreauthorized)
                    {
                        resp.ApplicationData = new[]{m.ApplicationData[RequestTypeIdx],"ACK"};
                    }
                    else
                    {
                        resp.ApplicationData = new[]{
						    m.ApplicationData[RequestTypeIdx],
						    res.Approved ? "APPROVED" : "DECLINED",
						    res.AccountBalance.ToString("##0.00"),
						    res.Message ?? "Call PellaRen",
                            res.QualifiesForDiscount.ToString()
					    };
                    }
                }
            }

            // The routing fields are copied on every path, including the decline for an
            // unconfigured terminal.
            resp.AppSeqNumber = m.AppSeqNumber;
            resp.InterfaceName = m.InterfaceName;
            resp.POSUWSNumber = m.POSUWSNumber;
            resp.RetransmitFlag = m.RetransmitFlag;

            _cache[m.AppSeqNumber] = resp;

            PurchaseManager.Log("(Purchase) Response to {0} -> ", dest);
            PurchaseManager.Log(resp);
            return resp;
        }

        /// <summary>
        /// Parses field 0 as a TransactionType, case-sensitively, by name ("CHG_POSTING") or number
        /// ("0"), and calls the matching handler. A value that cannot be parsed, such as the "Error
        /// decoding" marker, returns null so no reply is sent. A number with no member, e.g. "9",
        /// parses but reaches the default branch and also returns null.
        /// </summary>
        private ISLMessage doTransaction(ISLMessage m, string dest)
        {
            TransactionType type;
            try
            {
                type = (TransactionType)Enum.Parse(typeof(TransactionType), m.ApplicationData[RequestTypeIdx]);
            }
            catch (Exception ex)
            {
                PurchaseManager.Log("Exception parsing transaction type: {0}: {1}", m.ApplicationData[RequestTypeIdx], ex);
                return null;
            }
            PurchaseManager.Log("{0}: <- ({1}) ", dest, type);
            PurchaseManager.Log(m);
            switch (type)
            {
                case TransactionType.CHG_POSTING:
                    return charge(m, dest);
                case TransactionType.CASH_FUNDING:
                    return cashFund(m, dest);
                case TransactionType.CC_FUNDING:
                    return creditFund(m, dest);
                case TransactionType.INQ:
                    return inquire(m, dest);
                case TransactionType.PRE_AUTH:
                    return preauth(m, dest);
                default:
                    PurchaseManager.Log("Unsupported transaction type: {0}", type);
                    return null;
            }
        }

        /// <summary>
        /// Pre-authorizes an amount, taking "&lt;node&gt;,&lt;rfid&gt;" from field 1 and the check
        /// number from field 3 as the transaction id. It replies with the balance before the
        /// transaction, the discount flag and the session id. A later CHG_POSTING must send that
        /// session id in field 4 to be treated as pre-authorized.
        /// </summary>
        private ISLMessage preauth(ISLMessage m, string dest)
        {
            string[] nodeIdRfid = m.ApplicationData[NodeIdRfidIdx].Split(',');
            if( nodeIdRfid.Length != 2 ) throw new ArgumentException("did not get <nodeid>,<rfid> from pos!");
            var req = new PurchaseRequest
            {
                Amount = decimal.Parse(m.ApplicationData[AmountIdx]),
                NodeId = Int32.Parse(nodeIdRfid[0]),
                Offline = false,
                Rfid = nodeIdRfid[1],
                TransactionId = Int32.Parse(m.ApplicationData[CheckNumberIdx])
            };

            PurchaseManager.Log("PurchaseRequest:");
            PurchaseManager.Log(req);

            IPurchaseResult res = AuthorizeTransaction(req);

            PurchaseManager.Log("PurchaseResponse:");
            PurchaseManager.Log(res);

            var resp = new ISLMessage();

            string approvedString;
            // Same status order as inquire: OFFLINE, then APPROVED, then PARTIAL on a positive
            // balance, else DECLINED.
            if (res.Offline) approvedString = "OFFLINE";
            else if (res.Approved) approvedString = "APPROVED";
            else if (res.AccountBalance > 0) approvedString = "PARTIAL";
            else approvedString = "DECLINED";

            resp.ApplicationData = new[]{
				m.ApplicationData[RequestTypeIdx],
				approvedString,
				res.PreTransactionBalance.ToString("##0.00"),
				res.Message ?? "Call PellaRen",
                res.QualifiesForDiscount.ToString(),
                res.SessionId.ToString()//required for future postings
				};

            resp.AppSeqNumber = m.AppSeqNumber;
            resp.InterfaceName = m.InterfaceName;
            resp.POSUWSNumber = m.POSUWSNumber;
            resp.RetransmitFlag = m.RetransmitFlag;

            _cache[m.AppSeqNumber] = resp;

            PurchaseManager.Log("(Purchase) Response to {0} -> ", dest);
            PurchaseManager.Log(resp);
            return resp;
        }

        /// <summary>
        /// Decides the reply for one message: a cached reply for a recent retransmit, a go-ahead
        /// for a poll, or the result of doTransaction. Returns null, meaning send nothing, on any
        /// exception or when there is nothing to answer.
        /// </summary>
        private ISLMessage processThreadMessage(ISLMessage m, string dest)
        {
            try
            {
                // Only a message flagged 'R' whose cached reply is under three minutes old,
                // measured from that reply's Timestamp, is answered from the cache; an older one
                // is processed again as a new request.
                if (m.RetransmitFlag && _cache.ContainsKey(m.AppSeqNumber) && DateTime.Now - _cache[m.AppSeqNumber].Timestamp < TimeSpan.FromMinutes(3))
                {
                    PurchaseManager.Log("Retransmit to {0} -> ", dest);
                    PurchaseManager.Log(_cache[m.AppSeqNumber]);
                    return _cache[m.AppSeqNumber];
                }
                try
                {
                    if (m.ApplicationData.Length == 0)//response with no application data...could be a poll keepalive or could be a completion response
                    {
                        // A text head that starts with " 1" and is longer than two characters gets
                        // a go-ahead; every other message with no data gets no reply.
                        if (m.TextHead.Length > 2 && m.TextHead.Substring(0, 2) == " 1")
                        {
                            ISLMessage resp = new ISLMessage();
                            // The reply uses fixed station 10 and a fixed interface name and
                            // carries no application data, so Packet writes only the text head,
                            // sequence number and flag. The text head is " 1" followed by eight
                            // 16-character fields, "Go Ahead" padded and seven blank, 130
                            // characters in all.
                            resp.POSUWSNumber = 10;
                            resp.InterfaceName = "PellaRen";
                            resp.AppSeqNumber = m.AppSeqNumber;
                            resp.TextHead = string.Format("{0,2}{1,-16}{2,-16}{3,-16}{4,-16}{5,-16}{6,-16}{7,-16}{8,-16}",
                                1, "Go Ahead", "", "", "", "", "", "", "");
                            return resp;
                        }
                        return null;
                    }
                    return doTransaction(m, dest);
                }
                catch (Exception ex)
                {
                    PurchaseManager.Log("Transaction exception: {0}", ex);
                    return null;
                }
            }
            catch (Exception ex)
            {
                PurchaseManager.Log("processThreadMessage Exception: {0}", ex);
                return null;
            }
        }

        /// <summary>
        /// Serves one connection until a read fails: each pass reads a message, gets a reply from
        /// processThreadMessage and sends it if there is one. An incomplete read throws to leave
        /// the loop, after which the stream is disposed and the thread ends.
        /// </summary>
        private void processThread(object o)
        {
            TcpClient cl = o as TcpClient;
            if (cl == null) return;

            ISLMessage m = null;

            string epname = cl.Client.RemoteEndPoint.ToString();

            using (var ns = cl.GetStream())
            {
                // NoDelay sends each small reply at once instead of holding it for batching.
                cl.Client.NoDelay = true;
                ns.WriteTimeout = 3000;
                // ISLMessage resets ReadTimeout before every byte it reads, so this 3000 ms value
                // is replaced on the first read.
                ns.ReadTimeout = 3000;

                ISLStream isl = new ISLStream(ns);

                try
                {
                    while (true)
                    {
                        m = isl.GetMessage(); //wait for a transaction
                        if (m == null) throw new ApplicationException("Incomplete message received, killing connection");

                        //Process Transaction
                        var response = processThreadMessage(m, epname);

                        if (response != null)
                            isl.SendMessage(response);
                    }
                }
                catch (Exception ex)
                {
                    PurchaseManager.Log("processThread Exception: {0}", ex);
                }
            }
            PurchaseManager.Log("processThread Done with {0}", epname);
        }

        /// <summary>
        /// Listens on port 9072 unless the tcpport setting gives another, and loops until _shutdown
        /// is set. Each pass waits up to 500 ms on _wakeup, and if not woken, accepts a waiting
        /// connection and starts a thread for it. On exit it stops the listener and clears
        /// _running, which Stop waits for.
        /// </summary>
        private void acceptThread()
        {
            if (_listen != null) _listen.Stop();

            int port = 9072;
            if (ConfigurationManager.AppSettings["tcpport"] != null)
                port = Convert.ToInt32(ConfigurationManager.AppSettings["tcpport"]);

            _listen = new TcpListener(IPAddress.Any, port);
            _listen.Start();
            _running = true;
            /*
             * A TcpListener class exposes a Pending inspection method. Use it to test the readability of the underlying listener socket; 
             * if it returns true, an AcceptSocket or AcceptTcpClient call will not block. If this method returns false, you can assume 
             * that an incoming connection attempt is not forthcoming, at least for the time being. Avoid a polling loop that relies solely 
             * on Pending to determine when an incoming connection request is made, since this could monopolize CPU time while providing 
             * no better service to the client than do the recommended methods, BeginAcceptSocket/BeginAcceptTcpClient or AcceptSocket/AcceptTcpClient.
             */
            _wakeup = new ManualResetEvent(false);

            while (!_shutdown)
            {
                if (_wakeup.WaitOne(500, false))
                {
                    _wakeup.Reset();//Takes current state (set/flagged/bool true) and returns a false value until it is set again
                }
                else if (_listen.Pending())//indicates if a connection request is waiting to be accepted
                {
                    TcpClient tc = _listen.AcceptTcpClient();//will block thread until it is ready to accept a client connection

                    PurchaseManager.Log("Got connect from {0}", tc.Client.RemoteEndPoint);

                    //Start worker process
                    Thread tcpThread = new Thread(new ParameterizedThreadStart(processThread))
                    {
                        IsBackground = true,
                        Name = string.Format("TCP Processor for {0}", tc.Client.RemoteEndPoint)
                    };
                    // A background thread lets the process exit without waiting for open
                    // connections to close.
                    tcpThread.Start(tc);
                }
            }
            _listen.Stop();
            _listen = null;
            _running = false;
        }

        /// <summary>
        /// Stops a running instance first, then gives each run an empty reply cache before the base
        /// start and the new accept thread.
        /// </summary>
        override public void Start()
        {
            PurchaseManager.Log("{0} - starting", Name);
            if (_running) Stop();
            _cache = new ConcurrentDictionary<int, ISLMessage>();
            base.Start();

            _shutdown = false;
            _acceptThread = new Thread(acceptThread)
            {
                Name = "Micros9700 v3.0 TCP Accept Thread",
                IsBackground = true
            };
            _acceptThread.Start();
        }

        /// <summary>
        /// Does nothing unless the accept thread has set _running. Sets _shutdown and signals
        /// _wakeup so the accept loop sees the request at once, then polls every 100 ms until the
        /// loop has stopped the listener and cleared _running. Connection threads are not stopped
        /// here.
        /// </summary>
        override public void Stop()
        {
            if (_running)
            {
                PurchaseManager.Log("{0} - stopping", Name);

                base.Stop();
                _shutdown = true;
                _wakeup.Set();

                while (_running)
                    Thread.Sleep(100);

                _acceptThread = null;

                PurchaseManager.Log("{0} - stoped", Name);
            }
        }

        protected override void TransactionComplete(IPurchaseResult res)
        {
            base.TransactionComplete(res);
        }

        /// <summary>
        /// Disposes the base first, then stops the listener and the accept thread.
        /// </summary>
        void IDisposable.Dispose()
        {
            base.Dispose();
            Stop();
        }
    }
}
