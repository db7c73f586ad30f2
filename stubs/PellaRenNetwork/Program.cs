// Stand-in for the PellaRen network servers that the program calls: the member-account server
// (LegacyWeb: AccountAuthorize, AccountLookup, AccountPost, AccountVoid), the fund server
// (FundService: AuthorizeFund, PosFundAccount, PosFundAccountCC) and the Freeway card gateway
// (Submit). One HttpListener on 127.0.0.1 answers all three; the SOAP operation is read from the
// body. Accounts (rfid|display name|balance|discount percent) come from accounts.txt beside the
// program, or from --accounts FILE; balances change in memory as requests arrive.
//
// Usage: PellaRenNetwork.exe [--port 8091] [--accounts FILE]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace PellaRenNetwork
{
	class Account
	{
		public string Rfid, Name;
		public decimal Balance, Discount;
		public int MemberId;
	}

	class Session
	{
		public Account Account;
		public decimal Amount;
	}

	public static class Program
	{
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
		static readonly XNamespace LegacyNs = "http://pellaren.com/fapi/v1.5";
		static readonly XNamespace FundNs = "http://pellaren.com/fund/v1";
		static readonly XNamespace FreewayNs = "http://freeway.pellaren.com/";
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		/// <summary>Card gateway amounts (in cents) above this are referred for a voice authorization.</summary>
		const decimal FloorLimit = 100000m;

		static readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<int, Session> Sessions = new Dictionary<int, Session>();
		static readonly object Sync = new object();
		static int _nextSession = 1000;
		static int _nextAuthCode = 100000;

		public static int Main(string[] args)
		{
			int port = 8091;
			string accounts = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt");
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1], Inv);
				else if (args[i] == "--accounts") accounts = args[i + 1];
			}
			LoadAccounts(accounts);

			var listener = new HttpListener();
			listener.Prefixes.Add(string.Format(Inv, "http://127.0.0.1:{0}/", port));
			listener.Start();
			Console.WriteLine("PellaRen network stand-in listening on http://127.0.0.1:{0}/ with {1} accounts", port, Accounts.Count);
			Console.Out.Flush();
			while (true)
			{
				HttpListenerContext ctx = listener.GetContext();
				System.Threading.ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
			}
		}

		static void LoadAccounts(string file)
		{
			int member = 1;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] f = line.Split('|');
				if (line.TrimStart().StartsWith("#") || f.Length < 3)
					continue;
				Accounts[f[0].Trim()] = new Account
				{
					Rfid = f[0].Trim(),
					Name = f[1].Trim(),
					Balance = decimal.Parse(f[2], Inv),
					Discount = f.Length > 3 ? decimal.Parse(f[3], Inv) : 0m,
					MemberId = member++
				};
			}
		}

		static void Serve(HttpListenerContext ctx)
		{
			string reply;
			int status = 200;
			try
			{
				XDocument doc = XDocument.Load(ctx.Request.InputStream);
				XElement op = doc.Root.Element(Soap + "Body").Elements().First();
				XElement req = op.Elements().FirstOrDefault() ?? new XElement("request");
				XElement result;
				lock (Sync)
					result = Dispatch(op.Name.LocalName, req);
				Console.WriteLine("{0} -> {1}", op.Name.LocalName, result);
				reply = Envelope(result);
			}
			catch (Exception ex)
			{
				status = 500;
				reply = Envelope(new XElement(Soap + "Fault",
					new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message)));
				Console.WriteLine("fault: {0}", ex.Message);
			}
			byte[] bytes = Encoding.UTF8.GetBytes(reply);
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = "text/xml; charset=utf-8";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}

		static string Envelope(XElement body)
		{
			return new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
				new XElement(Soap + "Body", body))).ToString(SaveOptions.DisableFormatting);
		}

		static XElement Dispatch(string op, XElement req)
		{
			switch (op)
			{
				case "AccountAuthorize": return Wrap(LegacyNs, op, AccountAuthorize(req, true));
				case "AccountLookup": return Wrap(LegacyNs, op, AccountAuthorize(req, false));
				case "AccountPost": return Wrap(LegacyNs, op, AccountPost(req, false));
				case "AccountVoid": return Wrap(LegacyNs, op, AccountPost(req, true));
				case "AuthorizeFund": return Wrap(FundNs, op, AuthorizeFund(req));
				case "PosFundAccount": return Wrap(FundNs, op, PosFundAccount(req, false));
				case "PosFundAccountCC": return Wrap(FundNs, op, PosFundAccount(req, true));
				case "Submit": return Wrap(FreewayNs, op, Submit(req));
				default: throw new InvalidOperationException("Unknown operation " + op);
			}
		}

		// Document/literal wrapped answer: <OpResponse xmlns=ns><OpResult>...</OpResult></OpResponse>.
		static XElement Wrap(XNamespace ns, string op, object[] content)
		{
			var result = new XElement(ns + (op + "Result"), content);
			foreach (XElement e in result.DescendantsAndSelf())
				e.Name = ns + e.Name.LocalName;
			return new XElement(ns + (op + "Response"), result);
		}

		static string Attr(XElement e, string name)
		{
			return e == null ? null : (string)e.Attribute(name);
		}

		static string Child(XElement e, string name)
		{
			XElement c = ChildElement(e, name);
			return c == null ? null : c.Value;
		}

		static XElement ChildElement(XElement e, string name)
		{
			return e == null ? null : e.Elements().FirstOrDefault(x => x.Name.LocalName == name);
		}

		static decimal Money(string s)
		{
			return string.IsNullOrEmpty(s) ? 0m : decimal.Parse(s, NumberStyles.Number, Inv);
		}

		static string Text(decimal d)
		{
			return d.ToString("0.00", Inv);
		}

		static string Bool(bool b)
		{
			return b ? "true" : "false";
		}

		#region Member-account server

		static object[] AccountAuthorize(XElement req, bool authorize)
		{
			XElement details = ChildElement(req, "RequestDetails");
			string rfid = Attr(details, "RFID");
			decimal amount = Money(Attr(details, "RequestAmount"));
			bool isVoid = Attr(details, "AuthorizeVoid") == "true";
			Account acct;
			Accounts.TryGetValue(rfid ?? "", out acct);

			bool approved;
			string message;
			int sessionId = 0;
			decimal balance = acct == null ? 0m : acct.Balance;
			decimal after = balance;
			if (acct == null)
			{
				approved = false;
				message = "ACCOUNT NOT FOUND";
			}
			else if (authorize && !isVoid && acct.Balance < amount)
			{
				approved = false;
				message = string.Format(Inv, "INSUFFICIENT BALANCE {0:0.00}", acct.Balance);
			}
			else
			{
				approved = true;
				sessionId = ++_nextSession;
				Sessions[sessionId] = new Session { Account = acct, Amount = amount };
				if (authorize)
					after = balance - amount;
				message = authorize ? "APPROVED" : string.Format(Inv, "BALANCE {0:0.00}", balance);
			}

			return new object[] {
				new XAttribute("ErrorOccurred", "false"),
				new XAttribute("AccountBalance", Text(after)),
				new XAttribute("PreTransactionBalance", Text(balance)),
				new XAttribute("AccountExists", Bool(acct != null)),
				new XAttribute("AuthorizedAmount", Text(approved ? amount : 0m)),
				new XAttribute("Approved", Bool(approved)),
				new XAttribute("DisplayName", acct == null ? "" : acct.Name),
				new XAttribute("ApplyDiscount", Bool(acct != null && acct.Discount > 0)),
				new XElement("ResponseDetails", new XAttribute("DisplayMessage", message),
					SessionData(sessionId, acct, details)),
				new XElement("DiscountPercentage", Text(acct == null ? 0m : acct.Discount))
			};
		}

		static XElement SessionData(int sessionId, Account acct, XElement details)
		{
			return new XElement("SessionData",
				new XAttribute("ID", sessionId.ToString(Inv)),
				new XAttribute("MemberID", (acct == null ? 0 : acct.MemberId).ToString(Inv)),
				new XAttribute("TransactionID", Attr(ChildElement(details, "SessionData"), "TransactionID") ?? "0"));
		}

		static object[] AccountPost(XElement req, bool isVoid)
		{
			XElement details = ChildElement(req, "RequestDetails");
			decimal amount = Money(Attr(details, "RequestAmount"));
			int sessionId = int.Parse(Attr(ChildElement(details, "SessionData"), "ID") ?? "0", Inv);
			Session session;
			bool approved = Sessions.TryGetValue(sessionId, out session);
			string message;
			if (!approved)
			{
				message = "SESSION NOT FOUND";
			}
			else
			{
				Sessions.Remove(sessionId);
				// A post takes the amount (a negative one gives it back); a void gives it back.
				session.Account.Balance += isVoid ? Math.Abs(amount) : -amount;
				message = string.Format(Inv, "BALANCE {0:0.00}", session.Account.Balance);
			}
			return new object[] {
				new XAttribute("ErrorOccurred", Bool(!approved)),
				new XElement("ResponseDetails",
					new XAttribute("Approved", Bool(approved)),
					new XAttribute("DisplayName", approved ? session.Account.Name : ""),
					new XAttribute("DisplayMessage", message),
					new XAttribute("DebugMessage", approved ? "" : "unknown session " + sessionId))
			};
		}

		#endregion

		#region Fund server

		static object[] AuthorizeFund(XElement req)
		{
			Account acct;
			bool ok = Accounts.TryGetValue(Child(req, "Rfid") ?? "", out acct);
			int sessionId = 0;
			if (ok)
			{
				sessionId = ++_nextSession;
				Sessions[sessionId] = new Session { Account = acct };
			}
			return new object[] {
				new XElement("IsSuccessful", Bool(ok)),
				new XElement("SessionId", sessionId.ToString(Inv))
			};
		}

		static object[] PosFundAccount(XElement req, bool card)
		{
			Session session;
			bool ok = Sessions.TryGetValue(int.Parse(Child(req, "SessionId") ?? "0", Inv), out session);
			string message;
			if (!ok)
			{
				message = "SESSION NOT FOUND";
			}
			else if (card && !Luhn(CardFromTrack2(Child(req, "Track2Data"))))
			{
				ok = false;
				message = "CARD DECLINED";
			}
			else
			{
				session.Account.Balance += Money(Child(req, "Amount"));
				message = "FUNDED";
			}
			return new object[] {
				new XElement("IsSuccessful", Bool(ok)),
				new XElement("AccountBalance", Text(session == null ? 0m : session.Account.Balance)),
				new XElement("MemberName", session == null ? "" : session.Account.Name),
				new XElement("Message", message)
			};
		}

		#endregion

		#region Card gateway

		static string CardFromTrack2(string track2)
		{
			if (string.IsNullOrEmpty(track2))
				return null;
			int end = track2.IndexOf('=');
			string pan = end < 0 ? track2 : track2.Substring(0, end);
			return new string(pan.Where(char.IsDigit).ToArray());
		}

		static bool Luhn(string number)
		{
			if (string.IsNullOrEmpty(number) || number.Length < 12)
				return false;
			int sum = 0;
			for (int i = 0; i < number.Length; i++)
			{
				int d = number[number.Length - 1 - i] - '0';
				if (i % 2 == 1)
				{
					d *= 2;
					if (d > 9) d -= 9;
				}
				sum += d;
			}
			return sum % 10 == 0;
		}

		// Expiry from the card's month/year or from the YYMM after '=' in track 2; unknown is not expired.
		static bool Expired(XElement card, string track2)
		{
			int month, year;
			int sep = track2 == null ? -1 : track2.IndexOf('=');
			if (!int.TryParse(Child(card, "expirationMonth"), out month) || !int.TryParse(Child(card, "expirationYear"), out year))
			{
				if (sep < 0 || track2.Length < sep + 5)
					return false;
				year = int.Parse(track2.Substring(sep + 1, 2), Inv);
				month = int.Parse(track2.Substring(sep + 3, 2), Inv);
			}
			if (year < 100) year += 2000;
			DateTime now = DateTime.Now;
			return year < now.Year || (year == now.Year && month < now.Month);
		}

		static XElement CardReply(string name, string reasonCode, string message, bool withCode)
		{
			var e = new XElement(name,
				new XElement("processorResponseCode", reasonCode == "100" ? "00" : "05"),
				new XElement("processorResponseMessage", message),
				new XElement("reasonCode", reasonCode));
			if (withCode)
				e.AddFirst(new XElement("authorizationCode", (++_nextAuthCode).ToString(Inv)));
			return e;
		}

		static object[] Submit(XElement req)
		{
			XElement card = ChildElement(req, "card");
			string track2 = Child(ChildElement(req, "pos"), "track2");
			string number = Child(card, "accountNumber");
			if (string.IsNullOrEmpty(number))
				number = CardFromTrack2(track2);
			decimal amount = Money(Child(ChildElement(req, "purchaseTotals"), "grandTotalAmount"));
			bool auth = Attr(ChildElement(req, "ccAuthService"), "run") == "true";
			bool forced = auth && Child(ChildElement(req, "ccAuthService"), "authType") == "forced";
			bool capture = Attr(ChildElement(req, "ccCaptureService"), "run") == "true";
			bool credit = Attr(ChildElement(req, "ccCreditService"), "run") == "true";

			if (string.IsNullOrEmpty(number))
				// no card at all: refused before any service runs, so no reply blocks
				return new object[] { new XElement("requestID", Guid.NewGuid().ToString("N")),
					new XElement("decision", "REJECT"), new XElement("reasonCode", "101") };

			string reason, message;
			if (!Luhn(number)) { reason = "231"; message = "INVALID ACCOUNT NUMBER"; }
			else if (Expired(card, track2)) { reason = "202"; message = "EXPIRED CARD"; }
			else if (auth && !forced && amount > FloorLimit) { reason = "201"; message = "CALL FOR AUTHORIZATION"; }
			else { reason = "100"; message = "APPROVED"; }
			bool accept = reason == "100";

			var content = new List<object> {
				new XElement("requestID", Guid.NewGuid().ToString("N")),
				new XElement("decision", accept ? "ACCEPT" : "REJECT"),
				new XElement("reasonCode", reason)
			};
			if (auth)
				content.Add(CardReply("ccAuthReply", reason, message, accept));
			if (capture)
				content.Add(CardReply("ccCaptureReply", reason, message, false));
			if (credit)
				content.Add(CardReply("ccCreditReply", reason, message, false));
			return content.ToArray();
		}

		#endregion
	}
}
