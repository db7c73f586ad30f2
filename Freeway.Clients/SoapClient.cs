using System;
using System.Globalization;
using System.Net;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;

using Freeway.Clients.SoapWebReference;

namespace Freeway.Clients
{
	/// <summary>
	/// Represents arguments of the <see cref="SoapClient.SoapRequestHook" /> event.
	/// </summary>
	public sealed class SoapRequestHookEventArgs : EventArgs
	{
		private SoapHttpClientProtocol _client;

		/// <summary>
		/// Gets the dynamically generated SOAP web service proxy object being prepared to send a request.
		/// </summary>
		public SoapHttpClientProtocol Client
		{
			get { return _client; }
		}

		/// <summary>
		/// Initialize a new instance of the <see cref="SoapRequestHookEventArgs" /> class.
		/// </summary>
		public SoapRequestHookEventArgs(SoapHttpClientProtocol client)
		{
			if (client == null)
				throw new ArgumentNullException("client");

			_client = client;
		}
	}

	/// <summary>
	/// Provides methods for running Freeway transactions over the
	/// SOAP protocol, and a convenient event for low-level access.
	/// </summary>
	[GuidAttribute("2266feca-4b36-4bcf-ba58-576b154d49b4")]
	public class SoapClient : BaseClient
	{

		/// <summary>
		/// Called if <see cref="SoapRequestHook" /> is subscribed
		/// immediately prior to each web service method invocation.
		/// </summary>
		protected virtual void OnSoapRequestHook(SoapRequestHookEventArgs e)
		{
			// Copying the delegate to a local first means a handler removed on another thread
			// between the check and the call cannot cause a NullReferenceException.
			var ev = soapRequestHookDelegate;
			if (ev != null)
				ev(this, e);
		}

		private EventHandler<SoapRequestHookEventArgs> soapRequestHookDelegate;
		/// <summary>
		/// Occurs immediately prior to each web service method invocation, for
		/// implementing any communications capability the SOAP interface does not
		/// provide itself.
		/// </summary>
		/// <remarks>
		/// It is expected that long-running tasks performed by event-handlers added
		/// to this event will be synchronous and not yield.
		/// The event handler will complete before the request is send with the delegate.
		/// </remarks>
		public event EventHandler<SoapRequestHookEventArgs> SoapRequestHook
		{
			add
			{
				// Add and remove take the same lock, so concurrent subscriptions cannot lose each
				// other's delegate updates.
				lock (this)
				{
					soapRequestHookDelegate += value;
				}
			}
			remove
			{
				lock (this)
				{
					soapRequestHookDelegate -= value;
				}
			}
		}

		// Apply credential mixing rules, possibly modifying the request object.
		private static void MixCredentials(FreewayConfiguration config, RequestMessage request)
		{
			// Apply defaults.
			switch (config.MixCredentials)
			{
				case CredentialMixMode.Mix:
					// Only fields the request leaves null are filled. An empty string in the
					// request counts as set and is kept.
					if (request.clientId == null) request.clientId = config.ClientId;
					if (request.storeId == null) request.storeId = config.StoreId;
					if (request.terminalId == null) request.terminalId = config.TerminalId;
					if (request.esKey == null) request.esKey = config.ESKey;
					break;

				case CredentialMixMode.MixOverride:
					// Every non-null configuration value replaces the request's value, whatever
					// the request held.
					if (config.ClientId != null) request.clientId = config.ClientId;
					if (config.StoreId != null) request.storeId = config.StoreId;
					if (config.TerminalId != null) request.terminalId = config.TerminalId;
					if (config.ESKey != null) request.esKey = config.ESKey;
					break;

				default:
					// Don't mix fullname credentials together.
					if (request.clientId == null && request.storeId == null && request.terminalId == null)
					{
						// The three identifiers are copied as one set, and only when the request
						// has none of them. A request giving just storeId keeps clientId and
						// terminalId null. esKey is filled independently below.
						request.clientId = config.ClientId;
						request.storeId = config.StoreId;
						request.terminalId = config.TerminalId;
					}
					if (request.esKey == null) request.esKey = config.ESKey;
					break;
			}
		}

