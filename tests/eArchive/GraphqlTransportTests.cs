/*
 * Runs one GraphQL round trip against an HttpListener on a loopback port. A background task
 * accepts a single request, records its method, headers and JSON body, and replies with a fixed
 * body whose data field is null and whose errors array holds one entry. The client is created with
 * the same address, a token and a fresh environment id. Its Query call is awaited before the
 * serving task, so the recorded values are set when the assertions read them. The listener is
 * stopped in finally, so a failing assertion does not leave the prefix registered.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests.eArchive
{
	/// <summary>
	/// The GraphQL transport against a local endpoint the test starts: the query a builder builds is
	/// POSTed as JSON with the bearer token and the environment id, and the answer (data and errors)
	/// is read back and judged by the DrasaBex response rules.
	/// </summary>
	public class GraphqlTransportTests
	{
		[Fact]
		public async Task QueryIsPostedAndItsAnswerAndErrorsAreRead()
		{
			int port = FreePort();
			var listener = new HttpListener();
			// HttpListener prefixes must end with "/", and the client below is given the same
			// address so its POST reaches this prefix.
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/graphql/");
			listener.Start();
			try
			{
				var environmentId = Guid.NewGuid();
				var query = new QueryQueryBuilder()
					.WithGetBitEnumValues(new GetBitEnumValuesResponseQueryBuilder().WithAllFields(), "LorvomexSystem");
				// The query is built before the request so the posted "query" field can be
				// compared with the builder's text character for character.
				string expectedText = query.Build();

				JObject posted = null;
				string authorization = null, environmentHeader = null, method = null;
				// Only one GetContextAsync is made, so this task serves exactly one request; the
				// captured variables are written here and read only after `await serve`.
				Task serve = Task.Run(async () =>
				{
					HttpListenerContext context = await listener.GetContextAsync();
					method = context.Request.HttpMethod;
					authorization = context.Request.Headers["Authorization"];
					environmentHeader = context.Request.Headers[GraphqlClientApi.EnvironmentIdHeaderName];
					using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
						posted = JObject.Parse(await reader.ReadToEndAsync());

					// The status is 200 yet the body carries an errors entry, so the error has to
					// be found in the body rather than in the HTTP status.
					byte[] answer = Encoding.UTF8.GetBytes(
						"{\"data\":{\"GetBitEnumValues\":null},\"errors\":[{\"message\":\"Brak uprawnień\",\"extensions\":{\"code\":\"UNAUTHORIZED\",\"data\":{\"code\":\"UNAUTHORIZED\"}}}]}");
					context.Response.StatusCode = 200;
					context.Response.ContentType = "application/json";
					await context.Response.OutputStream.WriteAsync(answer, 0, answer.Length);
					context.Response.Close();
				});

				var client = new GraphqlClientApi(new Uri("http://127.0.0.1:" + port + "/graphql/"), "token-1", environmentId);
				GraphqlResponse<Query> response = await client.Query(query);
				// Awaiting here makes sure the handler has finished writing method, headers and
				// body, and it rethrows any exception raised inside the handler.
				await serve;

				Assert.Equal("POST", method);
				Assert.Equal("Bearer token-1", authorization);
				Assert.Equal(environmentId.ToString(), environmentHeader);
				Assert.Equal(expectedText, (string)posted["query"]);
				// A plain string argument is written inline as a quoted literal, not declared as a
				// variable.
				Assert.Contains("GetBitEnumValues(EnumName: \"LorvomexSystem\")", expectedText);

				Assert.Single(response.Errors);
				Assert.Equal("UNAUTHORIZED", response.Errors[0].Extensions.Code);
				Assert.True(response.IsError());
				// Pins the exact text GetExceptionMessage builds from the error message and the
				// extension code, including the leading space.
				Assert.Equal(" Message: , Brak uprawnień Code: UNAUTHORIZED", response.GetExceptionMessage());
			}
			finally
			{
				listener.Stop();
			}
		}

		/// <summary>
		/// Binding to port 0 lets the OS pick a free loopback port; the probe is stopped so the
		/// HttpListener can register that port.
		/// </summary>
		private static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}
	}
}
