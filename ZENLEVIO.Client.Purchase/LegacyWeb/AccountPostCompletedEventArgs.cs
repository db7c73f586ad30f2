using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;

namespace ZENLEVIO.Client.Purchase.LegacyWeb
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class AccountPostCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal AccountPostCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public AccountPostResponse Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return ((AccountPostResponse)(this.results[0]));
            }
        }
    }
}
