/*
 * Funds a member account through a SOAP fund service, either with card track data or with a plain
 * amount. Both methods build a new service proxy and point it at the configured URL and timeout.
 * They first authorize the node and RFID, and only if that succeeds do they send the fund request
 * with the session id the authorization returned. Every outcome, including a thrown exception,
 * comes back to the caller as a FundResult, never as an exception.
 */
using System;

using ZENLEVIO.Client.Fund.FundService;
using ZENLEVIO.Client.Purchase;
using System.Web.Services.Protocols;
using System.Configuration;

namespace ZENLEVIO.Client.Fund
{
	public class FundManager
	{
		public FundResult CCFundAccount(FundRequest req,string[] trackData)
		{
			FundService.Fund fSvc = new ZENLEVIO.Client.Fund.FundService.Fund();

			try
			{

				fSvc.Url = ConfigurationManager.AppSettings["fundUrl"];

				// The setting is in seconds and the proxy wants milliseconds, so "30" becomes
				// 30000; a missing key falls back to "15" and so 15000, while a non-numeric value
				// throws and lands in the catch below.
				try
				{
					//set the default webservice timeout for the transaction...
					fSvc.Timeout = Convert.ToInt32(TimeSpan.FromSeconds( int.Parse( ConfigurationManager.AppSettings["fundTimeoutSeconds"]??"15" ) ).TotalMilliseconds );
				}
				catch (Exception fsEx )
				{
					PurchaseManager.Log("App config error, check fundTimeoutSeconds value!: {0}", fsEx);
					fSvc.Timeout = 15000;
				}
				// This throw is caught by the general catch at the end, before any service call,
				// so the caller gets a failed FundResult rather than the exception.
				if(trackData == null )
					throw new ArgumentException("trackData was null!");

				AuthorizeRequest ar = new AuthorizeRequest();
				ar.ClientTimeStamp = req.TimeStamp;
				ar.NodeId = req.NodeId;
				ar.Rfid =req.Rfid;
				PurchaseManager.Log("Begining CC fund");
				PurchaseManager.Log(req);
				//Calls the auth method for the call....
				AuthorizeResponse arRes = fSvc.AuthorizeFund( ar ) ;
				PurchaseManager.Log(arRes);
				// A declined authorization skips the fund call entirely and returns a result with
				// Complete left false.
				if( arRes.IsSuccessful )
				{

					//if Authorized then we shall Fund!!!!!!
					CCFundRequest fr = new CCFundRequest();
					fr.Amount = req.Amount;
					fr.ClientTimeStamp = req.TimeStamp;
					fr.NodeId = req.NodeId;
					fr.Rfid = req.Rfid ;
					// This session id ties the fund call to the authorization, so AuthorizeFund
					// must run first.
					fr.SessionId = arRes.SessionId ;
					fr.TransactionId = 1;  //default value of 1
					// The first element is track 1 and the second is track 2; an empty array sends
					// neither, and any elements past the second are ignored.
					if(trackData.Length > 0 )
						fr.Track1Data=trackData[0];

					if(trackData.Length > 1 )
						fr.Track2Data=trackData[1];
					
					PurchaseManager.Log("Funding by CC");
					PurchaseManager.Log(new LogCCFund(fr) );
					FundResponse fRes = fSvc.PosFundAccountCC( fr );
					PurchaseManager.Log(fRes);
					FundResult res = new FundResult();
					res.Approved = fRes.IsSuccessful;
					res.AccountBalance = fRes.AccountBalance ;
					// Complete is true whenever the service answered, even with a decline, which
					// Approved carries instead.
					res.Complete = true;
					res.MemberName= fRes.MemberName ;
					res.Message=fRes.Message ;
					res.Offline=false;
					res.Request = req;
					res.Timedout = false;
					return res;
				}
				else
				{
					PurchaseManager.Log("CC Fund Failed");
					//return a failed result
					return new FundResult(false,req);
				}
        
			}
			catch ( System.Net.WebException webEx)
			{
				// Network failures end here, including the proxy timeout set above.
				PurchaseManager.Log("CC Fund Failed (WebException)");
				PurchaseManager.Log(webEx);
				return new FundResult(false,req);
			}
			catch( System.Web.Services.Protocols.SoapException soapEx)
			{
				PurchaseManager.Log("Fund Failed (SoapException)");
				PurchaseManager.Log(soapEx);
				PurchaseManager.Log(soapEx.Detail);
				return new FundResult(false,req);
			}
			catch(Exception ex)
			{
				// Catches everything else, including the null trackData check, and it must stay
				// after the two more specific catches.
				PurchaseManager.Log("CC Fund Failed (Exception)");
				PurchaseManager.Log(ex);
				return new FundResult(false,req);
			}
		}//end CCFundAccount

