using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Infrastructure.Extensions;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Unity;
using Xunit;

namespace Backend.Tests.eArchive
{
	/// <summary>
	/// The cloud sign-in as the eArchive module registers it (MSAL token provider over the encrypted
	/// token cache), against a local B2C token endpoint (HTTPS, as MSAL wants it) the test starts. In
	/// place of the sign-in window (WebView2) the user's answer is given: the authorization code the
	/// B2C page redirects with. The sign-in of the first start is kept in the company's token cache
	/// and read back by the next start, which neither shows the window nor asks the endpoint again.
	/// </summary>
	public class EArchiveSignInTests
	{
		[Fact]
		public async Task SignInIsKeptAndReadBackOnTheNextStart()
		{
			// ZentedexIterations is a static setting, so its value is saved here and put back in
			// finally even when an assert fails.
			int iterations = TokenCacheHandlers.ZentedexIterations;
			TokenCacheHandlers.ZentedexIterations = 1000;
			using (var endpoint = new TokenEndpoint())
			{
				try
				{
					var settings = EArchiveModuleOperationTests.Settings("http://127.0.0.1:9/graphql/");
					// Points the authority at the local endpoint, whose port the system chose when
					// the listener started.
					settings.AuthDomain = "127.0.0.1:" + endpoint.Port;
					settings.PolicySignUpSignIn = "B2C_1_signin";
					// One window serves both starts, so Shown counts sign-in prompts over the
					// whole test.
					var window = new SignInWindow();

					var first = EArchiveModuleOperationTests.StartModule(EArchiveModuleOperationTests.ConnectedCompany(), settings);
					first.RegisterInstance<ICustomWebUIFactory>(window);
					first.RegisterInstance<IAuthenticatedWebViewFactory>(window);
					// The first start has nothing cached, so the window is shown once and its code
					// is traded at the endpoint for access-1.
					Assert.Equal("access-1", await first.Resolve<IAuthSessionManager>().GetTokenAsync(true));
					Assert.Equal(1, window.Shown);

					// A second container with the same company and settings, so it reads the same
					// token cache.
					var next = EArchiveModuleOperationTests.StartModule(EArchiveModuleOperationTests.ConnectedCompany(), settings);
					next.RegisterInstance<ICustomWebUIFactory>(window);
					next.RegisterInstance<IAuthenticatedWebViewFactory>(window);
					var session = next.Resolve<IAuthSessionManager>();
					Assert.True(await session.IsLoggedAsync());
					Assert.Equal("access-1", await session.GetTokenAsync(true));
					// Both counters are still 1, so the second start got its token from the cache
					// without a prompt or a token request.
					Assert.Equal(1, window.Shown);
					Assert.Equal(1, endpoint.Requests);
				}
				finally
				{
					// Removes the cached sign-in so a later run does not find it.
					TokenCacheHandlers.ClearCacheForCurrentIntegrity();
					TokenCacheHandlers.ZentedexIterations = iterations;
				}
			}
		}

		/// <summary>
		/// Base64url without padding: '+' becomes '-', '/' becomes '_' and trailing '=' is dropped,
		/// so "{}" gives e30= and then e30.
		/// </summary>
		private static string Base64Url(string json) => Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');

		/// <summary>
		/// The B2C token endpoint: answers each request with the tokens of one user. Its self-signed
		/// certificate is trusted for the test's run in Mono's store (the OpenSSL subject hash of
		/// CN=127.0.0.1 names the file).
		/// </summary>
		private sealed class TokenEndpoint : IDisposable
		{
			/// <summary>
			/// Port 0 lets the system pick a free loopback port, which is read back through Port.
			/// </summary>
			private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
			private readonly string _trusted = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "new-certs", "Trust", "88d0bdcb.0");
			private int _requests;

