/*
 * Connects point-of-sale requests to a PurchaseManager and records activity in a Windows event
 * log, with a rolling text file as fallback. Start must run before any request is submitted: it
 * opens the event log, gets the manager and subscribes to its completion event, while Stop undoes
 * both and Dispose simply calls Stop. Requests reach the manager either synchronously (inquire,
 * authorize, post), fire-and-forget, or through SubmitTransaction, which attaches a ServiceSync as
 * the request context and blocks until the completion handler stores the result and signals it.
 * Subclasses override the virtual members to change the source name, logging and handling.
 */
using System;
using System.Diagnostics;
using ZENLEVIO.Client.Purchase;
using ZENLEVIO.Interfaces;
using System.IO;

namespace ZENLEVIO.IO.POS
{
    public class POSManager : IDisposable
    {
        /// <summary>
        /// Used as the event source name in Start and in the start and stop messages.
        /// </summary>
        protected virtual string Name { get { return "POSMan"; } }

        /// <summary>
        /// Assigned only in Start; before that, Log's WriteEntry call throws and is caught, so
        /// messages go to disk instead.
        /// </summary>
        protected EventLog _log;

        /// <summary>
        /// Holds the previous contents of _logFile after a roll, so at most two disk logs exist.
        /// </summary>
        private string _logFile2 = @"C:\PellaRen\poslog2.txt";
        private string _logFile = @"C:\PellaRen\poslog.txt";


        private bool _running;
        public bool Running
        {
            get { return _running; }
        }

        protected PurchaseManager _pm;

        public POSManager()
        {
        }

        public virtual void Start()
        {
            string logName = "pellaren";

            // Uses the first existing log whose name starts with "pellaren" in any case, and only
            // falls back to the plain name when none is found.
            foreach (EventLog l in EventLog.GetEventLogs())
            {
                if (l.Log.StartsWith("pellaren", StringComparison.InvariantCultureIgnoreCase))
                {
                    logName = l.Log;
                    break;
                }
            }

            // "." is the local machine; entries are written under the source given by Name.
            _log = new EventLog(logName, ".", Name);
            Log(string.Format("{0} starting", Name), EventLogEntryType.Information);

            _pm = PurchaseManager.GetManager();
            _pm.TransactionComplete += new TransactionCompleteEventHandler(_pm_TransactionComplete);

            _running = true;
        }


        public virtual void Stop()
        {
            // Logged before the event log is closed so the message can still reach it.
            Log(string.Format("{0} stopping", Name), EventLogEntryType.Information);
            if (_pm != null)
            {
                _pm.TransactionComplete -= _pm_TransactionComplete;
                _pm = null;
            }
            // _log is set only by Start, so there is none to close before Start.
            if (_log != null)
                _log.Close();

            _running = false;
        }



        /// <summary>
        /// Event log failures are swallowed and the text is appended to disk as "Type: message"
        /// plus a newline; disk failures are swallowed too, so this never throws to callers.
        /// </summary>
        public void Log(string msg, EventLogEntryType type)
        {
            try
            {
                _log.WriteEntry(msg, type);
            }
            catch
            {
                // dont care..
                try
                {
                    logToDisk(string.Format("{0}: {1}{2}", type, msg, Environment.NewLine));
                }
                catch { }
            }
        }

        public void Log(string msg)
        {
            Log(msg, EventLogEntryType.Information);
        }


        protected virtual void Log(string message, bool logToDisk)
        {
            Log(message, EventLogEntryType.Information, logToDisk);
        }

        /// <summary>
        /// With logToDisk true the event log is skipped entirely rather than tried first.
        /// </summary>
        protected virtual void Log(string message, EventLogEntryType type, bool logToDisk)
        {
            if (logToDisk)
                this.logToDisk(string.Format("{0}: {1}{2}", type, message, Environment.NewLine));
            else
                Log(message, type);
        }


        protected virtual IPurchaseResult SubmitInquire(PurchaseRequest req)
        {
            // The literal "Inquire" fills {3}, giving e.g. "Got Inquire for <amount as currency>
            // from node 4, rfid ..."; {0:C} formats in the current culture.
            Log(string.Format("Got {3} for {0:C} from node {1}, rfid {2}", req.Amount, req.NodeId, req.Rfid, "Inquire"));
            return _pm.Inquire(req);
        }

        protected virtual IPurchaseResult AuthorizeTransaction(IPurchaseRequest req)
        {

            Log(string.Format("Got Authorize for {0:C} from node {1}, rfid {2}, check {3}", req.Amount, req.NodeId, req.Rfid, req.TransactionId));
            // A blocking call on the manager; every result field is then logged on its own line.
            IPurchaseResult result = _pm.AuthorizeTransaction(req);
            Log(string.Format("Authorize Response: Balance: {0}\nApproved: {1}\nComplete:{2}\nDiscountPercentage: {3}\nMemberName: {4}\nMessage: {5}\nOffline: {6}\nQualifiesForDiscount:{7}\nSessionId:{8}\nTimedOut:{9}", 
                result.AccountBalance,
                result.Approved,
                result.Complete,
                result.DiscountPercentage,
                result.MemberName,
                result.Message,
                result.Offline,
                result.QualifiesForDiscount,
                result.SessionId,
                result.Timedout));
            return result;
        }

