/*
 * Declares GET, POST and PUT sends that return the HttpResponseMessage without decoding it. Each
 * verb comes in two forms: one takes a host Uri, a relative request URI and optional extra
 * headers, and the other takes an existing HttpClient and no headers. POST and PUT also take a
 * typed body, and every method takes a serializer. IHttpResponseResultManager declares the later
 * step that turns a response into a typed result.
 */
using Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces
{
    public interface IHttpRequestManager
    {
        Task<HttpResponseMessage> SendGetRequestAsync(Uri host, string requestUri, ISerializer serializer, IDictionary<string, string> headers = null);
        Task<HttpResponseMessage> SendGetRequestAsync(HttpClient client, string requestUri, ISerializer serializer);
        Task<HttpResponseMessage> SendPostRequestAsync<TObject>(Uri host, string requestUri, TObject postObject, ISerializer serializer, IDictionary<string, string> headers = null);
        Task<HttpResponseMessage> SendPostRequestAsync<TObject>(HttpClient client, string requestUri, TObject postObject, ISerializer serializer);
        Task<HttpResponseMessage> SendPutRequestAsync<TObject>(Uri host, string requestUri, TObject postObject, ISerializer serializer, IDictionary<string, string> headers = null);
        Task<HttpResponseMessage> SendPutRequestAsync<TObject>(HttpClient client, string requestUri, TObject postObject, ISerializer serializer);
    }
}
