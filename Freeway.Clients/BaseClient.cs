using System;
using System.Runtime.InteropServices;

namespace Freeway.Clients
{
	/// <summary>
	/// Base abstract class for client classes.
	/// </summary>
	[Guid("256b283c-35a4-4cfa-b539-dd5c1e26a038")]
	public abstract class BaseClient
	{
		/// <summary>
		/// Freeway client library version.
		/// </summary>
		public static readonly string ClientLibraryVersion = typeof(BaseClient).Assembly.GetName().Version.ToString();

		/// <summary>
		/// Computer environment information.
		/// </summary>
		protected static readonly string environmentInfo = Environment.OSVersion.Platform.ToString() + Environment.OSVersion.Version.ToString() +
			"-CLR" + Environment.Version.ToString();
	}
}
