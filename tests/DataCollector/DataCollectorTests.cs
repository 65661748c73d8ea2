/*
 * Runs the data collector client end to end against an HttpListener on a free loopback port. A
 * definition file in the collector's folder points at /test and /definition, and the served
 * definition replaces the file's one and sends the action to /collect instead of /old. A Windows
 * Forms timer fills in and submits the action's form, and the test then checks the posted JSON and
 * the saved data2.xml. Any existing definition.xml and data2.xml are kept first, then restored or
 * deleted in finally, and the folder is removed if the test created it and left it empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PrilaDex.LorvomexDataCollector.Client;
using PrilaDex.LorvomexDataCollector.Client.UI;
using Backend.Tests.UI;
using Xunit;

namespace Backend.Tests.DataCollector
{
	/// <summary>
	/// The data collector (PrilaDex.LorvomexDataCollector.Client) reads its definition from definition.xml in its folder under the
	/// common application data, checks the service, fetches the current definition from the
	/// definition's URL, asks for the action's form and posts the data to the action's target. The
	/// definition's URLs point at an HttpListener the test runs on 127.0.0.1.
	/// </summary>
	[Collection("sessions")]
	public class DataCollectorTests
	{
		static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Vendor", "LorvomexDataCollector");

		/// <summary>
		/// Binding port 0 makes the system choose a free loopback port, which is read back from the
		/// endpoint; the probe is stopped at once so the HttpListener below can use that port.
		/// </summary>
		static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>
		/// Builds the collector definition: Test and Definition URLs under baseUrl, and one
		/// required CONTACT action posting to target. Email is a required field with a regex check,
		/// and the form title is passed in so the test can tell the file's definition from the
		/// served one.
		/// </summary>
		static string Definition(string baseUrl, string target, string title)
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
				+ "<CollectorDefinition Test=\"" + baseUrl + "test\" Definition=\"" + baseUrl + "definition\">"
				+ "<Action Required=\"true\" Products=\"KP,FK\" Versions=\"All\" BlockingVersions=\"Demo\" Code=\"CONTACT\" Target=\"" + target + "\">"
				+ "<Field Name=\"Email\" Label=\"E-mail\" Required=\"true\" Type=\"String\" Validation=\"^[^@]+@[^@]+$\" />"
				+ "<Field Name=\"Firma\" Label=\"Firma\" Required=\"false\" Type=\"String\" />"
				+ "<Form Title=\"" + title + "\" Width=\"400\">"
				+ "<Row><Column><Label Text=\"Dane kontaktowe\" Size=\"10\" /></Column></Row>"
				+ "<Row><Column><Field Name=\"Email\" /><Field Name=\"Firma\" /></Column></Row>"
				+ "<Row><Column><Submit Text=\"Wyślij\" /><Cancel Text=\"Anuluj\" /></Column></Row>"
				+ "</Form></Action></CollectorDefinition>";
		}

		class Received
		{
			public string Method;
			public string Path;
			public string ContentType;
			public string Body;
		}

		[Fact]
		public void DefinitionIsReadAndTheFormDataIsPostedToTheActionTarget()
		{
			int port = FreePort();
			string baseUrl = "http://127.0.0.1:" + port + "/";
			List<Received> received = new List<Received>();

			// Fetched from the service: its action posts to /collect (the file's one to /old).
			string served = Definition(baseUrl, baseUrl + "collect", "Dane kontaktowe (serwis)");

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(baseUrl);
			listener.Start();
			// The server thread answers each request in turn and records its method, path, content
			// type and body under a lock, because the test reads that list from its own thread.
			Thread server = new Thread(() =>
			{
				// Bounded: at most 20 requests, the listener is stopped when the test ends.
				for (int i = 0; i < 20; i++)
				{
					HttpListenerContext ctx;
					// GetContext throws once the listener is stopped in finally, and that ends the
					// thread.
					try { ctx = listener.GetContext(); }
					catch (Exception) { return; }
					string body;
					using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
						body = reader.ReadToEnd();
					lock (received)
						received.Add(new Received { Method = ctx.Request.HttpMethod, Path = ctx.Request.Url.AbsolutePath, ContentType = ctx.Request.ContentType, Body = body });
					string answer;
					// The definition is answered as the XML wrapped in a JSON string by
					// SerializeObject; /collect gets a success object whose contact id, C-77,
					// later shows up in data2.xml.
					if (ctx.Request.Url.AbsolutePath == "/definition")
						answer = JsonConvert.SerializeObject(served);
					else if (ctx.Request.Url.AbsolutePath == "/collect")
						answer = "{\"success\":true,\"contactId\":\"C-77\",\"message\":[]}";
					else
						answer = "ok";
					byte[] bytes = Encoding.UTF8.GetBytes(answer);
					ctx.Response.ContentLength64 = bytes.Length;
					ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
					ctx.Response.Close();
				}
			}) { IsBackground = true };
			server.Start();

			// The existing files are kept in memory so the finally block can put back whatever was
			// there before the test.
			bool folderExisted = Directory.Exists(Folder);
			Dictionary<string, byte[]> saved = new Dictionary<string, byte[]>();
			foreach (string name in new[] { "definition.xml", "data2.xml" })
			{
				string path = Path.Combine(Folder, name);
				if (File.Exists(path))
					saved[name] = File.ReadAllBytes(path);
			}
			// Ticks every 50 ms on the Windows Forms message loop; its handler looks for an open
			// XActionForm while PerformDataCollection is still running.
			System.Windows.Forms.Timer filler = new System.Windows.Forms.Timer { Interval = 50 };
			try
			{
				Directory.CreateDirectory(Folder);
				File.WriteAllText(Path.Combine(Folder, "definition.xml"), Definition(baseUrl, baseUrl + "old", "Dane kontaktowe"), Encoding.UTF8);
				// data2.xml is removed so the action counts as not yet collected, and the later
				// check of its Version element sees only this run.
				File.Delete(Path.Combine(Folder, "data2.xml"));

				// The client reads the file, sees the service answer and takes the served definition.
				LorvomexDataCollectorApplicationClient client = new LorvomexDataCollectorApplicationClient();
				lock (received)
				{
					Assert.Contains(received, r => r.Method == "GET" && r.Path == "/test");
					Assert.Contains(received, r => r.Method == "GET" && r.Path == "/definition");
				}
				Assert.Contains("Dane kontaktowe (serwis)", File.ReadAllText(Path.Combine(Folder, "definition.xml")));

				// The action's form is filled in and sent as a person would.
				string formTitle = null;
				filler.Tick += (s, e) =>
				{
					XActionForm form = Application.OpenForms.OfType<XActionForm>().FirstOrDefault();
					if (form == null || !form.Visible)
						return;
					// Stopped before the form is filled, so the form is filled and submitted once
					// even if further ticks come while it is still open.
					filler.Stop();
					formTitle = form.Text;
					List<TextBox> boxes = Ui.All<TextBox>(form).ToList();
					Assert.Equal(2, boxes.Count);
					boxes[0].Text = "jan.kowalski@example.com";
					boxes[1].Text = "Zażółć Sp. z o.o.";
					Ui.All<Button>(form).First(b => b.Text == "Wyślij").PerformClick();
				};
				filler.Start();

				ECollectionResult result = client.PerformDataCollection(null, "KP", "KP-0001-2345", ESerialNumberKind.Regular);
				filler.Stop();

				Assert.Equal(ECollectionResult.Continue, result);
				Assert.Equal("Dane kontaktowe (serwis)", formTitle);
				Received post;
				lock (received)
				{
					Assert.DoesNotContain(received, r => r.Path == "/old");
					post = Assert.Single(received, r => r.Method == "POST");
				}
				Assert.Equal("/collect", post.Path);
				Assert.StartsWith("application/json", post.ContentType);
				JObject sent = JObject.Parse(post.Body);
				Assert.Equal("KP", (string)sent["AppCode"]);
				Assert.Equal("KP-0001-2345", (string)sent["SerialNumbers"]);
				Assert.Equal("Regular", (string)sent["SerialNumberKind"]);
				// Polish letters are sent without their marks.
				Assert.Equal("Email~~303~~jan.kowalski@example.com~~007~~Firma~~303~~Zazolc Sp. z o.o.", (string)sent["Parameters"]);

				// What was sent is kept, marked sent with the contact id the service gave.
				XElement data = XElement.Load(Path.Combine(Folder, "data2.xml"));
				XElement version = data.Descendants("Version").Single();
				Assert.Equal("true", (string)version.Attribute("Sent"));
				Assert.Equal("C-77", (string)version.Attribute("ClientId"));
				Assert.Equal(baseUrl + "collect", (string)version.Attribute("Target"));

				// Once collected, the action is not asked for again.
				Assert.Equal(ECollectionResult.Continue, client.PerformDataCollection(null, "KP", "KP-0001-2345", ESerialNumberKind.Regular));
				lock (received)
					Assert.Single(received, r => r.Method == "POST");
			}
			finally
			{
				filler.Dispose();
				listener.Stop();
				listener.Close();
				foreach (string name in new[] { "definition.xml", "data2.xml" })
				{
					string path = Path.Combine(Folder, name);
					if (saved.ContainsKey(name))
						File.WriteAllBytes(path, saved[name]);
					else if (File.Exists(path))
						File.Delete(path);
				}
				// The folder is deleted only if this test made it and nothing else is left in it.
				if (!folderExisted && Directory.Exists(Folder) && !Directory.EnumerateFileSystemEntries(Folder).Any())
					Directory.Delete(Folder);
			}
		}
	}
}
