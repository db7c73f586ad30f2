/*
 * Loads the posServers section of the application's config file into typed objects. GetSection
 * fetches it through ConfigurationManager, the Servers collection builds one PosServerConfig per
 * entry and keys it by name, and each PosServerConfig exposes one listener's attributes, with
 * defaults for any attribute that is left out, plus a nested key/value settings list. The
 * free-form settings are read through IsSettingDefined, GetStringSetting and GetBoolSetting, which
 * give null or false for a key that is absent. Each attribute name in a ConfigurationProperty must
 * match the string used in that property's getter and setter.
 */
using System;
using System.Configuration;
using System.IO.Ports;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	/// <summary>
	/// The posServers section of the program's config file: the listeners the service starts.
	/// </summary>
	public class PosServerConfigSection : ConfigurationSection
	{
		public const string SectionName = "posServers";

		/// <summary>
		/// A config file that declares no posServers section gives null from ConfigurationManager,
		/// so this returns null. A section registered with another handler type makes the cast
		/// throw InvalidCastException.
		/// </summary>
		public static PosServerConfigSection GetSection()
		{
			return (PosServerConfigSection)ConfigurationManager.GetSection(SectionName);
		}

		/// <summary>
		/// Because IsDefaultCollection is false, the entries sit inside a servers element and not
		/// directly under posServers.
		/// </summary>
		[ConfigurationProperty("servers", IsDefaultCollection = false)]
		[ConfigurationCollection(typeof(PosServerConfigCollection))]
		public PosServerConfigCollection Servers
		{
			get { return (PosServerConfigCollection)this["servers"]; }
		}
	}

	/// <summary>
	/// CollectionType is not overridden, so it keeps the AddRemoveClearMap default and entries are
	/// written as add elements.
	/// </summary>
	public class PosServerConfigCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new PosServerConfig();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			// The name attribute is the key that entries are told apart and looked up by.
			return ((PosServerConfig)element).Name;
		}
	}

	/// <summary>
	/// One listener: an IP port (port, or ip:port) or a serial port, with its options and named
	/// settings (ccUrl, testMode, manualAuthExceptions, dummyAuthExceptions, dummyAuthCodeFormat).
	/// </summary>
	public class PosServerConfig : ConfigurationElement
	{
		/// <summary>
		/// A listener without a name attribute fails when the section is loaded, since the property
		/// is required.
		/// </summary>
		[ConfigurationProperty("name", IsRequired = true, IsKey = true)]
		public string Name
		{
			get { return (string)this["name"]; }
			set { this["name"] = value; }
		}

		/// <summary>
		/// The attribute holds the name of a PosServerType member and defaults to IP when it is
		/// left out.
		/// </summary>
		[ConfigurationProperty("type", DefaultValue = PosServerType.IP)]
		public PosServerType Type
		{
			get { return (PosServerType)this["type"]; }
			set { this["type"] = value; }
		}

		[ConfigurationProperty("enabled", DefaultValue = true)]
		public bool Enabled
		{
			get { return (bool)this["enabled"]; }
			set { this["enabled"] = value; }
		}

		[ConfigurationProperty("address", IsRequired = true)]
		public string Address
		{
			get { return (string)this["address"]; }
			set { this["address"] = value; }
		}

		/// <summary>
		/// When these serial attributes are omitted, the defaults give 9600 baud, 8 data bits, no
		/// parity, one stop bit and no handshake.
		/// </summary>
		[ConfigurationProperty("baudRate", DefaultValue = 9600)]
		public int BaudRate
		{
			get { return (int)this["baudRate"]; }
			set { this["baudRate"] = value; }
		}

		[ConfigurationProperty("parity", DefaultValue = Parity.None)]
		public Parity Parity
		{
			get { return (Parity)this["parity"]; }
			set { this["parity"] = value; }
		}

		[ConfigurationProperty("dataBits", DefaultValue = 8)]
		public int DataBits
		{
			get { return (int)this["dataBits"]; }
			set { this["dataBits"] = value; }
		}

		[ConfigurationProperty("stopBits", DefaultValue = StopBits.One)]
		public StopBits StopBits
		{
			get { return (StopBits)this["stopBits"]; }
			set { this["stopBits"] = value; }
		}

		[ConfigurationProperty("handshake", DefaultValue = Handshake.None)]
		public Handshake Handshake
		{
			get { return (Handshake)this["handshake"]; }
			set { this["handshake"] = value; }
		}

		[ConfigurationProperty("dtrEnable", DefaultValue = false)]
		public bool DtrEnable
		{
			get { return (bool)this["dtrEnable"]; }
			set { this["dtrEnable"] = value; }
		}

		/// <summary>
		/// This flag and the later boolean ones are false unless the attribute sets them to true.
		/// </summary>
		[ConfigurationProperty("shuntMode", DefaultValue = false)]
		public bool ShuntMode
		{
			get { return (bool)this["shuntMode"]; }
			set { this["shuntMode"] = value; }
		}

		[ConfigurationProperty("sendAcks", DefaultValue = false)]
		public bool SendAcks
		{
			get { return (bool)this["sendAcks"]; }
			set { this["sendAcks"] = value; }
		}

		[ConfigurationProperty("rfidMode", DefaultValue = RfidMode.Normal)]
		public RfidMode RfidMode
		{
			get { return (RfidMode)this["rfidMode"]; }
			set { this["rfidMode"] = value; }
		}

		/// <summary>
		/// An omitted prefix reads as an empty string rather than null.
		/// </summary>
		[ConfigurationProperty("rfidPrefix", DefaultValue = "")]
		public string RfidPrefix
		{
			get { return (string)this["rfidPrefix"]; }
			set { this["rfidPrefix"] = value; }
		}

		[ConfigurationProperty("autoSplit", DefaultValue = false)]
		public bool AutoSplit
		{
			get { return (bool)this["autoSplit"]; }
			set { this["autoSplit"] = value; }
		}

		[ConfigurationProperty("multiThreadTest", DefaultValue = false)]
		public bool MultiThreadTest
		{
			get { return (bool)this["multiThreadTest"]; }
			set { this["multiThreadTest"] = value; }
		}

		[ConfigurationProperty("noGoAhead", DefaultValue = false)]
		public bool NoGoAhead
		{
			get { return (bool)this["noGoAhead"]; }
			set { this["noGoAhead"] = value; }
		}

		/// <summary>
		/// The listener's named settings: &lt;settings&gt;&lt;add key="ccUrl" value="..."/&gt;&lt;/settings&gt;.
		/// </summary>
		[ConfigurationProperty("settings")]
		public KeyValueConfigurationCollection Settings
		{
			// The collection is present even when the element has no settings child, so the
			// lookups below need no null check on it.
			get { return (KeyValueConfigurationCollection)this["settings"]; }
		}

		public bool IsSettingDefined(string name)
		{
			// The KeyValueConfigurationCollection indexer gives null for a key that is not
			// present.
			return Settings[name] != null;
		}

		public string GetStringSetting(string name)
		{
			KeyValueConfigurationElement e = Settings[name];
			// A key that is present with value="" gives an empty string, not null.
			return e == null ? null : e.Value;
		}

		public bool GetBoolSetting(string name)
		{
			string s = GetStringSetting(name);
			// A missing key gives false. Convert.ToBoolean accepts "true" or "false" in any case,
			// so value="True" gives true, but "yes" or "" throws FormatException.
			return s != null && Convert.ToBoolean(s);
		}
	}
}
