namespace Freeway.Clients
{
	/// <summary>
	/// Freeway environment a transaction is sent to when no
	/// <see cref="FreewayConfiguration.ServerUrl" /> is given.
	/// </summary>
	public enum FreewayEnvironment : byte
	{
		/// <summary>The test environment.</summary>
		Test,
		/// <summary>The production environment.</summary>
		Production
	}

	/// <summary>
	/// How credentials of the configuration and of the request message are combined.
	/// </summary>
	public enum CredentialMixMode : byte
	{
		/// <summary>Credentials are not mixed: the identifiers are copied as one set.</summary>
		DontMix = 0,
		/// <summary>Configuration values fill what the request leaves null.</summary>
		Mix,
		/// <summary>Configuration values replace the request's.</summary>
		MixOverride
	}

	/// <summary>
	/// How the web service proxy is chosen.
	/// </summary>
	public enum ProxyMode : byte
	{
		/// <summary>The system's default proxy.</summary>
		Auto = 0,
		/// <summary>No proxy.</summary>
		None,
		/// <summary>A proxy built from ProxyUrl, ProxyUser and ProxyPassword.</summary>
		UrlUsernamePassword,
		/// <summary>The ProxyObject instance.</summary>
		Object
	}
}
