/*
 * Checks how SoapClient.RunTransaction prepares its SOAP proxy from a configuration without
 * sending anything. A SoapRequestHook handler grabs the proxy and throws the private Stop
 * exception, which ends the call. The tests then read Timeout, Url and Proxy from the captured
 * proxy, or the credential fields that the call wrote into the RequestMessage.
 */
using System;
using System.Net;
using Freeway.Clients;
using Freeway.Clients.SoapWebReference;
using Xunit;

namespace UnitTests
{
	public class FreewayClientTests
	{
		/// <summary>
		/// Its own exception type, so Assert.Throws&lt;Stop&gt; fails if the call throws anything
		/// else before the hook runs.
		/// </summary>
		private sealed class Stop : Exception { }

		// Runs a transaction whose hook captures the prepared proxy and ends the call before anything is sent.
		private static FreewayService Capture(FreewayConfiguration config, RequestMessage request)
		{
			FreewayService seen = null;
			var client = new SoapClient();
			client.SoapRequestHook += (s, e) => { seen = (FreewayService)e.Client; throw new Stop(); };
			Assert.Throws<Stop>(() => client.RunTransaction(config, request));
			return seen;
		}

		private static FreewayConfiguration Config(CredentialMixMode mode)
		{
			// Config credentials are upper case and test request values lower case, so each result
			// field shows which side it came from.
			return new FreewayConfiguration { ServerUrl = "http://127.0.0.1:1/", MixCredentials = mode,
				ClientId = "C", StoreId = "S", TerminalId = "T", ESKey = "K" };
		}

		[Fact]
		public void TimeoutBoundsAndEffectiveTimeout()
		{
			var config = new FreewayConfiguration { ServerUrl = "http://127.0.0.1:1/" };
			// Timeout is in seconds and the proxy gets milliseconds. 2147482 becomes 2147482000,
			// while 2147483 would give 2147483000, past int.MaxValue 2147483647, and is rejected,
			// as is -2.
			Assert.Throws<ArgumentOutOfRangeException>(() => config.Timeout = -2);
			Assert.Throws<ArgumentOutOfRangeException>(() => config.Timeout = 2147483);
			config.Timeout = 2147482;
			Assert.Equal(2147482000, Capture(config, new RequestMessage()).Timeout);
			config.Timeout = -1;
			// -1 yields 130000 on the proxy.
			Assert.Equal(130000, Capture(config, new RequestMessage()).Timeout);
		}

		[Fact]
		public void EffectiveServerUrlFollowsEnvironment()
		{
			var config = new FreewayConfiguration();
			// With neither ServerUrl nor an environment set there is no URL, and the call throws
			// before the hook runs.
			Assert.Throws<InvalidOperationException>(() => new SoapClient().RunTransaction(config, new RequestMessage()));
			config.SendToEnvironment = FreewayEnvironment.Test;
			Assert.Contains("cstest.", Capture(config, new RequestMessage()).Url);
			config.SendToEnvironment = FreewayEnvironment.Production;
			Assert.DoesNotContain("cstest.", Capture(config, new RequestMessage()).Url);
			// An explicit ServerUrl wins over the environment's URL.
			config.ServerUrl = "http://127.0.0.1:2/";
			Assert.Equal("http://127.0.0.1:2/", Capture(config, new RequestMessage()).Url);
			Assert.Throws<System.ComponentModel.InvalidEnumArgumentException>(() => config.SendToEnvironment = (FreewayEnvironment)7);
		}

		[Fact]
		public void CredentialMixingModes()
		{
			var mix = new RequestMessage { clientId = "", storeId = "s" };
			// Mix fills only null credentials, so the empty clientId and the given storeId stay as
			// they are.
			Capture(Config(CredentialMixMode.Mix), mix);
			Assert.Equal(new[] { "", "s", "T", "K" }, new[] { mix.clientId, mix.storeId, mix.terminalId, mix.esKey });

			var over = new RequestMessage { clientId = "c", esKey = "k" };
			Capture(Config(CredentialMixMode.MixOverride), over);
			Assert.Equal(new[] { "C", "S", "T", "K" }, new[] { over.clientId, over.storeId, over.terminalId, over.esKey });

			var dont = new RequestMessage { storeId = "s" };
			// DontMix keeps a request that has some credentials as it is, apart from esKey, which
			// still comes from the config. A request with none of them gets all four.
			Capture(Config(CredentialMixMode.DontMix), dont);
			Assert.Equal(new[] { null, "s", null, "K" }, new[] { dont.clientId, dont.storeId, dont.terminalId, dont.esKey });
			var empty = new RequestMessage();
			Capture(Config(CredentialMixMode.DontMix), empty);
			Assert.Equal(new[] { "C", "S", "T", "K" }, new[] { empty.clientId, empty.storeId, empty.terminalId, empty.esKey });
		}

		[Fact]
		public void ProxySelection()
		{
			var config = Config(CredentialMixMode.Mix);
			config.ProxyMode = ProxyMode.UrlUsernamePassword;
			config.ProxyUrl = "http://127.0.0.1:3128/";
			config.ProxyUser = "u";
			var web = (WebProxy)Capture(config, new RequestMessage()).Proxy;
			Assert.Equal(new Uri("http://127.0.0.1:3128/"), web.Address);
			Assert.Equal("u", ((NetworkCredential)web.Credentials).UserName);

			var mine = new WebProxy("http://127.0.0.1:8888/");
			config.ProxyMode = ProxyMode.Object;
			config.ProxyObject = mine;
			Assert.Same(mine, Capture(config, new RequestMessage()).Proxy);

			config.ProxyMode = ProxyMode.None;
			// ProxyMode.None leaves some other proxy on the service, not the configured object.
			Assert.NotSame(mine, Capture(config, new RequestMessage()).Proxy);

			config.ProxyMode = ProxyMode.UrlUsernamePassword;
			config.ProxyUrl = null;
			// Without a ProxyUrl the URL-and-password mode throws ArgumentNullException, here with
			// no hook attached.
			Assert.Throws<ArgumentNullException>(() => new SoapClient().RunTransaction(config, new RequestMessage()));
		}
	}
}
