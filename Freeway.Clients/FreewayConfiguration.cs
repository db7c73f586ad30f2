using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Runtime.InteropServices;

namespace Freeway.Clients
{
	/// <summary>
	/// Configuration parameters for Freeway web service access.
	/// </summary>
	[Serializable]
	[GuidAttribute("3d5f5ae3-cfd9-41b7-a093-ea872a5257bb")]
	public class FreewayConfiguration : ICloneable
	{
		private const string PROD_URL = "https://cs.pellaren.us/freeway/service.asmx";
		private const string TEST_URL = "https://cstest.pellaren.us/freeway/service.asmx";
		private const int DEFAULT_TIMEOUT = 130;
		/// <summary>
		/// The limit is in seconds and keeps Timeout * 1000 within an int. The largest accepted
		/// value, 2147482, becomes 2147482000 ms, which is below int.MaxValue (2147483647).
		/// </summary>
		private const int MAX_TIMEOUT = 2147483; // 2^32 / 2 milliseconds

		/// <summary>
		/// Default timeout value, effectively selects built-in default.
		/// </summary>
		public const int DefaultTimeout = 0;
		private FreewayEnvironment _sendToEnvironment;
		/// <summary>
		/// Records whether SendToEnvironment was ever assigned, because the enum field's default
		/// value alone cannot show that. Without this flag GetEffectiveServerUrl could not return
		/// null for an unconfigured object.
		/// </summary>
		private bool _sendToEnvironmentSet;
		private CredentialMixMode _mixCredentials;
		private string _serverUrl;
		private string _clientId;
		private string _storeId;
		private string _terminalId;
		private string _esKey;

		/// <summary>
		/// Both 0 and -1 pass the setter. EffectiveTimeout maps every value of 0 or less to
		/// DEFAULT_TIMEOUT, which is 130 seconds.
		/// </summary>
		private int _timeout = DefaultTimeout;

		private ProxyMode _proxyMode;
		private string _proxyUrl;
		private string _proxyUser;
		private string _proxyPassword;
		private IWebProxy _proxyObject;

		#region Properties for credentials

		/// <summary>
		/// Gets or sets the Freeway web service URL or <see langword="null"/>. If specified, configuration
		/// is not determined by <see cref="SendToEnvironment"/>.
		/// </summary>
		public string ServerUrl
		{
			get { return _serverUrl; }
			set { _serverUrl = value; }
		}

		/// <summary>
		/// Gets or sets the client application identifier, as assigned by the payment service provider, or <see langword="null"/>.
		/// </summary>
		public string ClientId
		{
			get { return _clientId; }
			set { _clientId = value; }
		}

		/// <summary>
		/// Gets or sets the store identifier, as assigned by the payment service provider, or <see langword="null"/>.
		/// </summary>
		public string StoreId
		{
			get { return _storeId; }
			set { _storeId = value; }
		}

		/// <summary>
		/// Gets or sets the terminal identifier, as assigned by the payment service provider, or <see langword="null"/>.
		/// </summary>
		public string TerminalId
		{
			get { return _terminalId; }
			set { _terminalId = value; }
		}

		/// <summary>
		/// Gets or sets the acquirer-assigned account authentication key, or <see langword="null"/>.
		/// </summary>
		public string ESKey
		{
			get { return _esKey; }
			set { _esKey = value; }
		}

		#endregion

		#region Additional configuration properties

		/// <summary>
		/// Client library name sent in the request's client metadata, unless the request already specifies one.
		/// </summary>
		public string AgentName { get; set; } = "Freeway.Clients.dll";

		/// <summary>
		/// Version of the client library, or <see langword="null"/>.
		/// </summary>
		public string AgentVersion { get; set; } = BaseClient.ClientLibraryVersion;

		/// <inheritdoc cref="ClientMetadata.workstationId" />
		/// <summary>
		/// If <see cref="ClientMetadata.workstationId"/> is not otherwise set, its value is taken
		/// from <see cref="WorkstationId" />.
		/// </summary>
		public string WorkstationId { get; set; } = Environment.MachineName;

		/// <summary>
		/// Gets or sets the HTTP user agent to send with each transaction,
		/// or <see langword="null"/> for protocol default.
		/// </summary>
		public string UserAgent { get; set; }

		/// <summary>
		/// Gets or sets the assigned POI Device Identifier per PCI P2PE, or <see langword="null"/>.
		/// </summary>
		public string PoiDeviceIdentifier { get; set; }

		/// <summary>
		/// Gets or sets the credential mixing mode, which specifies what happens if credentials specified in the
		/// configuration object conflict with credentials specified directly in the request message.
		/// </summary>
		/// <exception cref="InvalidEnumArgumentException">
		/// The specified value is not a valid <see cref="CredentialMixMode"/> value.
		/// </exception>
		public CredentialMixMode MixCredentials
		{
			get { return _mixCredentials; }
			set
			{
				// The byte cast only supplies the number for the exception message. Enum.IsDefined
				// decides validity, so an undefined value is rejected before the field changes.
				CheckEnumPropertyValue(value, (byte)value);
				_mixCredentials = value;
			}
		}