        protected virtual IPurchaseResult SubmitTransaction(IPurchaseRequest req)
        {
            // Carries a wait handle and a result slot that TransactionComplete fills in.
            ServiceSync sync = new ServiceSync();
            
            Log(string.Format("Got {3} for {0:C} from node {1}, rfid {2}", req.Amount, req.NodeId, req.Rfid, req is VoidRequest ? "Void" : req is PurchaseRequest ? "Purchase" : "Unknown IPurchaseRequest"));

            // Must be set before BeginTransaction so the completion handler can find this sync
            // object on the request.
            req.RequestContext = sync;
            _pm.BeginTransaction(req);

            // Waits without a timeout until TransactionComplete sets the handle for this request.
            sync.complete.WaitOne();

            return sync.result;
        }

        protected virtual IPurchaseResult SubmitPreauthorizedTransaction(IPurchaseRequest req)
        {
            Log(string.Format("Got Submit for {0:C} from node {1}, rfid {2}, check {3}, session {4}", req.Amount, req.NodeId, req.Rfid, req.TransactionId, req.SessionId));
            IPurchaseResult result = _pm.PostTransaction(req);
            Log(string.Format("Submit response: Balance: {0}\nApproved: {1}\nComplete:{2}\nDiscountPercentage: {3}\nMemberName: {4}\nMessage: {5}\nOffline: {6}\nQualifiesForDiscount:{7}\nSessionId:{8}\nTimedOut:{9}",
                result.AccountBalance,
                result.Approved,
                result.Complete,
                result.DiscountPercentage,
                result.MemberName,
                result.Message,
                result.Offline,
                result.QualifiesForDiscount,
                result.SessionId,
                result.Timedout));
            return result;
        }

        /// <summary>
        /// No ServiceSync is attached here, so completion is only logged unless the caller set
        /// RequestContext itself.
        /// </summary>
        protected virtual void SubmitTransactionAsync(IPurchaseRequest req)
        {
            Log(string.Format("Got {3} for {0:C} from node {1}, rfid {2}", req.Amount, req.NodeId, req.Rfid, req is VoidRequest ? "Void" : req is PurchaseRequest ? "Purchase" : "Unknown IPurchaseRequest"));

            _pm.BeginTransaction(req);
        }

        /// <summary>
        /// Offline or timed-out results are logged as Warning, others as Information; then any
        /// SubmitTransaction caller waiting on this request is released.
        /// </summary>
        protected virtual void TransactionComplete(IPurchaseResult res)
        {
            Log(string.Format("{5} complete: {0} [{4} {6}] -> {1:C} from node {2}, rfid {3}", res.Approved ? "Approved" : "Declined", 
                res.Request.Amount, 
                res.Request.NodeId, 
                res.Request.Rfid, 
                res.Offline ? "Offline" : "Online", 
                res is VoidCompleteEventArgs ? "Void" : res is PurchaseCompleteEventArgs ? "Purchase" : "Unknown IPurchaseResult",
                res.Timedout ? "TIMEOUT " : ""),
                (res.Offline || res.Timedout) ? EventLogEntryType.Warning : EventLogEntryType.Information);

            // there may be an existing ServiceSync attached to this request
            if (res.Request.RequestContext is ServiceSync)
            {
                ((ServiceSync)res.Request.RequestContext).result = res;
                ((ServiceSync)res.Request.RequestContext).complete.Set();
            }
        }

        protected virtual void TransactionPostComplete()
        {
        }

        private void logToDisk(string s)
        {
            // The directory is created on demand before each append.
            if (!Directory.Exists(Path.GetDirectoryName(_logFile)))
                Directory.CreateDirectory(Path.GetDirectoryName(_logFile));

            File.AppendAllText(_logFile, s);

            FileInfo info = new FileInfo(_logFile);
            // Checked after appending, so a file can pass 32000 bytes by one message: 31990 bytes
            // plus a 50-byte line gives 32040, and the file is moved to _logFile2.
            if (info.Length > 32000)
            {
                if (File.Exists(_logFile2))
                    File.Delete(_logFile2);
                File.Move(_logFile, _logFile2);
            }
        }

        /// <summary>
        /// Forwards the manager's event to the virtual TransactionComplete so subclasses can
        /// override the handling.
        /// </summary>
        void _pm_TransactionComplete(object sender, PurchaseCompleteEventArgs e)
        {
            TransactionComplete(e);
        }

        void _pm_TransactionPostComplete(object sender, EventArgs e)
        {
            TransactionPostComplete();
        }

        public void Dispose()
        {
            // Stop writes its "stopping" message even when Start never ran, which then goes to
            // disk.
            Stop();
        }
    }
}