			public TokenEndpoint()
			{
				X509Certificate2 certificate = MakeCertificate();
				Directory.CreateDirectory(Path.GetDirectoryName(_trusted));
				// Writes the certificate as PEM, base64 with line breaks between the markers;
				// Dispose deletes the file.
				File.WriteAllText(_trusted, "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(certificate.RawData, Base64FormattingOptions.InsertLineBreaks) + "\n-----END CERTIFICATE-----\n");
				_listener.Start();
				// Serving runs in the background; connections made later are queued by the already
				// started listener.
				Task.Run(() => Serve(certificate));
			}

			public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

			public int Requests => _requests;

			private async Task Serve(X509Certificate2 certificate)
			{
				while (true)
				{
					TcpClient client;
					try
					{
						// Stop in Dispose makes the pending accept throw, which ends the loop.
						client = await _listener.AcceptTcpClientAsync();
					}
					catch (Exception)
					{
						return;
					}

					using (client)
					using (var tls = new SslStream(client.GetStream()))
					{
						await tls.AuthenticateAsServerAsync(certificate, false, SslProtocols.Tls12, false);
						var reader = new StreamReader(tls, Encoding.ASCII);
						string line;
						int length = 0;
						// Headers are read up to the blank line; Substring(15) skips the 15
						// characters of "Content-Length:", so "Content-Length: 42" gives 42.
						while (!string.IsNullOrEmpty(line = reader.ReadLine()))
							if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
								length = int.Parse(line.Substring(15).Trim());
						// The body is read and dropped so the request is fully consumed; with no
						// Content-Length, length stays 0.
						reader.ReadBlock(new char[length], 0, length);
						// Interlocked, because the serving task increments this while the test
						// reads it.
						Interlocked.Increment(ref _requests);

						// An unsigned token (alg none, empty part after the last dot) that is
						// issued now and expires one hour later.
						string idToken = Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Base64Url("{\"iss\":\"https://127.0.0.1/tenant-1/v2.0/\",\"sub\":\"user-1\",\"oid\":\"user-1\",\"tid\":\"tenant-1\",\"aud\":\"00000000-0000-0000-0000-000000000000\",\"tfp\":\"B2C_1_signin\",\"mainEmail\":\"ksiegowa@firma.pl\",\"iat\":"
							+ DateTimeOffset.UtcNow.ToUnixTimeSeconds() + ",\"exp\":" + DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds() + "}") + ".";
						byte[] body = Encoding.UTF8.GetBytes("{\"token_type\":\"Bearer\",\"scope\":\"https://lorvomex.onmicrosoft.com/00000000-0000-0000-0000-000000000000/User.Read\",\"expires_in\":3600,"
							+ "\"access_token\":\"access-1\",\"refresh_token\":\"refresh-1\",\"id_token\":\"" + idToken + "\",\"client_info\":\"" + Base64Url("{\"uid\":\"user-1-b2c_1_signin\",\"utid\":\"tenant-1\"}") + "\"}");
						// Only one request is answered per connection, since the client is
						// disposed after the reply, so the header tells the client to close.
						byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
						await tls.WriteAsync(head, 0, head.Length);
						await tls.WriteAsync(body, 0, body.Length);
					}
				}
			}

			private static X509Certificate2 MakeCertificate()
			{
				var random = new SecureRandom();
				var keys = new RsaKeyPairGenerator();
				keys.Init(new KeyGenerationParameters(random, 2048));
				AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
				var generator = new X509V3CertificateGenerator();
				var name = new X509Name("CN=127.0.0.1");
				generator.SetSerialNumber(BigInteger.One);
				generator.SetIssuerDN(name);
				generator.SetSubjectDN(name);
				generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
				generator.SetNotAfter(DateTime.UtcNow.AddDays(1));
				generator.SetPublicKey(pair.Public);
				// The IP subject alternative name lets the certificate match a host given as a
				// bare loopback IP.
				generator.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(new GeneralName(GeneralName.IPAddress, "127.0.0.1")));
				var store = new Pkcs12StoreBuilder().Build();
				// A password-protected PKCS#12 store lets the X509Certificate2 carry the private
				// key that AuthenticateAsServerAsync needs.
				store.SetKeyEntry("endpoint", new AsymmetricKeyEntry(pair.Private),
					new[] { new X509CertificateEntry(generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private, random))) });
				using (var pfx = new MemoryStream())
				{
					store.Save(pfx, "endpoint".ToCharArray(), random);
					return new X509Certificate2(pfx.ToArray(), "endpoint");
				}
			}

			public void Dispose()
			{
				_listener.Stop();
				File.Delete(_trusted);
			}
		}

		/// <summary>
		/// In place of the sign-in window and its web views (WebView2): the user signs in, and the B2C
		/// page redirects with an authorization code and the request's state.
		/// </summary>
		internal sealed class SignInWindow : ICustomWebUIFactory, ICustomWebUiDisposable, IAuthenticatedWebViewFactory
		{
			/// <summary>
			/// Counts calls to AcquireAuthorizationCodeAsync, one per sign-in shown.
			/// </summary>
			public int Shown;

			public ICustomWebUiDisposable CreateCustomWebUI(string userDataFolder, string userAgentName = null, string domain = null) => this;

			public Task<Uri> AcquireAuthorizationCodeAsync(Uri authorizationUri, Uri redirectUri, CancellationToken cancellationToken)
			{
				Shown++;
				string state = System.Web.HttpUtility.ParseQueryString(authorizationUri.Query)["state"];
				// Echoes the request's state so the redirect matches its request; the code is
				// fixed because the endpoint answers every request alike.
				return Task.FromResult(new Uri(redirectUri + "?code=code-1&state=" + Uri.EscapeDataString(state)));
			}

			public string CacheFolder => Path.GetTempPath();

			public int ActiveWebViewCount => 0;

			public Task<IWebView> CreateWebViewAsync(Action<IWebView> customInitializer = null) => throw new NotSupportedException();

			public Task CloseAllWebViewsAsync() => Task.FromResult(0);

			public Task LogoutFromAllWebViewsAsync() => Task.FromResult(0);

			public void UnDisposeOnLogin()
			{
			}

			public Task StartCacheRefreshAsync() => Task.FromResult(0);

			public void StopCacheRefresh()
			{
			}

			public void Dispose()
			{
			}
		}
	}
}
