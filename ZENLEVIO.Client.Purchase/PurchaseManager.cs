/*
 * Sends account purchases, voids, balance checks and inquiries to a SOAP web service client
 * (LegacyWeb.PellaRen), and approves a transaction offline when the service times out or fails.
 * GetManager lazily creates one shared instance that owns a TransactionStore and a background
 * dequeue thread. Each queued or posted transaction is written to the store before any network
 * call and deleted once the server approves the post or declines the authorization, so what is
 * left behind is replayed by the dequeue thread on a 15 second cycle. BeginTransaction runs
 * authorize and then post on separate worker threads, and AccountAuthorizeCompleted raises
 * TransactionComplete in the order the requests were added to _transReq. The synchronous entry
 * points return their result to the caller, and every step is written to daily log files through
 * the static Log overloads.
 */
#define DEBUG
using System;
using System.Configuration;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using ZENLEVIO.Interfaces;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net;


namespace ZENLEVIO.Client.Purchase
{
	/// <summary>
	/// The constructor is private, so the first GetManager call is what changes thread pool limits,
	/// writes the start-up log line and starts the dequeue thread; Dispose stops that thread
	/// through Close.
	/// </summary>
	public class PurchaseManager : IDisposable
	{
		/// <summary>
		/// The dequeue thread, which also serves as its stop flag: dequeueThread keeps looping
		/// while this is non-null, and Close clears it.
		/// </summary>
		private Thread _bkThread = null;
		/// <summary>
		/// Set by the dequeue thread while its loop runs; Close polls it until the loop has exited.
		/// </summary>
		private bool _running = false;
		private static PurchaseManager _manager;
		/// <summary>
		/// Manual-reset event that Close sets to cut the 15 second wait short; dequeueThread resets
		/// it after each signal so the next wait blocks again.
		/// </summary>
		private ManualResetEvent _wakeup = null;
		/// <summary>
		/// Incremented each time an authorization is approved offline, in the
		/// WebAuthorizePurchaseSync catch and in the timeout and error branches of
		/// AccountAuthorizeCompleted.
		/// </summary>
		private int _offlineCount;
		/// <summary>
		/// Pending-transaction store: writeOffline when a transaction is created or fails,
		/// readOffline from the dequeue loop, deleteOffline on an approved post or a declined
		/// authorization.
		/// </summary>
		private TransactionStore _tstore;
		private bool _useLegacy;

		//keep track of current PurchaseCompleteEventArgs objects to maintain correct order of transactions
		Queue<IPurchaseRequest> _transReq;

		public int OfflineCount
		{
			get { return _offlineCount; }
		}

		/// <summary>
		/// Raised only by OnPurchaseComplete, which is called only from AccountAuthorizeCompleted,
		/// so only BeginTransaction requests produce it; handlers run on the worker thread that
		/// finished the authorization.
		/// </summary>
		public event TransactionCompleteEventHandler TransactionComplete;

		#region Public Methods
		void OnPurchaseComplete(PurchaseCompleteEventArgs e) 
		{
			if (TransactionComplete != null)
				TransactionComplete(this, e);
		}

		public PurchaseCompleteEventArgs GetTransactionStatus(IPurchaseRequest req)
		{
			return null;
		}

		/// <summary>
		/// Creates a client with a 5000 ms timeout; WebAuthorizePurchase replaces that value with
		/// the request's own timeout before sending.
		/// </summary>
		static LegacyWeb.PellaRen GetSoapService()
		{
			LegacyWeb.PellaRen api = new LegacyWeb.PellaRen();
			api.Timeout = 5000;	//default 5s
		
			return api;
		}

		/// <summary>
		/// SessionData fields are filled only if the caller created SessionData first, and DeviceID
		/// is set only for a positive NodeId, so a NodeId of 0 leaves DeviceIDSpecified as it was.
		/// </summary>
		static void CopyAuthInfo (LegacyWeb.AccountRequestDetails lookupRequest, IPurchaseRequest purchreq)
		{
			lookupRequest.merchantId = purchreq.MerchantId;
			lookupRequest.storeKey = purchreq.StoreKey;
			lookupRequest.terminalNumber = purchreq.TerminalNumber;
			lookupRequest.RFID = purchreq.Rfid;

			if (lookupRequest.SessionData != null)
			{
				lookupRequest.SessionData.RFID = purchreq.Rfid;
				if (purchreq.NodeId > 0)
				{
					lookupRequest.SessionData.DeviceID = purchreq.NodeId;
					lookupRequest.SessionData.DeviceIDSpecified = true;
				}
			}
		}

		/// <summary>
		/// The "fpUrl" setting wins; "legacyUrl" is read only when "fpUrl" is absent, and the
		/// result is null when neither exists.
		/// </summary>
		static string GetPellarenUrl()
		{
			return ConfigurationManager.AppSettings["fpUrl"] ?? //fp atomic endpoint 
				ConfigurationManager.AppSettings["legacyUrl"];	//ZENLEVIO 4.0 serviceManager deprecated
		}

