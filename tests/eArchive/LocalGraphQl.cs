using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Backend.Tests.eArchive
{
	/// <summary>
	/// A local GraphQL endpoint in place of the cloud API: every POSTed query is kept (with the
	/// Authorization header it came with), and answered with the "data" the test gives for it. A file
	/// upload (a multipart request) keeps the names of its files too.
	/// </summary>
	internal sealed class LocalGraphQl : IDisposable
	{
		private readonly HttpListener _listener = new HttpListener();

		public LocalGraphQl(Func<string, string> dataForQuery)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/graphql/";
			probe.Stop();
			_listener.Prefixes.Add(Address);
			_listener.Start();
			Task.Run(async () =>
			{
				while (true)
				{
					HttpListenerContext context;
					try
					{
						context = await _listener.GetContextAsync();
					}
					catch (Exception)
					{
						return;
					}

					Authorization = context.Request.HttpMethod + " " + context.Request.Headers["Authorization"];
					string body;
					using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
						body = await reader.ReadToEndAsync();
					// A multipart request's "operations" part is the query's JSON, on a line of its own.
					bool upload = context.Request.ContentType?.StartsWith("multipart/") == true;
					string query = (string)JObject.Parse(upload ? body.Split('\n').First(l => l.StartsWith("{\"query\"")) : body)["query"];
					lock (Queries)
					{
						Queries.Add(query);
						if (upload)
							Files.AddRange(Regex.Matches(body, "filename=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value));
					}
					byte[] answer = Encoding.UTF8.GetBytes("{\"data\":" + dataForQuery(query) + "}");
					context.Response.ContentType = "application/json";
					await context.Response.OutputStream.WriteAsync(answer, 0, answer.Length);
					context.Response.Close();
				}
			});
		}

		public string Address { get; }

		public List<string> Queries { get; } = new List<string>();

		/// <summary>The names of the files uploaded, in the order they came.</summary>
		public List<string> Files { get; } = new List<string>();

		/// <summary>The method and Authorization header of the last request, e.g. "POST Bearer token".</summary>
		public string Authorization { get; private set; }

		public void Dispose() => _listener.Stop();
	}
}
