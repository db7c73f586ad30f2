/*
 * Handles requests from point-of-sale streams. processThreadMessage turns each raw ISL message
 * into a typed request chosen by message format and subtype. Account charges, inquiries and
 * preauthorizations become a PurchaseRequest that goes to the inherited Submit/Authorize calls.
 * Card authorizations and batch transfers go to a SOAP payment gateway; batch open and close are
 * answered at once. Every non-inquiry message and its reply are registered in the shared cache so
 * that a retransmitted request can be answered from it. Start and Stop set the shutdown flags and
 * shutdownSignal that subclass loops read.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Configuration;
using System.Text.RegularExpressions;
using Freeway.Clients;
using Freeway.Clients.SoapWebReference;
using ZENLEVIO.Client.Purchase;
using ZENLEVIO.Client.Fund;
using ZENLEVIO.Interfaces;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	/// <summary>
	/// Base class for the concrete servers. Its protected members (the message entry point, the
	/// request wrapper, the shutdown flags and signal) are meant for subclasses, which supply the
	/// transport.
	/// </summary>
	public abstract class PosServerBase : POSManager, IDisposable
	{
		protected PosServerConfig _config;
		public PosServerConfig Config { get { return _config; } }
		protected bool ShutdownRequested { get { return _shutdown; } }
		/// <summary>
		/// Set true by Start; nothing in this class clears it.
		/// </summary>
		protected bool _running = false;
		/// <summary>
		/// Set true by Stop and cleared by Start; subclasses read it through ShutdownRequested.
		/// </summary>
		private bool _shutdown = false;
		/// <summary>
		/// Manual-reset, so once Stop sets it every waiter is released and stays released until the
		/// next Start resets it.
		/// </summary>
		protected ManualResetEvent shutdownSignal = new ManualResetEvent(false);
		/// <summary>
		/// Shared by every message this instance handles; _processThreadMessage uses it to pair
		/// each non-inquiry request with its reply for retransmits.
		/// </summary>
		protected ISLMessageCache cache = new ISLMessageCache();

		// the following can be temporarily overridden by the config files
		private bool _shuntMode;
		private bool _sendAcks;
		private RfidMode _rfidMode;
		private string _rfidPrefix;
		private bool _autoSplit;

		/// <summary>
		/// Static, so the fallback transaction ids in PreparePurchaseRequest are unique across all
		/// server instances in the process; the first one handed out is 1.
		/// </summary>
		static int _transactionId;

		private FundManager _fund = new FundManager();

		/// <summary>
		/// Built on first use by GetFreewayConfiguration and then reused for every gateway call.
		/// </summary>
		private FreewayConfiguration _fwconfig;

		/// <summary>
		/// Copies the configured defaults into fields. ShuntMode and SendAcks can then be changed
		/// at runtime without touching the config object, while RfidMode, RfidPrefix and AutoSplit
		/// stay fixed after construction.
		/// </summary>
		public PosServerBase(PosServerConfig config)
		{
			_config = config;

			// use the config file as the real default
			_shuntMode = config.ShuntMode;
			_sendAcks = config.SendAcks;
			_rfidMode = config.RfidMode;
			_rfidPrefix = config.RfidPrefix;
			_autoSplit = config.AutoSplit;
		}

		public bool ShuntMode
		{
			get { return _shuntMode; }
			set { _shuntMode = value; }
		}

		public bool SendAcks
		{
			get { return _sendAcks; }
			set { _sendAcks = value; }
		}

		public RfidMode RfidMode
		{
			get { return _rfidMode; }
		}

		public string RfidPrefix
		{
			get { return _rfidPrefix; }
		}

		public bool AutoSplit
		{
			get { return _autoSplit; }
		}

		/// <summary>
		/// Builds a FundRequest and then throws InvalidOperationException. In doTransaction that
		/// exception reaches the catch in _processThreadMessage, which logs it and returns null, so
		/// no reply is sent.
		/// </summary>
		private IMicrosChargeResponse creditFund(IMicrosChargeRequest m, string dest)
		{
			FundRequest r = new FundRequest();
			r.Amount = m.Amount;

			throw new InvalidOperationException("Funding with mid+tid is not yet supported!");
		}

		/// <summary>
		/// Same behaviour as creditFund: the exception ends the message with no reply.
		/// </summary>
		private IMicrosChargeResponse cashFund(IMicrosChargeRequest m, string dest)
		{
			FundRequest r = new FundRequest();
			r.Amount = m.Amount;

			throw new InvalidOperationException("Funding with mid+tid is not yet supported!");
		}

		/// <summary>
		/// Answers a balance inquiry. If GetFinalRfid yields null, a BadReadResult (declined, zero
		/// balance, "BAD READ") is used and SubmitInquire is never called.
		/// </summary>
		private IMicrosChargeResponse inquire(IMicrosChargeRequest m, string dest)
		{
			PurchaseRequest r = PreparePurchaseRequest(m);
			IPurchaseResult rs;

			// SUPAUT.3103 BAD READ Check
			if (r.Rfid == null)
				rs = new BadReadResult(r);
			else
				rs = SubmitInquire(r);

			IMicrosChargeResponse resp = m.CreateResponse();
			resp.Approved = rs.Approved;
			resp.AccountBalance = rs.AccountBalance;
			// A null result message is replaced by a fixed text so the response always carries
			// one.
			resp.Message = rs.Message ?? "Call Pellaren";
			resp.IsOffline = rs.Offline;

			return resp;
		}

		/// <summary>
		/// Maps the account number from the POS to the id sent upstream. For example, AddPrefix
		/// with prefix "AB" turns "123" into "AB123". Any mode not listed falls through to Normal
		/// and returns the value unchanged.
		/// </summary>
		protected string GetFinalRfid(string passedvalue)
		{
			switch (this.RfidMode)
			{
				case RfidMode.Normal:
				default:
					return passedvalue;
				case RfidMode.AddPrefix:
					return RfidPrefix + passedvalue;
				case RfidMode.Positouch:
					return RfidDecoder.DecodePositouchRfid(passedvalue);
				case RfidMode.Aloha:
					return RfidDecoder.DecodeAlohaRfid(passedvalue);
			}
		}

		/// <summary>
		/// Looks up the merchant id per store, then falls back to a global value. For store center
		/// number 12 it reads "MerchantId.12" first and then "MerchantId"; if neither exists it
		/// throws, and the whole request fails.
		/// </summary>
		private string ResolveMerchantId(IMicrosChargeRequest m)
		{
			string mid = null;

			PurchaseManager.Log(TraceEventType.Verbose,
				"ResolveMerchantId(): Store Center Number = {0}",
				(object)m.StoreCenterNumber ?? "null");

			if (m.StoreCenterNumber != null)
			{
				string key = "MerchantId." + m.StoreCenterNumber;
				mid = ConfigurationManager.AppSettings[key];
			}

			if (mid == null)
				mid = ConfigurationManager.AppSettings["MerchantId"];

			if (mid == null)
			{
				PurchaseManager.Log(TraceEventType.Critical,
					"MerchantId configuration setting not found!");
				throw new InvalidOperationException();
			}

			return mid;
		}

		/// <summary>
		/// Same lookup order as ResolveMerchantId, but with "StoreKey." keys. A missing value
		/// throws InvalidOperationException.
		/// </summary>
		private string ResolveStoreKey(IMicrosChargeRequest m)
		{
			string storeKey = null;

			PurchaseManager.Log(TraceEventType.Verbose,
				"ResolveStoreKey(): Store Center Number = {0}",
				(object)m.StoreCenterNumber ?? "null");

			if (m.StoreCenterNumber != null)
			{
				string key = "StoreKey." + m.StoreCenterNumber;
				storeKey = ConfigurationManager.AppSettings[key];
			}

			if (storeKey == null)
				storeKey = ConfigurationManager.AppSettings["StoreKey"];

			if (storeKey == null)
			{
				PurchaseManager.Log(TraceEventType.Critical,
					"StoreKey configuration setting not found!");
				throw new InvalidOperationException();
			}

			return storeKey;
		}

		/// <summary>
		/// Builds the upstream request shared by charge, inquire and preauth. A negative amount
		/// produces a VoidRequest that keeps the negative amount. Both resolvers can throw, which
		/// ends the whole message.
		/// </summary>
		private PurchaseRequest PreparePurchaseRequest(IMicrosChargeRequest m)
		{
			string rfid = GetFinalRfid(m.AccountNumber);
			PurchaseRequest r;

			if (m.Amount < 0)
				r = new VoidRequest();
			else
				r = new PurchaseRequest();

			r.Amount = m.Amount;
			r.MerchantId = ResolveMerchantId(m);
			r.StoreKey = ResolveStoreKey(m);
			r.TerminalNumber = m.TerminalNumber;
			r.Offline = false;
			r.Rfid = rfid;
			// Uses the POS transaction number if present, else the check number, else the next
			// value of the shared static counter.
			r.TransactionId = m.TransactionNumber ?? m.CheckNumber ?? Interlocked.Increment(ref _transactionId);
			// A missing session id becomes 0, which charge treats as "not preauthorized".
			r.SessionId = m.SessionId ?? 0;

			return r;
		}

		/// <summary>
		/// Posts a charge. A request with SessionId &gt; 0 completes an earlier preauthorization;
		/// any other request is a normal transaction. An insufficient-balance decline may be
		/// retried for the available balance when AutoSplit is on.
		/// </summary>
		private IMicrosChargeResponse charge(IMicrosChargeRequest m, string dest)
		{
			PurchaseRequest r = PreparePurchaseRequest(m);
			bool isPreauthorized = (r.SessionId > 0);
			bool splitTransaction = false;

			PurchaseManager.Log("isPreauthorized: {0}.  Submitting Transaction", isPreauthorized);
			IPurchaseResult rs;
			IMicrosChargeResponse resp = m.CreateResponse();

			if (r.Rfid == null)
			{
				// SUPAUT.3103 BAD READ Check
				rs = new BadReadResult(r);
			}
			else if (isPreauthorized)
			{
				rs = SubmitPreauthorizedTransaction(r);
			}
			else
			{
				rs = SubmitTransaction(r);
			}

			PurchaseManager.Log("Returned from submit: Approved={0} AccountBalance={1:C} PreTransactionBalance={2:C} Timedout={3} Complete={4} MemberName='{5}' Message='{6}' Offline={7} QualifiesForDiscount={8} DiscountPercentage={9} SessionId={10}",
				rs.Approved, rs.AccountBalance, rs.PreTransactionBalance, rs.Timedout, rs.Complete,
				rs.MemberName, rs.Message, rs.Offline, rs.QualifiesForDiscount, rs.DiscountPercentage, rs.SessionId);

			// A preauthorized completion is answered only as an acknowledgement. Approval, balance
			// and message are not copied, whatever the result was.
			if (isPreauthorized)
			{
				resp.IsAcknowledgement = true;
				return resp;
			}

			// Example with AutoSplit on: a 20.00 charge against a 12.50 balance is declined for
			// insufficient balance and resubmitted for 12.50. With AutoSplit off, or with no
			// positive balance, the decline message is replaced by the balance formatted as
			// currency.
			if (!rs.Approved && rs.Message.ToUpper().Contains("INSUFFICIENT BALANCE"))
			{
				if (AutoSplit && rs.AccountBalance > 0)
				{
					r.Amount = rs.AccountBalance;
					splitTransaction = true;

					rs = SubmitTransaction(r);
				}
				else
				{
					rs.Message = string.Format("ACCT BAL {0:C}", rs.AccountBalance);
				}
			}

			resp.Approved = rs.Approved;
			// ApprovedAmount is the amount actually charged, so after a split it is the reduced
			// amount.
			if (resp.Approved)
				resp.ApprovedAmount = r.Amount;

			// After an approved split, the reported balance is the charged amount, which equals
			// the balance the first attempt returned. Every other case reports the gateway's
			// balance.
			if (splitTransaction && rs.Approved)
			{
				resp.PartialApproval = true;
				resp.AccountBalance = r.Amount;
			}
			else
			{
				resp.PartialApproval = false;
				resp.AccountBalance = rs.AccountBalance;
			}

			resp.Message = rs.Message;
			resp.QualifiesForDiscount = rs.QualifiesForDiscount;
			resp.IsOffline = rs.Offline;
			return resp;
		}

		/// <summary>
		/// Splits a merchant id of the form "store+terminal", so "123+45" sets storeId "123" and
		/// terminalId "45". Null, or any value without exactly one '+', leaves the request
		/// untouched.
		/// </summary>
		private static void ParseCredentials(string merchantId, RequestMessage request)
		{
			if (merchantId == null)
				return;

			string[] parts = merchantId.Split('+');
			if (parts.Length != 2)
				return;

			request.storeId = parts[0];
			request.terminalId = parts[1];
		}

		/// <summary>
		/// Reports success straight away; nothing is sent to the gateway for a batch open.
		/// </summary>
		private ISLMessage doBatchOpen(CAPMSBatchOpenRequest m, string dest)
		{
			// blow right through
			CAPMSBatchOpenResponse r = new CAPMSBatchOpenResponse(m);
			r.Result = BatchOpenResult.Success;
			return r.BuildRawMessage(Config);
		}

		/// <summary>
		/// Reports success straight away; nothing is sent to the gateway for a batch close.
		/// </summary>
		private ISLMessage doBatchClose(CAPMSBatchCloseRequest m, string dest)
		{
			// blow right through
			CAPMSBatchCloseResponse r = new CAPMSBatchCloseResponse(m);
			r.Result = BatchCloseResult.Success;
			return r.BuildRawMessage(Config);
		}

		/// <summary>
		/// Parses MMDD and HHMM into a local DateTime and takes the year from the clock. Fields of
		/// the wrong length, values out of range, or a day past the month's end (such as 0230)
		/// return false. Non-digit text makes Convert throw, which is caught, logged and returned
		/// as false.
		/// </summary>
		private static bool ParseTransTime(string date, string time, out DateTime dt)
		{
			dt = DateTime.MinValue;
			try
			{
				if (date == null || date.Length != 4 || time == null || time.Length != 4)
					return false;

				DateTime now = DateTime.Now;
				int mm = Convert.ToInt32(date.Substring(0, 2));
				int dd = Convert.ToInt32(date.Substring(2, 2));
				int hh = Convert.ToInt32(time.Substring(0, 2));
				int nn = Convert.ToInt32(time.Substring(2, 2));

				int year = now.Year;

				if (mm < 1 || mm > 12 || dd < 1 || dd > 31 || hh < 0 || hh >= 24 || nn < 0 || nn >= 60)
					return false;

				// Handles a batch that crosses the year boundary. Month 12 read during January
				// belongs to last year; month 1 read during December belongs to next year.
				if (now.Month == 1 && mm == 12)
				{
					// this batch's month is December, and now is January
					// back up one year
					year--;
				}
				else if (now.Month == 12 && mm == 1)
				{
					// this batch's month is January and now is December
					// move ahead one year
					year++;
				}

				if (dd > DateTime.DaysInMonth(year, mm))
					return false;

				dt = new DateTime(year, mm, dd, hh, nn, 0);
				return true;
			}
			catch
			{
				PurchaseManager.Log("Warning: Exception parsing trans date/time '{0}'/'{1}'", date, time);
				return false;
			}
		}

		/// <summary>
		/// Drops one leading minus after trimming, so " -12.50 " becomes "12.50". Null or empty
		/// input is returned as is, and whitespace-only input returns "".
		/// </summary>
		private static string FixCreditAmountSign(string amt)
		{
			if (String.IsNullOrEmpty(amt))
				return amt;

			amt = amt.Trim();
			if (amt.Length == 0)
				return amt;

			if (amt[0] == '-')
				return amt.Substring(1);
			else
				return amt;
		}

		/// <summary>
		/// Creates the gateway settings once. It targets Production, overrides the server URL only
		/// when the "ccUrl" setting is defined, and sets Timeout to 30.
		/// </summary>
		private FreewayConfiguration GetFreewayConfiguration()
		{
			if (_fwconfig == null)
			{
				FreewayConfiguration config = new FreewayConfiguration();
				config.SendToEnvironment = FreewayEnvironment.Production;
				if (Config.IsSettingDefined("ccUrl"))
					config.ServerUrl = Config.GetStringSetting("ccUrl");

				config.Timeout = 30;
				_fwconfig = config;
			}

			return _fwconfig;
		}

		private ISLMessage doBatchTransfer(CAPMSBatchTransferRequest m, string dest)
		{
			// Two tries means one first attempt plus at most one retry.
			return doBatchTransfer(m, dest, 2);
		}

		/// <summary>
		/// triesLeft is decremented before each attempt. With 2 the first attempt leaves 1, so a
		/// FAILURE decision or an exception retries once; the second attempt leaves 0 and reports
		/// its result. Entry with 0 or less returns "System Error" without calling the gateway.
		/// </summary>
		private ISLMessage doBatchTransfer(CAPMSBatchTransferRequest m, string dest, int triesLeft)
		{
			CAPMSBatchTransferResponse r = new CAPMSBatchTransferResponse(m);

			if (triesLeft <= 0)
			{
				r.Result = BatchTransferResult.Failed;
				r.Message = "System Error";
				return r.BuildRawMessage(Config);
			}

			triesLeft--;

			try
			{
				FreewayConfiguration config = GetFreewayConfiguration();
				SoapClient client = new SoapClient();
				RequestMessage request = new RequestMessage();

				ParseCredentials(m.MerchantId, request);

				request.card = new Card();
				request.card.accountNumber = m.CardNumber;
				request.card.expirationMonth = m.ExpMonth;
				request.card.expirationYear = m.ExpYear;
				request.card.issueNumber = m.IssueNumber;
				request.card.startMonth = m.StartMonth;
				request.card.startYear = m.StartYear;

				request.pos = new Pos();
				request.pos.track2 = m.Track2;
				// The register number comes from the raw message's workstation number rather than
				// from a request field.
				request.pos.registerNumber = m.RawMessage.POSUWSNumber.ToString();

				request.purchaseTotals = new PurchaseTotals();
				request.purchaseTotals.tipAmount = m.TipAmount;
				request.purchaseTotals.grandTotalAmount = m.TotalAmount;

				request.clientApplication = Process.GetCurrentProcess().MainModule.ModuleName;
				request.clientApplicationVersion = Process.GetCurrentProcess().MainModule.FileVersionInfo.ProductVersion;

				// Well choke on non-alnums
				request.merchantReferenceCode = String.Format("{0:yyyyMMdd}{1}", DateTime.Now, m.CheckNumber.PadLeft(8, '0'));

				request.clerkId = m.EmployeeNumber;

				request.invoiceHeader = new InvoiceHeader();
				request.invoiceHeader.invoiceNumber = m.CheckNumber;
				DateTime dt;
				if (ParseTransTime(m.TransDate, m.TransTime, out dt))
				{
					// True invoice date
					request.invoiceHeader.invoiceDate = dt.ToString("s");
				}

				// A refund is sent as a credit with signs stripped from the amounts. Any other
				// type is sent as a forced authorization that uses the POS approval code and is
				// captured in the same request.
				if (m.TransactionType == BatchTransType.Refund)
				{
					request.ccCreditService = new CCCreditService();
					request.ccCreditService.run = "true";

					// fix the amount to remove the leading -
					// CredAdvantage can't stand the leading -
					request.purchaseTotals.tipAmount = FixCreditAmountSign(request.purchaseTotals.tipAmount);
					request.purchaseTotals.grandTotalAmount = FixCreditAmountSign(request.purchaseTotals.grandTotalAmount);
				}
				else
				{
					request.ccAuthService = new CCAuthService();
					request.ccAuthService.run = "true";
					request.ccAuthService.authType = "forced";
					request.ccAuthService.verbalAuthCode = m.Auth1ApprovalCode;

					request.ccCaptureService = new CCCaptureService();
					request.ccCaptureService.run = "true";
				}

				ReplyMessage reply = client.RunTransaction(config, request);

				// Only the decision "ACCEPT" counts as success; any other decision, including a
				// missing one, fails the transfer.
				r.Result = reply.decision == "ACCEPT" ? BatchTransferResult.Success : BatchTransferResult.Failed;

				if (m.TransactionType == BatchTransType.Refund)
				{
					if (reply.ccCreditReply != null)
					{
						r.Message = FormatCAResponseMessage(
							reply.ccCreditReply.processorResponseCode,
							reply.ccCreditReply.reasonCode,
							reply.ccCreditReply.processorResponseMessage);
					}
				}
				else
				{
					if (reply.ccCaptureReply != null)
					{
						r.Message = FormatCAResponseMessage(
							reply.ccCaptureReply.processorResponseCode,
							reply.ccCaptureReply.reasonCode,
							reply.ccCaptureReply.processorResponseMessage);
					}
				}

				// If there was no service-specific reply, the top-level reason code and decision
				// form an "F"-prefixed message.
				if (r.Message == null)
					r.Message = FormatCAResponseMessage(null, reply.reasonCode, reply.decision);

				// On a final failure the raw reply and a one-line ticket summary are logged. The
				// card number in that summary goes through SanitizeCardNumber with 'x'.
				if (r.Result != BatchTransferResult.Success)
				{
					if (reply.decision == "FAILURE" && triesLeft > 0)
					{
						PurchaseManager.Log(TraceEventType.Warning, "Batch submit failed with FAILURE response, trying again...");
						return doBatchTransfer(m, dest, triesLeft);
					}

					PurchaseManager.Log(TraceEventType.Error, "Raw response:");
					PurchaseManager.Log(TraceEventType.Error, reply);
					PurchaseManager.Log(TraceEventType.Error, "*******************");
					PurchaseManager.Log(TraceEventType.Error, "Batch submit failed!");
					PurchaseManager.Log(TraceEventType.Error, "\tResponse data:");
					PurchaseManager.Log(TraceEventType.Error, "\tMID [ {0} ] decision [ {1} ] reasonCode [ {2} ] requestId [ {3} ]",
						m.MerchantId, reply.decision, reply.reasonCode, reply.requestID);

					PurchaseManager.Log(TraceEventType.Error, "Ticket information:");
					// headings
					PurchaseManager.Log("\t{0,-5} {1,-6} {2,-6} {3,-8} {4,-19} {5,-26}",
						"EmpID", /* 5 */
						"RevCtr", /* 6 */
						"Check", /* 6 */
						"Total", /* 8 */
						"Account", /* 19 */
						"Name"); /* 26 */
					// dashes
					PurchaseManager.Log(TraceEventType.Error, "\t{0,-5} {1,-6} {2,-6} {3,-8} {4,-19} {5,-26}",
						new string('-', 5),
						new string('-', 6),
						new string('-', 6),
						new string('-', 8),
						new string('-', 19),
						new string('-', 26));
					// data
					PurchaseManager.Log(TraceEventType.Error, "\t{0,-5} {1,-6} {2,-6} {3,-8} {4,-19} {5,-26}",
						m.EmployeeNumber, m.RevenueCenter, m.CheckNumber, m.TotalAmount,
						CAPMSUtil.SanitizeCardNumber(m.GetAccountNumber(), 'x'), m.Track1Name);

					PurchaseManager.Log(TraceEventType.Error, "*******************");
				}
			}
			catch (Exception x)
			{
				PurchaseManager.Log(x);

				if (triesLeft > 0)
				{
					PurchaseManager.Log(TraceEventType.Warning, "Batch submit failed with exception, trying again...");
					return doBatchTransfer(m, dest, triesLeft);
				}

				PurchaseManager.Log(TraceEventType.Error, "*******************");
				PurchaseManager.Log(TraceEventType.Error, "Batch submit processing error!");
				PurchaseManager.Log(TraceEventType.Error, "An exception occurred while submitting a batch transaction. This normally indicates a problem with your Internet connection,");
				PurchaseManager.Log(TraceEventType.Error, "but it could indicate a temporary problem with the Internet itself.");
				PurchaseManager.Log(TraceEventType.Error, "Exception: {0} Message: [{1}]", x.GetType().Name, Regex.Replace(x.Message, @"[\r\n]", " "));

				Exception ix = x.InnerException;
				while (ix != null)
				{
					PurchaseManager.Log(TraceEventType.Error, "Inner Exception: {0} Message: [{1}]", ix.GetType().Name, Regex.Replace(ix.Message, @"[\r\n]", " "));
					ix = ix.InnerException;
				}

				PurchaseManager.Log(TraceEventType.Error, "*******************");
				r.Result = BatchTransferResult.Failed;
				r.Message = "System Error";
			}

			return r.BuildRawMessage(Config);
		}

		/// <summary>
		/// A processor code wins. "05" with "DECLINED" gives "P05 DECLINED"; with no processor
		/// code, fCode "201" and "REJECT" give "F201 REJECT".
		/// </summary>
		private static string FormatCAResponseMessage(string pCode, string fCode, string message)
		{
			if (!String.IsNullOrEmpty(pCode))
			{
				return string.Format("P{0} {1}", pCode, message);
			}
			else
			{
				return string.Format("F{0} {1}", fCode, message);
			}
		}

		/// <summary>
		/// Test-mode authorizer: the first four digits of the card number script the response and
		/// the gateway is not contacted. For example, 4613... gives Approved, a six-character code
		/// of digits and uppercase letters, and the message "ACCEPT".
		/// </summary>
		private ISLMessage fakeCreditAuth(CAPMSAuthRequest m, string dest)
		{
			CAPMSAuthResponse resp = new CAPMSAuthResponse(m);
			string cardnum;

			if (m.EntryMode == CardEntryMode.Manual || m.EntryMode == CardEntryMode.ManualExt)
			{
				cardnum = m.CardNumber;
			}
			else
			{
				// For swiped cards, reads the i-2 characters that follow the first character of
				// track 2, where i is the position of '='.
				int i = m.Track2.IndexOf('=');
				cardnum = m.Track2.Substring(1, i - 2);
			}

			// 1st digit: '4'-approve, '5'-declined, '6'-manual
			// 2nd digit: length of the approval code
			// 3rd digit: approval code characters ('0'-digits, '1'-upper case, other-lower case)
			// 4th digit: response message

			Random r = new Random();
			char c1 = cardnum[0];
			char c2 = cardnum[1];
			char c3 = cardnum[2];
			char c4 = cardnum[3];

			// A first digit other than 4, 5 or 6 leaves AuthStatus at the value the response was
			// created with.
			if (c1 == '4')
			{
				resp.AuthStatus = CardAuthStatus.Approved;
			}
			else if (c1 == '5')
			{
				resp.AuthStatus = CardAuthStatus.Declined;
			}
			else if (c1 == '6')
			{
				resp.AuthStatus = CardAuthStatus.ManualRequired;
			}

			// The approval-code length is the second digit's numeric value, so '0' gives an empty
			// code. A new Random is created on each call.
			int codeLength = c2 - '0';
			char[] codeChars = new char[codeLength];
			string alphabet;
			if (c3 == '0')
			{
				alphabet = "0123456789";
			}
			else if (c3 == '1')
			{
				alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			}
			else
			{
				alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToLowerInvariant();
			}
			for (int i = 0; i < codeLength; i++)
			{
				codeChars[i] = alphabet[r.Next(0, alphabet.Length)];
			}
			resp.ApprovalCode = new string(codeChars);

			// A fourth digit not listed leaves Message as created.
			switch (c4)
			{
				case '0':
					resp.Message = "";
					break;
				case '1':
					resp.Message = "APPROVED";
					break;
				case '2':
					resp.Message = "Approved";
					break;
				case '3':
					resp.Message = "ACCEPT";
					break;
				case '4':
					resp.Message = "DECLINED";
					break;
				case '5':
					resp.Message = "This is a rather excessively long response message to see what the system limits are";
					break;
			}

			return resp.BuildRawMessage(Config);
		}

		/// <summary>
		/// The "testMode" setting chooses the scripted authorizer; otherwise the real one runs with
		/// two tries.
		/// </summary>
		private ISLMessage doCreditAuth(CAPMSAuthRequest m, string dest)
		{
			if (Config.GetBoolSetting("testMode"))
			{
				return fakeCreditAuth(m, dest);
			}
			else
			{
				return doCreditAuth(m, dest, 2);
			}
		}

		/// <summary>
		/// Checks an exception against a list of rules separated by ';'. Each rule has the form
		/// typeRegex=messageRegex, and either side may be empty to match anything. Matching is
		/// unanchored, so "System.Net.WebException=timed out" matches that type whenever its
		/// message contains "timed out". A bare "=" matches every exception.
		/// </summary>
		private static bool ExceptionMatchesList(Exception ex, string list)
		{
			if (String.IsNullOrEmpty(list))
				return false;

			foreach (string rule in list.Split(';'))
			{
				if (rule.Length == 0)
					continue;

				string extype;
				string exmsg;
				int i = rule.IndexOf('=');
				if (i >= 0)
				{
					extype = rule.Substring(0, i);
					exmsg = rule.Substring(i + 1);
				}
				else
				{
					extype = rule;
					exmsg = string.Empty;
				}

				if (extype.Length > 0 && !Regex.IsMatch(ex.GetType().FullName, extype))
					continue;

				if (exmsg.Length > 0 && !Regex.IsMatch(ex.Message, exmsg))
					continue;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Reads the "manualAuthExceptions" setting; when no rule matches, the exception does not
		/// force manual authorization.
		/// </summary>
		private bool IsManualAuthException(Exception ex)
		{
			string rule = Config.GetStringSetting("manualAuthExceptions");
			return ExceptionMatchesList(ex, rule);
		}

		/// <summary>
		/// Reads the "dummyAuthExceptions" setting; it is checked only after the manual list has
		/// failed to match.
		/// </summary>
		private bool IsDummyAuthException(Exception ex)
		{
			string rule = Config.GetStringSetting("dummyAuthExceptions");
			return ExceptionMatchesList(ex, rule);
		}

		/// <summary>
		/// Real authorizer with the same retry budget as doBatchTransfer. A FAILURE decision
		/// retries before any status is set. A decline with reason code "201" becomes
		/// ManualRequired and carries the processor's message.
		/// </summary>
		private ISLMessage doCreditAuth(CAPMSAuthRequest m, string dest, int triesLeft)
		{
			CAPMSAuthResponse r = new CAPMSAuthResponse(m);

			if (triesLeft <= 0)
			{
				r.AuthStatus = CardAuthStatus.Declined;
				r.Message = "System Error";
				return r.BuildRawMessage(Config);
			}

			triesLeft--;

			try
			{
				FreewayConfiguration config = GetFreewayConfiguration();
				SoapClient client = new SoapClient();
				RequestMessage request = new RequestMessage();

				ParseCredentials(m.MerchantId, request);

				request.card = new Card();
				request.card.accountNumber = m.CardNumber;
				request.card.expirationMonth = m.ExpMonth;
				request.card.expirationYear = m.ExpYear;
				request.card.issueNumber = m.IssueNumber;
				request.card.startMonth = m.StartMonth;
				request.card.startYear = m.StartYear;

				request.pos = new Pos();
				request.pos.track2 = m.Track2;
				request.pos.registerNumber = m.RawMessage.POSUWSNumber.ToString();

				request.purchaseTotals = new PurchaseTotals();
				request.purchaseTotals.grandTotalAmount = m.Amount;

				request.clientApplication = Process.GetCurrentProcess().MainModule.ModuleName;
				request.clientApplicationVersion = Process.GetCurrentProcess().MainModule.FileVersionInfo.ProductVersion;

				request.clientLibrary = typeof(PosServerBase).Assembly.GetName().Name;
				request.clientLibraryVersion = typeof(PosServerBase).Assembly.GetName().Version.ToString();


				// Well choke on non-alnums
				request.merchantReferenceCode = String.Format("{0:yyyyMMdd}{1}", DateTime.Now, m.CheckNumber.PadLeft(8, '0'));

				request.invoiceHeader = new InvoiceHeader();
				request.invoiceHeader.invoiceNumber = m.CheckNumber;
				DateTime dt;
				if (ParseTransTime(m.TransDate, m.TransTime, out dt))
				{
					// True invoice date
					request.invoiceHeader.invoiceDate = dt.ToString("s");
				}

				request.ccAuthService = new CCAuthService();
				request.ccAuthService.run = "true";

				ReplyMessage reply = client.RunTransaction(config, request);

				if (reply.decision == "FAILURE" && triesLeft > 0)
				{
					PurchaseManager.Log("Credit auth failed with FAILURE response, trying again...");
					return doCreditAuth(m, dest, triesLeft);
				}

				r.AuthStatus = reply.decision == "ACCEPT" ? CardAuthStatus.Approved : CardAuthStatus.Declined;
				if (r.AuthStatus == CardAuthStatus.Declined && reply.reasonCode == "201")
				{
					r.AuthStatus = CardAuthStatus.ManualRequired;
					if (reply.ccAuthReply != null)
						r.Message = reply.ccAuthReply.processorResponseMessage;
				}
				
				if (reply.ccAuthReply != null)
					r.ApprovalCode = reply.ccAuthReply.authorizationCode;

				// Message precedence: the manual-required processor text, then the formatted
				// processor reply, then the top-level reason code and decision.
				if (String.IsNullOrEmpty(r.Message))
				{
					if (reply.ccAuthReply != null)
					{
						// we got a message back from the payment processor, use it
						r.Message = FormatCAResponseMessage(
							reply.ccAuthReply.processorResponseCode,
							reply.ccAuthReply.reasonCode,
							reply.ccAuthReply.processorResponseMessage ?? reply.decision);
					}

					if (String.IsNullOrEmpty(r.Message))
					{
						// otherwise, just use the CyberSource message
						r.Message = FormatCAResponseMessage(null, reply.reasonCode, reply.decision);
					}
				}
			}
			catch (Exception x)
			{
				PurchaseManager.Log(x);

				if (triesLeft > 0)
				{
					PurchaseManager.Log("Credit auth failed with exception, trying again...");
					return doCreditAuth(m, dest, triesLeft);
				}

				if (IsManualAuthException(x))
				{
					r.AuthStatus = CardAuthStatus.ManualRequired;
					r.Message = "System Error";
				}
				else if (IsDummyAuthException(x))
				{
					r.AuthStatus = CardAuthStatus.Approved;
					r.Message = "System Error";
					r.ApprovalCode = string.Format(Config.GetStringSetting("dummyAuthCodeFormat") ?? "{0:yyMMdd}", DateTime.Now);
				}
				else
				{
					r.AuthStatus = CardAuthStatus.Declined;
					r.Message = "System Error";
				}
				return r.BuildRawMessage(Config);
			}

			return r.BuildRawMessage(Config);
		}

		/// <summary>
		/// Dispatches an account request by SubTransactionType, which Enum.Parse matches by member
		/// name or numeric value. A value that cannot be parsed, or a type not handled here,
		/// returns null, so no reply is sent.
		/// </summary>
		private ISLMessage doTransaction(IMicrosChargeRequest m, string dest)
		{
			TransactionType type;

			try
			{
				type = (TransactionType)Enum.Parse(typeof(TransactionType), m.SubTransactionType);
			}
			catch (Exception x)
			{
                PurchaseManager.Log("Exception parsing transaction type: {0}: {1}", m.SubTransactionType, x);
				return null;
			}

			IMicrosChargeResponse resp;

			switch (type)
			{
				case TransactionType.CHG_POSTING:
					resp = charge(m, dest);
					break;
				case TransactionType.CASH_FUNDING:
					resp = cashFund(m, dest);
					break;
				case TransactionType.CC_FUNDING:
					resp = creditFund(m, dest);
					break;
				case TransactionType.INQ:
					resp = inquire(m, dest);
					break;
				case TransactionType.PRE_AUTH:
					resp = preauth(m, dest);
					break;
				default:
                    PurchaseManager.Log("Unsupported transaction type: {0}", type);
					return null; // unsupported
			}

			return resp.BuildRawMessage(Config);
		}

		/// <summary>
		/// Reserves against the account and returns the balance before the transaction together
		/// with the session id. A later charge that carries that session id is treated as a
		/// preauthorized completion.
		/// </summary>
		private IMicrosChargeResponse preauth(IMicrosChargeRequest m, string dest)
		{
			PurchaseRequest r = PreparePurchaseRequest(m);

			PurchaseManager.Log("PurchaseRequest:");
			PurchaseManager.Log(r);

			IPurchaseResult rs;

			if (r.Rfid == null)
			{
				// SUPAUT.3103 BAD READ Check
				rs = new BadReadResult(r);
			}
			else
			{
				rs = AuthorizeTransaction(r);
			}

			PurchaseManager.Log("PurchaseResponse:");
			PurchaseManager.Log(rs);

			IMicrosChargeResponse resp = m.CreateResponse();

			resp.Approved = rs.Approved;
			resp.AccountBalance = rs.PreTransactionBalance;
			resp.Message = rs.Message ?? "Call Pellaren";
			resp.QualifiesForDiscount = rs.QualifiesForDiscount;
			resp.SessionId = rs.SessionId;
			resp.IsOffline = rs.Offline;

			return resp;
		}

		/// <summary>
		/// Wraps a raw message in a typed request. CAPMS messages are chosen by their first
		/// application field. Micros9700 is always a charge. Any other format is read from the
		/// first two characters of TextHead as a number. An unknown subtype or type throws.
		/// </summary>
		protected IMicrosRequest CreateMessageWrapper(ISLMessage m)
		{
			IMicrosRequest r;

			if (m.Format == ISLMessageFormat.CAPMS)
			{
				string subt = m.ApplicationData[0];

				switch (subt)
				{
					case "CA_REQ":
						r = new CAPMSAuthRequest(m);
						break;
					case "BO_REQ":
						r = new CAPMSBatchOpenRequest(m);
						break;
					case "BC_REQ":
						r = new CAPMSBatchCloseRequest(m);
						break;
					case "BX_REQ":
						r = new CAPMSBatchTransferRequest(m);
						break;
					default:
						throw new InvalidOperationException(string.Format("Unsupported CA-PMS message subtype {0}", subt));
				}
			}
			else if (m.Format == ISLMessageFormat.Micros9700)
			{
				r = new Micros9700ChargeRequest(m);
			}
			else
			{
				int type = Convert.ToInt32(m.TextHead.Substring(0, 2));
				switch ((MicrosMessageType)type)
				{
					case MicrosMessageType.Inquiry:
						r = new Micros4700InquireRequest(m);
						break;
					case MicrosMessageType.OutletCharge:
						r = new Micros9700ChargeRequest(m);
						break;
					default:
						throw new InvalidOperationException(string.Format("Unknown message type {0} from POS", type));
				}
			}

			return r;
		}

		/// <summary>
		/// Entry point for one message. The MultiThreadTest setting adds a 4-second delay. Every
		/// exception is logged here so the calling thread survives, and a null reply means nothing
		/// is sent back.
		/// </summary>
		protected void processThreadMessage(ISLMessage m)
		{
			try
			{
				if (Config.MultiThreadTest)
				{
					// kill some time for a multi-thread test
					System.Threading.Thread.Sleep(4000);
				}

				ISLMessage reply = _processThreadMessage(m);
				if (reply != null)
					m.SourceStream.SendMessage(reply);
			}
			catch (Exception ex1)
			{
				PurchaseManager.Log(ex1);
			}
		}

		/// <summary>
		/// The retransmit lookup runs before BeginNewMessage, so a repeated request gets the cached
		/// reply without being processed again. Non-inquiry messages are registered before
		/// dispatch. On an exception the registration is cancelled and null is returned.
		/// </summary>
		private ISLMessage _processThreadMessage(ISLMessage m)
		{
			ISLMessage reply;
			bool cacheReply = false;

			try
			{
				IMicrosRequest mr = CreateMessageWrapper(m);
				PurchaseManager.Log("ISL: {0} -> {1}", mr.MessageType, mr.RawMessage.ToString());

				if (m.RetransmitFlag)
				{
					reply = cache.GetReplyMessage(m);
					if (reply != null)
					{
                        PurchaseManager.Log("Retransmit: {0}", reply.ToString());
						return reply;
					}
				}

				if (mr.MessageType != MicrosMessageType.Inquiry)
				{
					// we must cache this message and the reply
					cache.BeginNewMessage(m);
					cacheReply = true;
				}

				switch (mr.MessageType)
				{
					case MicrosMessageType.Inquiry:
						IMicrosInquireRequest imr = (IMicrosInquireRequest)mr;
						IMicrosInquireResponse imresp = imr.CreateResponse();
						// Unless NoGoAhead is set, the inquiry reply's first info line is "Go
						// Ahead".
						if (!Config.NoGoAhead)
							imresp.InfoMessage[0] = "Go Ahead"; // possibly required for some Micros systems
						reply = imresp.BuildRawMessage(Config);
						break;
					case MicrosMessageType.OutletCharge:
						reply = doTransaction((IMicrosChargeRequest)mr, m.SourceStream.RemoteHost);
						break;
					case MicrosMessageType.CreditAuth:
						reply = doCreditAuth((CAPMSAuthRequest)mr, m.SourceStream.RemoteHost);
						break;
					case MicrosMessageType.BatchOpen:
						reply = doBatchOpen((CAPMSBatchOpenRequest)mr, m.SourceStream.RemoteHost);
						break;
					case MicrosMessageType.BatchClose:
						reply = doBatchClose((CAPMSBatchCloseRequest)mr, m.SourceStream.RemoteHost);
						break;
					case MicrosMessageType.BatchTransfer:
						reply = doBatchTransfer((CAPMSBatchTransferRequest)mr, m.SourceStream.RemoteHost);
						break;
					default:
						throw new InvalidOperationException(string.Format("Unknown message type {0}", mr.MessageType));
				}

				if (cacheReply)
				{
					cache.StoreReply(reply);
				}

                PurchaseManager.Log("ISL: {0} <- {1}", mr.MessageType, reply.ToString());
				return reply;
			}
			catch (Exception ex)
			{
				if (cacheReply)
					cache.CancelNewMessage(m);

                PurchaseManager.Log("processThreadMessage exception: {0}", ex);
			}

			return null;
		}

		/// <summary>
		/// Runs after base.Start. It resets the signal and flags so a server that was stopped can
		/// run again.
		/// </summary>
		public override void Start()
		{
			base.Start();

            PurchaseManager.Log("{0} - starting", Name);
            shutdownSignal.Reset();
            _shutdown = false;
            _running = true;
		}

		/// <summary>
		/// Called by Stop after the signal is set; subclasses override it to wake their thread and
		/// wait for it to finish.
		/// </summary>
		protected virtual void WaitShutdownComplete()
		{
			// may be overriden by subclasses if the thread needs wake-up
		}

		/// <summary>
		/// Sets the flag and the signal before WaitShutdownComplete, so a subclass loop sees the
		/// shutdown when it wakes.
		/// </summary>
		public override void Stop()
		{
			base.Stop();

            PurchaseManager.Log("{0} - stopping", Name);

			_shutdown = true;
			shutdownSignal.Set();

			WaitShutdownComplete();

            PurchaseManager.Log("{0} - stopped", Name);
		}

		/// <summary>
		/// Disposes the base first and then runs Stop, which also calls base.Stop.
		/// </summary>
		void IDisposable.Dispose()
		{
			base.Dispose();
			Stop();
		}


		/// <summary>
		/// Fixed result for an unreadable card: declined, zero balances, "BAD READ", session 0. Its
		/// setters discard their values, so code that assigns to it changes nothing. Request
		/// returns the wrapped request.
		/// </summary>
		class BadReadResult : IPurchaseResult
		{
			private PurchaseRequest _req;

			public BadReadResult(PurchaseRequest req)
			{
				_req = req;
			}

			#region IPurchaseResult Members

			public decimal AccountBalance
			{
				get
				{
					return 0.00m;
				}
				set
				{
				}
			}

			public decimal PreTransactionBalance
			{
				get
				{
					return 0.00m;
				}
				set
				{
				}
			}

			public bool Approved
			{
				get
				{
					return false;
				}
				set
				{
				}
			}

			public bool Timedout
			{
				get
				{
					return false;
				}
				set
				{
				}
			}

			public bool Complete
			{
				get
				{
					return true;
				}
				set
				{
				}
			}

			public string MemberName
			{
				get
				{
					return "BAD READ";
				}
				set
				{
				}
			}

			public string Message
			{
				get
				{
					return "BAD READ";
				}
				set
				{
				}
			}

			public bool Offline
			{
				get
				{
					return false;
				}
				set
				{
				}
			}

			public bool QualifiesForDiscount
			{
				get
				{
					return false;
				}
				set
				{
				}
			}

			public decimal DiscountPercentage
			{
				get
				{
					return 0.00m;
				}
				set
				{
				}
			}

			public IPurchaseRequest Request
			{
				get
				{
					return _req;
				}
				set
				{
				}
			}

			public int SessionId
			{
				get
				{
					return 0;
				}
				set
				{
				}
			}

			#endregion
		}
	}
}