		/// <summary>
		/// Runs a zero-amount, non-offline authorize on the calling thread and turns the reply into
		/// display text. An approved reply gives the formatted balance, a declined reply gives the
		/// server's display message, and any exception gives "Offline". Nothing is written to the
		/// store or queued.
		/// </summary>
		string WebGetBalance(IPurchaseRequest req)
		{
			//LegacyWeb
			if (_useLegacy)
			{
				LegacyWeb.PellaRen api = new LegacyWeb.PellaRen();
				LegacyWeb.AccountLookupRequest lookupRequest = new LegacyWeb.AccountLookupRequest();
				lookupRequest.RequestDetails = new LegacyWeb.AccountLookupRequestRequestDetails();

				CopyAuthInfo( lookupRequest.RequestDetails, req );
				lookupRequest.RequestDetails.RequestAmountSpecified = true;
				lookupRequest.RequestDetails.RequestAmount = 0M;
				lookupRequest.RequestDetails.OfflineModeSpecified = true;
				lookupRequest.RequestDetails.OfflineMode = false;
				lookupRequest.RequestDetails.AuthorizeVoid = false;
				lookupRequest.RequestDetails.AuthorizeVoidSpecified = true;

				// Request.Timeout is a TimeSpan string, for example "00:00:05" parses to 5000 ms.
				api.Timeout = Convert.ToInt32(TimeSpan.Parse(req.Timeout).TotalMilliseconds);
				api.Url = GetPellarenUrl();

                Log("using url: {0}", api.Url);
				LegacyWeb.AccountLookupResponse resp = null;
                try
                {
                    resp = api.AccountAuthorize(lookupRequest);
                    Log(resp);
                }
                catch (System.Net.WebException wex)
                {
                    Log(wex);
                    return "Offline";
                }
                catch (Exception ex)
                {
                    Log(ex);
                    return "Offline";
                }

				// With AccountBalance 1234.5 the format gives "Balance $1,234.50".
				if (resp.Approved == true )
					return String.Format("Balance ${0:#,##0.00}", resp.AccountBalance);
				else if( resp.ResponseDetails != null)
					return resp.ResponseDetails.DisplayMessage;
			}
			else
			{
				throw new NotSupportedException("TODO!");
			}
			// Reached when the reply is not approved and has no ResponseDetails, so the caller
			// sees "Offline" even though the server answered.
			return "Offline";
		}
        #endregion


        #region LOGGING AND STATIC INTERNALS

        /// <summary>
        /// Serializes every log file write, console echo and pruning pass across all threads.
        /// </summary>
        static readonly Object _logSyncRoot = new Object();
		static Random _rand = new Random();

       /// <summary>
       /// Blocks the caller for up to the request's timeout; see WebGetBalance for the possible
       /// strings.
       /// </summary>
       public string GetBalance(IPurchaseRequest req)
        { 
			Log("Begining get account balance");
			Log(req);
			return WebGetBalance(req);
        }

		/// <summary>
		/// Authorization only, on the calling thread: nothing is stored or queued and no event is
		/// raised. WebAuthorizePurchaseSync catches every exception, so a failure comes back as an
		/// approved, offline, timed-out result rather than an exception.
		/// </summary>
		public IPurchaseResult AuthorizeTransaction(IPurchaseRequest req)
		{
			Log("Begining online authorize purchase");
			Log(req);

			// A VoidRequest gets VoidCompleteEventArgs so the same result type flows through every
			// void path.
			PurchaseCompleteEventArgs pcea = 
				(req is VoidRequest) ? new VoidCompleteEventArgs() : new PurchaseCompleteEventArgs();

			pcea.Request = req;
			WebAuthorizePurchaseSync(pcea);

			return pcea;
		}

		/// <summary>
		/// The transaction is stored first so that a failed post is left for the dequeue thread to
		/// replay. It is not added to _transReq because only AccountAuthorizeCompleted removes
		/// entries. An error from the web call is stored and then rethrown by AccountPostCompleted,
		/// so this method can throw.
		/// </summary>
		public IPurchaseResult PostTransaction(IPurchaseRequest req)
		{
			Log("Begining online post purchase");
			Log(req);

            PurchaseCompleteEventArgs pcea = CreatePCEAandWriteOffline(req, false);
			WebExecutePurchaseSync(pcea); //process right away since its online

			return pcea;
		}

        /// <summary>
        /// Returns at once; the outcome arrives later through TransactionComplete. The request is
        /// enqueued before the worker thread starts, which fixes its place in the completion order.
        /// </summary>
        public void BeginTransaction(IPurchaseRequest req)
        {
            Log("Begining online purchase");
            Log(req);

            PurchaseCompleteEventArgs pcea = CreatePCEAandWriteOffline(req, true);
            WebAuthorizePurchase(pcea); //process asyncronously
        }

		/// <summary>
		/// Builds the result object, VoidCompleteEventArgs for voids because AccountVoidCompleted
		/// casts to that type, and stores it before any network call so an interrupted transaction
		/// remains available for replay.
		/// </summary>
		private PurchaseCompleteEventArgs CreatePCEAandWriteOffline(IPurchaseRequest req, bool queued)
		{
            PurchaseCompleteEventArgs pcea =
				(req is VoidRequest) ? new VoidCompleteEventArgs() : new PurchaseCompleteEventArgs();

            pcea.Request = req;
            _tstore.writeOffline(pcea, true);

            //record the order of the requests that AccountAuthorizeCompleted answers
            if (queued)
            lock (_transReq)
            {
                // The order of Enqueue calls decides the order in which AccountAuthorizeCompleted
                // raises TransactionComplete.
                _transReq.Enqueue(req);
            }

			return pcea;
		}

		/// <summary>
		/// Creates the instance on the first call and returns that same instance afterwards.
		/// </summary>
		public static PurchaseManager GetManager()
		{
			if (null == _manager)
				_manager = new PurchaseManager();
			return _manager;

		}
        #endregion

        #region log