		/// <summary>
		/// Gets or sets the timeout in seconds, after which an in-progress SOAP request will be abandoned.
		/// Specify a value of <see cref="DefaultTimeout"/> to use the built-in default.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The specified value was less than -1 or greater than or equal to 2147483.
		/// </exception>
		public int Timeout
		{
			get { return _timeout; }
			set
			{
				if (value < -1 || value >= MAX_TIMEOUT)
				{
					throw new ArgumentOutOfRangeException("value", value, string.Format(CultureInfo.InvariantCulture, "Timeout must be less than {0}", MAX_TIMEOUT));
				}
				_timeout = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the transaction is sent
		/// to the test or production environment.
		/// </summary>
		/// <remarks>
		/// The <see cref="ServerUrl"/> property overrides <see cref="SendToEnvironment"/>
		/// if set to another than <see langword="null"/> value.
		/// </remarks>
		/// <exception cref="InvalidEnumArgumentException">
		/// The specified value is not a valid <see cref="FreewayEnvironment"/> value.
		/// </exception>
		public FreewayEnvironment SendToEnvironment
		{
			get { return _sendToEnvironment; }
			set
			{
				CheckEnumPropertyValue(value, (byte)value);
				_sendToEnvironment = value;
				// Set even when the same value is assigned again, so any explicit assignment
				// counts as configured.
				_sendToEnvironmentSet = true;
			}
		}

		/// <summary>
		/// Returns <see langword="true"/> if SendToEnvironment is set.
		/// </summary>
		public bool SendToEnvironmentSet
		{
			get { return _sendToEnvironmentSet; }
		}

		private static void CheckEnumPropertyValue<T>(T value, int numvalue)
		{
			if (!Enum.IsDefined(typeof(T), value))
			{
				throw new InvalidEnumArgumentException("value", numvalue, typeof(T));
			}
		}

		/// <summary>
		/// Gets or sets the proxy handling mode.
		/// </summary>
		/// <exception cref="InvalidEnumArgumentException">
		/// The specified value is not a valid <see cref="ProxyMode"/> value.
		/// </exception>
		public ProxyMode ProxyMode
		{
			get { return _proxyMode; }
			set
			{
				CheckEnumPropertyValue(value, (byte)value);
				_proxyMode = value;
			}
		}

		/// <summary>
		/// Gets or sets the proxy URL, or <see langword="null"/>.
		/// Ignored unless <code>this.ProxyMode</code> is <see cref="ProxyMode.UrlUsernamePassword"/>.
		/// </summary>
		public string ProxyUrl
		{
			get { return _proxyUrl; }
			set { _proxyUrl = value; }
		}

		/// <summary>
		/// Gets or sets the proxy user specification, or <see langword="null"/> if not required.
		/// Ignored unless <code>this.ProxyMode</code> is <see cref="ProxyMode.UrlUsernamePassword"/>.
		/// Ignored if <see cref="ProxyPassword"/> is <see langword="null"/>.
		/// </summary>
		public string ProxyUser
		{
			get { return _proxyUser; }
			set { _proxyUser = value; }
		}

		/// <summary>
		/// Gets or sets the proxy password, or <see langword="null"/> if not required.
		/// Ignored unless <code>this.ProxyMode</code> is <see cref="ProxyMode.UrlUsernamePassword"/>.
		/// </summary>
		public string ProxyPassword
		{
			get { return _proxyPassword; }
			set { _proxyPassword = value; }
		}

		/// <summary>
		/// Gets or sets the alternative <see cref="IWebProxy"/> object or <see langword="null"/>.
		/// Ignored unless <code>this.ProxyMode</code> is <see cref="ProxyMode.Object"/>.
		/// </summary>
		public IWebProxy ProxyObject
		{
			get { return _proxyObject; }
			set { _proxyObject = value; }
		}

		#endregion

		// Get timeout for each transaction, based on settings.
		internal int EffectiveTimeout => Timeout <= 0 ? DEFAULT_TIMEOUT : Timeout;

		/// <summary>
		/// ServerUrl wins whenever it is non-null, even if it is empty. Otherwise Production
		/// selects PROD_URL and every other environment value selects TEST_URL. With neither set
		/// the result is null, which RunTransaction turns into InvalidOperationException.
		/// </summary>
		internal string GetEffectiveServerUrl() =>
			ServerUrl ?? (SendToEnvironmentSet ?
				(SendToEnvironment == FreewayEnvironment.Production ? PROD_URL : TEST_URL) :
				null);

		/// <summary>
		/// For normal use it is not necessary to create a cloned configuration
		/// object, but cloning offers a convenient way
		/// to create and modify a configuration object for use in a particular circumstance.
		/// </summary>
		/// <returns>
		/// A new copy of the current <see cref="FreewayConfiguration"/> instance.
		/// </returns>
		public FreewayConfiguration Clone()
		{
			// Shallow copy: the clone shares the same ProxyObject instance as the original, and it
			// also carries over the SendToEnvironmentSet flag. String and value fields can then be
			// reassigned on either object independently.
			return (FreewayConfiguration)this.MemberwiseClone();
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}
	}
}