		/// <summary>
		/// Follows the same flow as CCFundAccount but sends no card data and ends in
		/// PosFundAccount; a null req fails at the first property read and ends in the general
		/// catch.
		/// </summary>
		public FundResult FundAccount(FundRequest req)
		{
			FundService.Fund fSvc = new ZENLEVIO.Client.Fund.FundService.Fund();

			try
			{

				fSvc.Url = ConfigurationManager.AppSettings["fundUrl"];

				try
				{
					//set the default webservice timeout for the transaction...
					fSvc.Timeout = Convert.ToInt32(TimeSpan.FromSeconds( int.Parse( ConfigurationManager.AppSettings["fundTimeoutSeconds"]??"15" ) ).TotalMilliseconds );
				}
				catch (Exception fsEx )
				{
					PurchaseManager.Log("App config error, check fundTimeoutSeconds value!: {0}", fsEx);
					fSvc.Timeout = 15000;
				}

				AuthorizeRequest ar = new AuthorizeRequest();
				ar.ClientTimeStamp = req.TimeStamp;
				ar.NodeId = req.NodeId;
				ar.Rfid =req.Rfid;
				PurchaseManager.Log("Begining fund");
				PurchaseManager.Log(req);
				//Calls the auth method for the call....
				AuthorizeResponse arRes = fSvc.AuthorizeFund( ar ) ;
				PurchaseManager.Log(arRes);
				if( arRes.IsSuccessful )
				{

					//if Authorized then we shall Fund!!!!!!
					FundService.FundRequest fr = new FundService.FundRequest();
					fr.Amount = req.Amount;
					fr.ClientTimeStamp = req.TimeStamp;
					fr.NodeId = req.NodeId;
					fr.Rfid = req.Rfid ;
					fr.SessionId = arRes.SessionId ;
					fr.TransactionId = 1;  //default value of 1
					PurchaseManager.Log("Funding");
					PurchaseManager.Log(fr);
					FundResponse fRes = fSvc.PosFundAccount( fr );
					PurchaseManager.Log(fRes);
					FundResult res = new FundResult();
					res.Approved = fRes.IsSuccessful;
					res.AccountBalance = fRes.AccountBalance ;
					res.Complete = true;
					res.MemberName= fRes.MemberName ;
					res.Message=fRes.Message ;
					res.Offline=false;
					res.Request = req;
					res.Timedout = false;
					return res;
				}
				else
				{
					PurchaseManager.Log("Fund Failed");
					//return a failed result
					return new FundResult(false,req);
				}
        
			}
			catch ( System.Net.WebException webEx)
			{
				PurchaseManager.Log("Fund Failed (WebException)");
				PurchaseManager.Log(webEx);
				return new FundResult(false,req);
			}
			catch( System.Web.Services.Protocols.SoapException soapEx)
			{
				PurchaseManager.Log("Fund Failed (SoapException)");
				PurchaseManager.Log(soapEx);
				PurchaseManager.Log(soapEx.Detail);
				return new FundResult(false,req);
			}
			catch(Exception ex)
			{
				PurchaseManager.Log("Fund Failed (Exception)");
				PurchaseManager.Log(ex);
				return new FundResult(false,req);
			}
		}//end FundAccount
	}
}
