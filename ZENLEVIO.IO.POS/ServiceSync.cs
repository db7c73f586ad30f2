using System.Threading;
using ZENLEVIO.Interfaces;

namespace ZENLEVIO.IO.POS
{
    /// <summary>
    /// Rides on a request's RequestContext: POSManager.SubmitTransaction waits on complete, and
    /// TransactionComplete hands the result back through it.
    /// </summary>
    public class ServiceSync
    {
        public ManualResetEvent complete = new ManualResetEvent(false);
        public IPurchaseResult result;
    }
}
