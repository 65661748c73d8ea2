// Stand-in for the vendor's online licence server. The real server hands out signed licences for
// registered targets, trial licences and server info, and takes registration data; it is the vendor's
// and is not here. This stand-in listens at the service address and refuses every request with
// 404 Not Found, which the licencing client (060 RestServiceClientBase) reports as LICENCE_NOT_FOUND:
// no licence, no trial, no registration is ever given or taken.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace PrilaDex.OnlineLicencing.Server
{
    public sealed class LicenceServer : IDisposable
    {
        /// <summary>
        /// The text of every answer.
        /// </summary>
        public const string RefusalMessage = "Nie znaleziono licencji.";

        private readonly HttpListener listener = new HttpListener();

        /// <param name="address">The service address to listen at, ending with '/', e.g. http://localhost:8080/OnlineLicencing/.</param>
        public LicenceServer(string address)
        {
            listener.Prefixes.Add(address.EndsWith("/") ? address : address + "/");
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        private void OnRequest(IAsyncResult asyncResult)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(asyncResult);
            }
            catch (Exception error) when (error is HttpListenerException || error is ObjectDisposedException || error is InvalidOperationException)
            {
                // The listener was closed.
                return;
            }

            listener.BeginGetContext(OnRequest, null);
            Refuse(context);
        }

        private static void Refuse(HttpListenerContext context)
        {
            // The request body (registration data) is read and dropped.
            context.Request.InputStream.CopyTo(Stream.Null);

            byte[] body = Encoding.UTF8.GetBytes(RefusalMessage);
            context.Response.StatusCode = (int)HttpStatusCode.NotFound;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