		// Convert configuration to a client proxy to use.
		private static IWebProxy GetProxy(FreewayConfiguration config)
		{
			switch (config.ProxyMode)
			{
				case ProxyMode.Auto:
					// Returning null leaves the service's default proxy in place, because
					// RunTransaction assigns Proxy only when it is non-null.
					return null;

				case ProxyMode.None:
					return GlobalProxySelection.GetEmptyWebProxy();

				case ProxyMode.UrlUsernamePassword:
					WebProxy webProxy = new WebProxy();
					// The Uri constructor throws if ProxyUrl is null or not an absolute URI.
					webProxy.Address = new Uri(config.ProxyUrl);
					if (config.ProxyUser != null || config.ProxyPassword != null)
						webProxy.Credentials = new NetworkCredential(config.ProxyUser, config.ProxyPassword);
					return webProxy;

				case ProxyMode.Object:
					return config.ProxyObject;

				default:
					throw (new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid ProxyMode {0}", config.ProxyMode)));
			}
		}

		private static void SetClientFields(FreewayConfiguration config, RequestMessage request)
		{
			// Apply defaults.
			var requestClientMetadata = request.EnsureClientMetadata();
			// Unlike the other metadata fields, environment is always overwritten with this
			// machine's value.
			requestClientMetadata.environment = environmentInfo;
			// Library name and version are filled only as a pair. A request that sets either one
			// keeps its own values, and the other may stay null.
			if (requestClientMetadata.library == null && requestClientMetadata.libraryVersion == null)
			{
				requestClientMetadata.library = config.AgentName;
				requestClientMetadata.libraryVersion = config.AgentVersion;
			}
			if (requestClientMetadata.poiDeviceIdentifier == null)
				requestClientMetadata.poiDeviceIdentifier = config.PoiDeviceIdentifier;

			if (requestClientMetadata.workstationId == null)
				requestClientMetadata.workstationId = config.WorkstationId;
		}

		private string GetUserAgent(FreewayConfiguration config, RequestMessage request)
		{
			// Configuration property takes precedence over request.
			string result = config.UserAgent;
			if (result == null)
			{
				// Client metadata in the request is better than configuration.
				result = request.clientMetadata.library + '/' + request.clientMetadata.libraryVersion;
			}
			return result;
		}

		/// <summary>
		/// Obtain a <see cref="ReplyMessage" /> by performng a web service method call
		/// with the specified configuration and request objects.
		/// </summary>
		/// <param name="config">The configuration object.</param>
		/// <param name="request">Supplies detailed parameters for the web service method call.
		/// Should generally be prepared using methods in <see cref="RequestBuilder" />.</param>
		/// <returns>
		/// A reply message from the web service.
		/// </returns>
		/// <exception cref="ArgumentNullException">Either <paramref name="config" /> or
		/// <paramref name="request" /> is <see langword="null" /></exception>
		/// <exception cref="InvalidOperationException">Either <paramref name="config" />
		/// specifies neither a valid <see cref="FreewayConfiguration.ServerUrl" /> nor a valid
		/// <see cref="FreewayConfiguration.SendToEnvironment" />, or <paramref name="config" />
		/// specifies an invalid ProxyMode.</exception>
		/// <exception cref="WebException">A network error occurred while communicating with the web service.</exception>
		/// <exception cref="ProtocolException">The web service has returned an error response.</exception>
		public ReplyMessage RunTransaction(FreewayConfiguration config, RequestMessage request)
		{
			// Check parameters.

			if (config == null)
			{
				throw new ArgumentNullException("config");
			}
			if (request == null)
			{
				throw new ArgumentNullException("request");
			}

			string serverUrl = config.GetEffectiveServerUrl();
			// This check comes before anything mutates the request, so a missing URL leaves the
			// request unchanged.
			if (serverUrl == null)
			{
				throw (new InvalidOperationException("Either config.SendToEnvironment or config.ServerUrl must be specified"));
			}

			// Apply defaults.
			MixCredentials(config, request);
			// The request is modified in place. Credentials and metadata written here stay on the
			// object, so reusing it with another configuration in Mix mode keeps the first
			// configuration's values. GetProxy can still throw after the request has been changed.
			SetClientFields(config, request);
			var proxy = GetProxy(config);

			// Create an instance of the proxy object and transact.
			using (FreewayService soapFreewayService = new FreewayService(serverUrl))
			{
				soapFreewayService.UserAgent = GetUserAgent(config, request);
				if (proxy != null)
				{
					soapFreewayService.Proxy = proxy;
				}
				// Seconds to milliseconds: the default of 130 becomes 130000.
				soapFreewayService.Timeout = config.EffectiveTimeout * 1000;
				// Runs after Url, UserAgent, Proxy and Timeout are set, so handlers see the final
				// settings and can override them.
				OnSoapRequestHook(new SoapRequestHookEventArgs(soapFreewayService));
				return soapFreewayService.Submit(request);
			}

		}
	}
}