        /// <summary>
        /// Keeps the 7 files with the newest creation times in the log directory, counting both the
        /// daily and the -ERROR files. With 10 files, numtodelete is 3, the three oldest after
        /// sorting are deleted, and 7 remain. It runs under _logSyncRoot after every write.
        /// </summary>
        private static void removeOldLogs()
        {
            string logdirectory = ConfigurationManager.AppSettings["purchaseLogDir"] ?? "log";
            if (!logdirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                logdirectory += Path.DirectorySeparatorChar;

            //keep the newest 7 log files
            string [] logfiles = System.IO.Directory.GetFiles( logdirectory );
            if (logfiles.Length > 7 )
            {
                int numtodelete = logfiles.Length - 7;
                DateTime[] dates = new DateTime[logfiles.Length];
                for (int i = 0; i < logfiles.Length; i++)
                {
                    dates[i] = System.IO.File.GetCreationTime(logfiles[i]);
                }
                
                // Sorts logfiles in step with their creation times, oldest first, so the first
                // numtodelete entries are the oldest.
                Array.Sort(dates, logfiles);
                for (int i = 0; i < numtodelete; i++)
                {
                    System.IO.File.Delete(logfiles[i]);
                }
            }
        }

		public static void Log(string s)
		{
			Log(System.Diagnostics.TraceEventType.Information, s);
		}
		
		/// <summary>
		/// Every message goes to the debug output and to a file named after the local date in
		/// yyyy-MM-dd form. TraceEventType orders Critical, Error and Warning below Information, so
		/// those three levels are also copied to a matching -ERROR.log file.
		/// </summary>
		public static void Log(System.Diagnostics.TraceEventType eventType, string s)
		{
			Debug.WriteLine(s);

			// All logging is done to a log file
			string logdirectory = ConfigurationManager.AppSettings["purchaseLogDir"] ?? "log";

			if (logdirectory == null) 
			{
				MessageBox.Show(String.Format("Config file missing! : {0} [{1}]", Environment.CommandLine,Environment.CurrentDirectory));
				throw new ApplicationException("Config file missing!");
			}

			DateTime now = DateTime.Now;
			string sLine = now.ToString() + ": " + s + Environment.NewLine;
			string logPath = Path.Combine( logdirectory, String.Format("{0:yyyy-MM-dd}.log",now) );
			LogToFile(logPath, sLine);
			
			if( eventType <= TraceEventType.Warning) //critical, error, warning
			{
				string logpath2 = Path.Combine( logdirectory, String.Format("{0:yyyy-MM-dd}-ERROR.log",now));
				LogToFile(logpath2, sLine);
			}
			
		}

		//thread safe file writer
		static void LogToFile(string filename, string line)
		{
			// Directory creation, append, console echo and pruning run under one lock so lines
			// from concurrent threads don't interleave and pruning never runs during another
			// thread's write.
			lock (_logSyncRoot)
			{
				string dir = Path.GetDirectoryName(filename);
				if (Directory.Exists(dir) == false)
					Directory.CreateDirectory(dir);

				File.AppendAllText(filename, line);
				Console.Error.WriteLine(line);
				
				removeOldLogs();
			}
		}

		/// <summary>
		/// Format overloads use string.Format placeholders such as "{0}" and log at Information
		/// unless a level is given.
		/// </summary>
		public static void Log(string s, params object[] o)
		{
			Log(System.Diagnostics.TraceEventType.Information, s, o);
		}

		public static void Log(System.Diagnostics.TraceEventType eventType, string s, params object[] o)
		{
			Log(eventType, string.Format(s,o));
		}

		/// <summary>
		/// Exceptions are logged at Error, so they also reach the -ERROR file.
		/// </summary>
		public static void Log(System.Exception ex)
		{
			Log(System.Diagnostics.TraceEventType.Error, ex.ToString());
		}

		public static void Log(System.Diagnostics.TraceEventType eventType, System.Exception ex)
		{
			Log(eventType, ex.ToString());
		}

		public static void Log(Object o)
		{
			Log(System.Diagnostics.TraceEventType.Information, o);
		}

		/// <summary>
		/// Null becomes a placeholder text and exceptions become their ToString text. Any other
		/// non-string object is XML-serialized by its runtime type, and the XML is logged. If
		/// XmlSerializer rejects the type or the instance, the catch falls back to ToString.
		/// </summary>
		public static void Log(System.Diagnostics.TraceEventType eventType, Object o)
		{
			if (o == null)
			{
				o = @"(null reference)";//somtimes (null reference).GetType() breaks service
			}

			if (o is Exception)
				o = o.ToString();
			
			if (o is string)
			{
				Log(eventType, (string)o);
				return;
			}

			try
			{
				XmlSerializer myserializer = new System.Xml.Serialization.XmlSerializer(o.GetType());

				MemoryStream mstream = new MemoryStream();
				myserializer.Serialize(mstream , o );

				// Rewinds the stream, because serialization leaves the position at the end and
				// ReadToEnd would otherwise return nothing.
				mstream.Seek(0, SeekOrigin.Begin);
				StreamReader sr = new StreamReader(mstream);
				Log(eventType, sr.ReadToEnd());
				sr.Close();
				mstream.Close();

			}
			catch (Exception)
			{
				Log(eventType, o.ToString());
			}
		}

		#endregion

		#region Web Service Controls

		#region Timeout

		void webTimeoutExpired(object o)
		{
			Object[] a = o as Object[];
			if (a == null) return;

			LegacyWeb.PellaRen api = a[0] as LegacyWeb.PellaRen;
			PurchaseCompleteEventArgs pce = a[1] as PurchaseCompleteEventArgs;
            if( pce != null)
                Log("Timeout expired on request w/ rfid {0} [{1}]", pce.Request.Rfid, a[0]);
            else 
                Log("Timeout expired but couldn't find request!");
			
			if (api != null)
			{
				api.CancelAsync(pce);
			}

		}

		#endregion

		#region Authorize (LOOKUP)

		/// <summary>
		/// Worker thread body for BeginTransaction. args holds the client, the lookup request and
		/// the result object, in that order. The blocking AccountAuthorize result is wrapped in
		/// completion args with the result object as user state, and the handler is called directly
		/// on this thread. A timeout sets Cancelled, which leads to the handler's timeout branch;
		/// any other failure is passed as Error with Cancelled false, which leads to its error
		/// branch.
		/// </summary>
		void AuthorizeThreadProc(Object _o)
		{
			Object[] args = (Object[])_o;
			LegacyWeb.AccountLookupRequest alr
				= args[1] as LegacyWeb.AccountLookupRequest;

			LegacyWeb.AccountAuthorizeCompletedEventArgs acea;
			try
			{
				object o = ((LegacyWeb.PellaRen)args[0]).AccountAuthorize(alr);
				acea = new LegacyWeb.AccountAuthorizeCompletedEventArgs(new object[] { o } , null, false, args[2]);
			}
			catch (System.Net.WebException wex)
			{
				//send a timeout message
				switch (wex.Status)
				{
					case System.Net.WebExceptionStatus.Timeout:
						acea = new LegacyWeb.AccountAuthorizeCompletedEventArgs( null, wex, true, args[2]);
						break;

					default:
						//other errors are fatal !
						acea = new LegacyWeb.AccountAuthorizeCompletedEventArgs( null, wex, false, args[2]);
						break;
				}

			}
			catch (Exception ex)
			{
				//other errors are fatal !
				acea = new LegacyWeb.AccountAuthorizeCompletedEventArgs(null, ex, false, args[2]);
			}
			AccountAuthorizeCompleted(this, acea);
		}



		/// <summary>
		/// Each authorization gets its own new thread rather than a thread-pool thread.
		/// </summary>
		void asyncAuthorizePurchase(LegacyWeb.PellaRen webP, LegacyWeb.AccountLookupRequest alr,
			PurchaseCompleteEventArgs pcea)
		{
			Thread th = new Thread(new ParameterizedThreadStart(AuthorizeThreadProc));
			th.Start(new Object[] { webP, alr, pcea });
		}

		/// <summary>
		/// Builds the asynchronous authorize request without SessionData, so CopyAuthInfo sets no
		/// session fields or DeviceID. Only voids set the void flag; for purchases
		/// AuthorizeVoidSpecified stays false.
		/// </summary>
		void WebAuthorizePurchase(PurchaseCompleteEventArgs pcea)
		{
			//LegacyWeb
			if (_useLegacy)
			{
				LegacyWeb.PellaRen api = GetSoapService();
                LegacyWeb.AccountLookupRequest lookupRequest = new LegacyWeb.AccountLookupRequest();
				lookupRequest.RequestDetails = new LegacyWeb.AccountLookupRequestRequestDetails();

				CopyAuthInfo(lookupRequest.RequestDetails, pcea.Request);

				lookupRequest.RequestDetails.RequestAmountSpecified = true;
				lookupRequest.RequestDetails.RequestAmount = pcea.Request.Amount;
				lookupRequest.RequestDetails.OfflineModeSpecified = true;
				lookupRequest.RequestDetails.OfflineMode = pcea.Request.Offline;
				if (pcea.Request is VoidRequest)
				{
					lookupRequest.RequestDetails.AuthorizeVoidSpecified = true;
					lookupRequest.RequestDetails.AuthorizeVoid = true;
				}

				// Overrides the 5000 ms default from GetSoapService with the request's own
				// timeout.
				api.Timeout = Convert.ToInt32(TimeSpan.Parse(pcea.Request.Timeout).TotalMilliseconds);
				api.Url = GetPellarenUrl();
                Log("using url: {0}", api.Url);
				asyncAuthorizePurchase(api, lookupRequest, pcea );
			}
			else
			{
				throw new NotImplementedException("WTF is this PurchaseWeb crap?");
			}
		}

        /// <summary>
        /// Synchronous authorize used by AuthorizeTransaction and by the offline replay. Unlike the
        /// asynchronous path it sends SessionData with TransactionID and DeviceID. The catch covers
        /// everything in the try, including timeout parsing and a reply without ResponseDetails, so
        /// this method never throws.
        /// </summary>
        private void WebAuthorizePurchaseSync(PurchaseCompleteEventArgs pcea)
        {
            LegacyWeb.AccountAuthorizeCompletedEventArgs acea = null;

            try
            {
                //LegacyWeb
                if (_useLegacy)
                {
                    LegacyWeb.PellaRen api = new LegacyWeb.PellaRen();
                    api.Timeout = Convert.ToInt32(TimeSpan.Parse(pcea.Request.Timeout).TotalMilliseconds);

                    LegacyWeb.AccountLookupRequest lookupRequest = new LegacyWeb.AccountLookupRequest();
                    lookupRequest.RequestDetails = new LegacyWeb.AccountLookupRequestRequestDetails();
                    lookupRequest.RequestDetails.SessionData = new LegacyWeb.SessionData();

                    CopyAuthInfo(lookupRequest.RequestDetails, pcea.Request);

                    lookupRequest.RequestDetails.RequestAmountSpecified = true;
                    lookupRequest.RequestDetails.RequestAmount = pcea.Request.Amount;
                    lookupRequest.RequestDetails.OfflineModeSpecified = true;
                    lookupRequest.RequestDetails.OfflineMode = pcea.Request.Offline;

                    lookupRequest.RequestDetails.SessionData.TransactionID = pcea.Request.TransactionId;
                    lookupRequest.RequestDetails.SessionData.TransactionIDSpecified = true;
                    lookupRequest.RequestDetails.SessionData.DeviceIDSpecified = true;
                    lookupRequest.RequestDetails.SessionData.DeviceID = pcea.Request.NodeId;

                    if (pcea.Request is VoidRequest)
                    {
                        lookupRequest.RequestDetails.AuthorizeVoidSpecified = true;
                        lookupRequest.RequestDetails.AuthorizeVoid = true;
                    }

                    api.Url = GetPellarenUrl();
                    api.AccountAuthorizeCompleted += new LegacyWeb.AccountAuthorizeCompletedEventHandler(AccountAuthorizeCompleted);
                    Log("Syncronous purchase: ");
                    Log(lookupRequest);
                    LegacyWeb.AccountLookupResponse o = api.AccountAuthorize(lookupRequest);
                    acea = new LegacyWeb.AccountAuthorizeCompletedEventArgs(new object[] { o }, null, false, pcea);
                    Log("Syncronous purchase response: ");
                    Log(o);

                    pcea.Approved = o.Approved;
                    pcea.AccountBalance = o.AccountBalance;
                    pcea.PreTransactionBalance = o.PreTransactionBalance;
                    pcea.MemberName = o.DisplayName;
                    pcea.Message = o.ResponseDetails.DisplayMessage;
                    pcea.Complete = true;
                    // Copies the session and member ids onto the request so that a later post,
                    // including a replay, can refer to this authorization.
                    pcea.Request.SessionId = o.ResponseDetails.SessionData.ID;
                    pcea.Request.MemberId = o.ResponseDetails.SessionData.MemberID;

                    pcea.QualifiesForDiscount = o.ApplyDiscount;
                    pcea.DiscountPercentage = o.DiscountPercentage;
                    pcea.SessionId = o.ResponseDetails.SessionData.ID;


                }
                else
                {

                    throw new NotImplementedException("Non-LegacyWeb");

                }
            }
            catch (Exception ex)
            {
                // Any failure approves offline and sets Timedout; postOffline checks Timedout to
                // decide whether to rewrite the store.
                Log("WebAuthorizePurchaseSync Error - Approving offfline");
                Log(pcea);
                Log(ex);
                _offlineCount++;
                pcea.Approved = true; //offline :(
                pcea.Offline = true;
                pcea.Complete = true;
                pcea.Timedout = true;
                pcea.Request.Offline = true;

            }
        
        }
		#endregion

		#region Post (Transact)

		/// <summary>
		/// Worker thread body for the asynchronous post, built like AuthorizeThreadProc.
		/// AccountPostCompleted ignores Cancelled and branches only on Error and Result, so a
		/// timeout and any other failure are handled alike there.
		/// </summary>
		void PostThreadProc(object a)
		{
			Object[] args = (Object[])a;
			LegacyWeb.AccountPostRequest apr
				= args[1] as LegacyWeb.AccountPostRequest;

			LegacyWeb.AccountPostCompletedEventArgs acea;
			try
			{
				object o = ((LegacyWeb.PellaRen)args[0]).AccountPost(apr);
				acea = new LegacyWeb.AccountPostCompletedEventArgs( new object[] { o }, null, false, args[2]);
			}
			catch (System.Net.WebException wex)
			{
				Console.WriteLine("Unforeseen exception during AccountPost() call: Status={1}, {0}", wex, wex.Status);
				//send a timeout message
				switch (wex.Status)
				{
					case System.Net.WebExceptionStatus.Timeout:
						acea = new LegacyWeb.AccountPostCompletedEventArgs( null, wex, true, args[2]);
						break;

					default:
						//other errors are fatal !
						acea = new LegacyWeb.AccountPostCompletedEventArgs( null, wex, false, args[2]);
						break;
				}
			}
			catch (Exception ex)
			{
				//other errors are fatal !
				Console.WriteLine("Unforeseen exception during AccountPost() call: {0}", ex);
				acea = new LegacyWeb.AccountPostCompletedEventArgs(null, ex, false, args[2]);
			}
			try
			{
				AccountPostCompleted(this, acea);
			}
			catch (Exception)
			{
				//already logged and stored offline; nothing on this thread would catch it
			}
		}

		void asyncExecutePurchase(LegacyWeb.PellaRen webP, LegacyWeb.AccountPostRequest apr,
			PurchaseCompleteEventArgs pcea)
		{
			Thread th = new Thread(new ParameterizedThreadStart(PostThreadProc));
			th.Start(new Object[] { webP, apr, pcea });
		}

		/// <summary>
		/// Voids go through VoidThreadProc and AccountVoidCompleted instead of the post handlers.
		/// </summary>
		void asyncExecuteVoid(LegacyWeb.PellaRen webP, LegacyWeb.AccountPostRequest apr,
			PurchaseCompleteEventArgs pcea)
		{
			Thread th = new Thread(new ParameterizedThreadStart(VoidThreadProc));
			th.Start(new Object[] { webP, apr, pcea });
		}

		/// <summary>
		/// Called from AccountAuthorizeCompleted after an approved authorization; the post carries
		/// the session and member ids that authorization returned.
		/// </summary>
		void WebExecutePurchase(PurchaseCompleteEventArgs pcea)
		{
			if (_useLegacy)
			{
				LegacyWeb.PellaRen api = new LegacyWeb.PellaRen();

				LegacyWeb.AccountPostRequest apr = new LegacyWeb.AccountPostRequest();
				apr.RequestDetails = new LegacyWeb.AccountPostRequestRequestDetails();
				apr.RequestDetails.SessionData = new LegacyWeb.SessionData();
				CopyAuthInfo(apr.RequestDetails, pcea.Request);
				apr.RequestDetails.OfflineModeSpecified = true;
				// OfflineMode comes from the request, so a transaction that was approved offline
				// is marked as such to the server.
				apr.RequestDetails.OfflineMode = pcea.Request.Offline; //no avaialble yet
				
				apr.RequestDetails.RequestAmountSpecified = true;
				apr.RequestDetails.RequestAmount = pcea.Request.Amount;


				apr.RequestDetails.SessionData.IDSpecified = true;
				apr.RequestDetails.SessionData.MemberIDSpecified = true;
				apr.RequestDetails.SessionData.TransactionIDSpecified = true;
				apr.RequestDetails.SessionData.ID = pcea.Request.SessionId;
				apr.RequestDetails.SessionData.MemberID = pcea.Request.MemberId;
				apr.RequestDetails.SessionData.TransactionID = pcea.Request.TransactionId;


                Log("Sending legacy account {0}:", (pcea.Request is VoidRequest)? "void" : "post");
                Log(apr);

				api.Url = GetPellarenUrl();
				if (pcea.Request is VoidRequest) //special handling for void. async
				{
					asyncExecuteVoid(api, apr, pcea);
				}
				else
				{
					asyncExecutePurchase(api, apr, pcea);
				}

			}
			else
			{
				throw new NotImplementedException("PurchaseWeb");
			}
		}

		/// <summary>
		/// Synchronous post or void, used by PostTransaction and postOffline. Every outcome,
		/// success or exception, is passed to AccountPostCompleted. On a failure that handler
		/// stores the transaction and rethrows, which is how postOffline learns the replay failed.
		/// </summary>
		void WebExecutePurchaseSync(PurchaseCompleteEventArgs pcea)
		{
			LegacyWeb.AccountPostCompletedEventArgs acea = null;

			try
			{
				//LegacyWeb
				if (_useLegacy)
				{
					LegacyWeb.PellaRen api = new LegacyWeb.PellaRen();
					// The cast truncates any fraction of a millisecond; "00:00:07.5" gives 7500.
					api.Timeout = (int)TimeSpan.Parse(pcea.Request.Timeout).TotalMilliseconds;

					LegacyWeb.AccountPostRequest apr = new LegacyWeb.AccountPostRequest();
					apr.RequestDetails = new LegacyWeb.AccountPostRequestRequestDetails();
					apr.RequestDetails.SessionData = new LegacyWeb.SessionData();
					CopyAuthInfo(apr.RequestDetails, pcea.Request);
					apr.RequestDetails.OfflineModeSpecified = true;
					apr.RequestDetails.OfflineMode = pcea.Request.Offline; //no avaialble yet

					apr.RequestDetails.RequestAmountSpecified = true;
					apr.RequestDetails.RequestAmount = pcea.Request.Amount;

					apr.RequestDetails.SessionData.IDSpecified = true;
					apr.RequestDetails.SessionData.MemberIDSpecified = true;
					apr.RequestDetails.SessionData.TransactionIDSpecified = true;
					apr.RequestDetails.SessionData.ID = pcea.Request.SessionId;
					apr.RequestDetails.SessionData.MemberID = pcea.Request.MemberId;
					apr.RequestDetails.SessionData.TransactionID = pcea.Request.TransactionId;

					api.Url = GetPellarenUrl();
                    Log("Sending sync post:");
                    Log(apr);

                    LegacyWeb.AccountPostResponse o;

					if (pcea.Request is VoidRequest) //special handling for void
						o = api.AccountVoid(apr);
					else
						o = api.AccountPost(apr);
					
					// A result already marked Offline stays approved even if the server declines;
					// for example a replayed offline purchase declined by the server still reports
					// Approved = true, and the decline is only logged below.
					pcea.Approved = o.ResponseDetails.Approved || pcea.Offline; //we don't have session id, so we rejected it..
					pcea.MemberName = o.ResponseDetails.DisplayName;
					pcea.Message = o.ResponseDetails.DisplayMessage;
					acea = new LegacyWeb.AccountPostCompletedEventArgs(new object[] { o }, null, false, pcea);
                    Log("sync post response:");
                    Log(o);


					if( o.ErrorOccurred )
						Log("Legacy {1} completed with error: {0}", 
							o.ResponseDetails.DebugMessage,
                            (pcea.Request is VoidRequest) ? "void" : "purchase");

					// Logs a server decline of an offline transaction for follow-up; the approval
					// set above is not changed.
					if (!o.ResponseDetails.Approved && pcea.Request.Offline)
						Log("Offline {3} was declined! sessionid {0}, rfid {1}, terminal# {2}",
							pcea.Request.SessionId,
							pcea.Request.Rfid,
							pcea.Request.TerminalNumber,
                            (pcea.Request is VoidRequest) ? "void" : "purchase");

				}
				else
				{
					throw new NotImplementedException("PurchaseWeb");
				}
			}
			catch (System.Net.WebException wex)
			{
				//send a timeout message
				switch (wex.Status)
				{
					case System.Net.WebExceptionStatus.Timeout:
						acea = new LegacyWeb.AccountPostCompletedEventArgs( null, wex, true, pcea );
						break;

					default:
						//other errors are fatal !
						acea = new LegacyWeb.AccountPostCompletedEventArgs( null, wex, false, pcea );
						break;
				}

			}
			catch (Exception ex)
			{
				//other errors are fatal !
				acea = new LegacyWeb.AccountPostCompletedEventArgs( null, ex, false, pcea );
			}
			// Runs for success and failure alike; its branch on Error decides whether the record
			// is deleted or kept.
			AccountPostCompleted(this, acea);
		}



		#endregion

		#region LegacyWeb Async Event Handlers /Competed /VoidCompleted

		// Balance Inquiry has completed
		void AccountAuthorizeCompleted(object sender, LegacyWeb.AccountAuthorizeCompletedEventArgs e)
		{
			//user state was our pce all along
			PurchaseCompleteEventArgs pce = e.UserState as PurchaseCompleteEventArgs;
			// The user state is the result object passed through AuthorizeThreadProc; any other
			// value stops the handler before it changes the store or the queue.
			if (pce == null)
				throw new ArgumentException("AccountAuthorizeCompleted, but user state was not valid!");

			//timeout
			if (e.Cancelled)
			{
				// Timeout: approve offline, mark Timedout and write the record back to the store
				// so the dequeue thread replays it.
				Log("AccountAuthorizeCompleted timedout- Approving offfline");
				Log(pce);

				if (e.Error != null)
					Log(e.Error);
				
				_offlineCount++;
				pce.Approved = true; //offline :(
				pce.Offline = true;
				pce.Complete = true;
				pce.Timedout = true;
				pce.Request.Offline = true;

				Log(pce);
				_tstore.writeOffline(pce, false);
			}
			else
			{
				//clear the timeout
				if (pce.Timer != null)
					pce.Timer.Change(0, Timeout.Infinite);

				// Server answered: copy the reply onto the result. An approved authorization
				// starts the post on another thread. A declined one removes the stored record, and
				// the event still fires with Approved false.
				if (e.Error == null && e.Result != null)
				{
					Log("AccountAuthorizeCompleted - Result: ");
					Log(e.Result);
					
					pce.Approved = e.Result.Approved;
					pce.AccountBalance = e.Result.AccountBalance;
					pce.MemberName = e.Result.DisplayName;
					pce.Message = e.Result.ResponseDetails.DisplayMessage;
					pce.Complete = true;
					pce.Request.SessionId = e.Result.ResponseDetails.SessionData.ID;
					pce.Request.MemberId = e.Result.ResponseDetails.SessionData.MemberID;

					if (pce.Approved)
					{
						WebExecutePurchase(pce);
					}
					else //not approved, cancel record
					{
						Log("AccountAuthorize: declined, ending transaction.");
						_tstore.deleteOffline(pce);
					}
				}
				else
				{
					//other errors are fatal !
					Log("AccountAuthorizeCompleted with error- Approving offfline");
					if (e.Error != null)
						Log(e.Error);

					_offlineCount++;
					pce.Approved = true; //offline :(
					pce.Offline = true;
					pce.Complete = true;
					pce.Request.Offline = true;
					_tstore.writeOffline(pce, false);
				}
			}

            //since two or more threads can finish at a time, wait until first request in list
            while (true)             
            {
                // Preserves completion order by polling every 250 ms until this request is at the
                // head of _transReq. For example, if A and B are queued in that order and B
                // finishes first, B's thread waits until A's thread dequeues A and raises A's
                // event.
                lock (_transReq)
                {
                    if (_transReq.Peek() == pce.Request)
                        break;
                }
                Thread.Sleep(250);
            }

            lock (_transReq)
            {
                // Only the thread whose request matched the head reaches this point, so it removes
                // its own entry.
                _transReq.Dequeue();
            }

			// For an approved purchase the post is still running on its own thread, so this event
			// reports the authorization, not the post.
			OnPurchaseComplete(pce);
		}

		void AccountPostCompleted(object sender, LegacyWeb.AccountPostCompletedEventArgs e)
		{
			//user state was our pce all along
			PurchaseCompleteEventArgs pce = e.UserState as PurchaseCompleteEventArgs;
			// Error: store the transaction offline and rethrow. Approved: delete it from the
			// store. Any other reply, or no result, is marked approved offline and kept for
			// replay.
			if (pce == null)
				throw new ArgumentException("AccountPostCompleted, but user state was not valid!");

			if (e.Error != null)
			{
				//top level error - usualy not a comms problem
				_tstore.writeOffline(pce, false);
				Log("AccountPostCompleted: failed!");
				Log(e.Error);
				Log(pce);
				// The rethrow reaches the caller of WebExecutePurchaseSync (PostTransaction or
				// postOffline); on PostThreadProc's thread it is swallowed.
				throw e.Error;
			}
			else if (e.Result != null && e.Result.ResponseDetails.Approved == true)
			{
				_tstore.deleteOffline(pce);
				Log("AccountPostCompleted (success):");
				Log(e.Result);
			}
			else
			{
				pce.Approved = true; //offline :(
				pce.Offline = true;
				pce.Complete = true;
				_tstore.writeOffline(pce, false);
				Log("AccountPostCompleted (failed) saved as offline: ");
				if( e.Result != null )
					Log(e.Result);
			}

		}

		void AccountVoidCompleted(object sender, LegacyWeb.AccountVoidCompletedEventArgs e)
		{
			//user state was our pce all along
			VoidCompleteEventArgs pce = e.UserState as VoidCompleteEventArgs;
			// Same outcomes as AccountPostCompleted, except that an error is only stored and
			// logged, not rethrown.
			if (pce == null)
				throw new ArgumentException("AccountVoidCompleted, but user state was not valid!");

			if (e.Error != null)
			{
				//top level error - usualy not a comms problem
				_tstore.writeOffline(pce, false);
				Log("AccountVoidCompleted: failed!");
				Log(e.Error);
				Log(pce);
			}
            else if (e.Result.ResponseDetails.Approved == true)
			{
				_tstore.deleteOffline(pce);
				Log("AccountVoidCompleted (success):");
				Log(e.Result);
			}
			else
			{
				pce.Approved = true; //offline :(
				pce.Offline = true;
				pce.Complete = true;
				_tstore.writeOffline(pce, false);
				Log("AccountVoidCompleted (failed) saved as offline: ");
				Log(e.Result);
			}

		}

		/// <summary>
		/// Worker thread body for an asynchronous void: calls AccountVoid with the post-shaped
		/// request and passes the outcome to AccountVoidCompleted on this thread.
		/// </summary>
		void VoidThreadProc(object a)
		{
			Object[] args = (Object[])a;
			LegacyWeb.AccountPostRequest apr
				= args[1] as LegacyWeb.AccountPostRequest;
		
			LegacyWeb.AccountVoidCompletedEventArgs avea;
			try
			{
				object o = ((LegacyWeb.PellaRen)args[0]).AccountVoid(apr);
				avea = new LegacyWeb.AccountVoidCompletedEventArgs( new object[] { o }, null, false, args[2]);
			}
			catch (System.Net.WebException wex)
			{
				//send a timeout message
				switch (wex.Status)
				{
					case System.Net.WebExceptionStatus.Timeout:
						avea = new LegacyWeb.AccountVoidCompletedEventArgs( null, wex, true, args[2]);
						break;

					default:
						//other errors are fatal !
						avea = new LegacyWeb.AccountVoidCompletedEventArgs( null, wex, false, args[2]);
						break;
				}
			}
			catch (Exception ex)
			{
				//other errors are fatal !
				avea = new LegacyWeb.AccountVoidCompletedEventArgs(null, ex, false, args[2]);
			}
			AccountVoidCompleted(this, avea);
		}

		
		#endregion

		#region Offline

		/// <summary>
		/// Replays one stored transaction and returns false only when it has to be retried later.
		/// With no session id (0 or less), it first authorizes synchronously. When that reached the
		/// server (Timedout still false), the record is stored again so the new session id is kept.
		/// An existing session id skips authorization and counts as approved. An approved
		/// transaction is then posted synchronously, and a post error surfaces as the exception
		/// rethrown by AccountPostCompleted.
		/// </summary>
		private bool postOffline(PurchaseCompleteEventArgs pce)
		{
			pce.Offline = true;
			pce.Request.Offline = true;
            if (pce.Request.SessionId <= 0) //no sessionid... 
			{
				try
				{
					WebAuthorizePurchaseSync(pce);
                    if (!pce.Timedout)
					    _tstore.writeOffline(pce, true); //since we are still in dequeue loop, its ok to keep this offline until we get sessionid

				}
				catch (Exception ex) //comm error - not a system error
				{
					_tstore.writeOffline(pce, false);
					Log("postOffline.AuthroizePurchase: Failed");
					Log(ex);
					return false;
				}
			}
			else
			{
                Log("using existing sessionid = {0}", pce.Request.SessionId);
				pce.Approved = true;
			}

			//was the auth approved ?
			if (pce.Approved)
			{
				try
				{
					WebExecutePurchaseSync(pce);
				}
				catch (Exception ex) //comm error - not a system error
				{
					_tstore.writeOffline(pce, false);
					Log("postOffline.ExecutePurchase: Failed");
					Log(ex);
					return false;
				}
			}
			else
			{
				// A declined replay still returns true, so the dequeue loop moves on to the next
				// record.
				Log("Offline post was declined! sessionid {0}, rfid {1}, amount {2:$0.00}",
					pce.Request.SessionId,
					pce.Request.Rfid,
					pce.Request.Amount);
			}

			Log("postOffline.ExecutePurchase: Complete for offline session: {0}",
				pce.Request.SessionId);

			return true;
		}

		/// <summary>
		/// Reads records until readOffline returns null or one replay fails; a failure ends this
		/// pass, and the next pass starts after the following wait.
		/// </summary>
		void trytoPost()
		{
			PurchaseCompleteEventArgs pce;
			while (null != 
				(pce = _tstore.readOffline()))
			{
				Log("Begining offline post for rfid: {0}",
					pce.Request.Rfid);
				//will write to the store...
				bool ok;
				try
				{
					pce.Offline = true;
					ok = postOffline(pce);
				}
				catch (Exception ex)
				{
					ok = false;
					Log("trytoPost.postOffline Exception:");
					Log(ex);
				}

				if( !ok ) {
					Log("OfflinePost failed, halting dequeue!");
					break;
				}
			}
		}

		/// <summary>
		/// Waits up to 15 seconds or until woken, resets the event after a signal, then runs a
		/// replay pass. Close clears _bkThread before setting the event, so a signaled thread runs
		/// one last pass and then leaves the loop because the thread reference is null.
		/// </summary>
		void dequeueThread()
		{
			//pause
			TimeSpan sleepDuration = TimeSpan.FromSeconds(15);

			_running = true;
			while (null != _bkThread)
			{
				if (_wakeup.WaitOne(sleepDuration, false))		//true is the signaled event.. timeout from WaitOne is false
					_wakeup.Reset();

				try
				{
					trytoPost();
				}
				catch (Exception ex)
				{
					Log("dequeueThread.trytoPost Exception:");
					Log(ex);
				}
			}
			_running = false;
		}

		/// <summary>
		/// Polls every 100 ms until dequeueThread clears _running, so it returns only after any
		/// replay pass in progress has finished.
		/// </summary>
		void Close()
		{
            if (_running)
            {
                Log("Shutting down");
                _bkThread = null;
                _wakeup.Set(); //time to die ...
                while (_running)
                {
                    Thread.Sleep(100);
                }
            }
			Log("Shutdown");
		}
		#endregion Offline

		#endregion



		private PurchaseManager()
		{
			{//avoid IIS / IE for delays in opening DSL Connections for web services
				// These limits apply to the whole process's thread pool, not only to this class.
				ThreadPool.SetMaxThreads(100, 100);
				ThreadPool.SetMinThreads(30, 30);
			}


			Log("Starting up");
			// Every web method checks this flag; the other branch of each only throws.
			_useLegacy = true;

            _transReq = new Queue<IPurchaseRequest>();

			_tstore = new TransactionStore();

			// The event must exist before the thread starts, because dequeueThread waits on it
			// straight away.
			_wakeup = new ManualResetEvent(false);
			_bkThread = new Thread(new ThreadStart(dequeueThread));
			_bkThread.Name = "ZENLEVIO.Client.Purchase.PurchaseManager.DequeueThread";
			_bkThread.IsBackground = true;
			_bkThread.Start();
		}

		public void Dispose()
		{
			Close();
		}


		#region Account Inquiry
		/// <summary>
		/// Read-only account lookup with the request's session and transaction ids; nothing is
		/// stored or queued. The lookup exception is logged and swallowed, and an empty result
		/// becomes an approved offline answer with a zero balance and no message.
		/// </summary>
		public IPurchaseResult Inquire(IPurchaseRequest req)
		{
            if (_useLegacy)
            {
                LegacyWeb.PellaRen api = new LegacyWeb.PellaRen();

                LegacyWeb.AccountLookupRequest lookupRequest = new LegacyWeb.AccountLookupRequest();
                api.Timeout = Convert.ToInt32(TimeSpan.Parse(req.Timeout).TotalMilliseconds);
                api.Url = GetPellarenUrl();
                Log("using url: {0}", api.Url);

                lookupRequest.RequestDetails = new LegacyWeb.AccountLookupRequestRequestDetails();
                lookupRequest.RequestDetails.SessionData = new LegacyWeb.SessionData();
                
                CopyAuthInfo(lookupRequest.RequestDetails, req);

                lookupRequest.RequestDetails.RequestAmountSpecified = true;
                lookupRequest.RequestDetails.RequestAmount = req.Amount;
                lookupRequest.RequestDetails.OfflineModeSpecified = true;
                lookupRequest.RequestDetails.OfflineMode = false;
                lookupRequest.RequestDetails.SessionData.ID = req.SessionId;
                lookupRequest.RequestDetails.SessionData.IDSpecified = true;
                lookupRequest.RequestDetails.SessionData.TransactionID = req.TransactionId;
                lookupRequest.RequestDetails.SessionData.TransactionIDSpecified = true;

                LegacyWeb.AccountLookupResponse result = null;
                try
                {
                    result = api.AccountLookup(lookupRequest);
                }
                catch (Exception ex)
                {
                    Log("Account Lookup Exception: {0}", ex);
                }

                PurchaseCompleteEventArgs pcea = new PurchaseCompleteEventArgs();
                if (result != null)
                {
                    pcea.QualifiesForDiscount = result.ApplyDiscount;
                    pcea.DiscountPercentage = result.DiscountPercentage;
                    pcea.Approved = result.Approved;
                    // The reported balance is the server's balance before the transaction, not
                    // AccountBalance.
                    pcea.AccountBalance = result.PreTransactionBalance;
                    pcea.Message = result.ResponseDetails.DisplayMessage;
                    pcea.MemberName = result.DisplayName;
                    pcea.Offline = false;
                    pcea.Complete = true;
                    pcea.SessionId = result.ResponseDetails.SessionData.ID;
                    pcea.Request = req;

                    // Offline follows the server's ErrorOccurred flag only when that flag is
                    // marked as present; otherwise it stays false.
                    if (result.ErrorOccurredSpecified)
                        pcea.Offline = result.ErrorOccurred;
                    return pcea;
                }
                else //offline behavior
                {
                    pcea.Approved = true;
                    pcea.AccountBalance = 0;
                    pcea.Message = null;
                    pcea.Offline = true;
                    pcea.Complete = true;
                    pcea.Request = req;
                    return pcea;
                }
            }
            else
            {
                throw new NotImplementedException();
            }
		}

		#endregion
	}
}
