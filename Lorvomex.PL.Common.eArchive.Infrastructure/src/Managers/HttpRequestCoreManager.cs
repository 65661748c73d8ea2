/*
 * Sends GET, POST and PUT requests and returns the raw HttpResponseMessage without checking its
 * status. Each verb has two overloads. One builds a short-lived HttpClient from a host, optional
 * headers and the serializer's content type, hands it to the other overload and disposes it
 * afterwards. The other uses an HttpClient the caller supplies and owns. For POST and PUT, a body
 * that is already HttpContent goes out unchanged. Any other object is serialized into UTF-8
 * StringContent labelled with serializer.Content.
 */
using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;
using Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Managers
{
    public class HttpRequestCoreManager : IHttpRequestManager
    {
        /// <summary>
        /// Send Get request to API
        /// </summary>
        /// <param name="host">host of request.</param>
        /// <param name="requestUri">requestUri in http request.</param>
        public async Task<HttpResponseMessage> SendGetRequestAsync(
            Uri host,
            string requestUri,
            ISerializer serializer,
            IDictionary<string, string> headers = null)
        {
            
                // The await sits inside the using block, so the response has arrived before the
                // client is disposed. The response itself goes to the caller.
                using (HttpClient client = NewHttpClient(host, headers, serializer))
                {
                    return await SendGetRequestAsync(client, requestUri, serializer);
                }
            
        }

        public async Task<HttpResponseMessage> SendGetRequestAsync(
             HttpClient client,
             string requestUri,
             ISerializer serializer)
        {
            
                // ConfigureAwait(false) lets the continuation run on any thread. The POST and PUT
                // overloads do not use it, so they resume on the captured context.
                return await client.GetAsync(requestUri).ConfigureAwait(false);
            
        }

        /// <summary>
        /// Send POST Request to API
        /// </summary>
        /// <param name="host">host of request.</param>
        /// <param name="requestUri">requestUri in http request.</param>
        public async Task<HttpResponseMessage> SendPostRequestAsync<TObject>(
            Uri host,
            string requestUri,
            TObject postObject,
            ISerializer serializer,
            IDictionary<string, string> headers = null)
        {
            using (HttpClient client = NewHttpClient(host, headers, serializer))
            {
                return await this.SendPostRequestAsync(client, requestUri, postObject, serializer);
            }
        }

        public async Task<HttpResponseMessage> SendPostRequestAsync<TObject>(
            HttpClient client,
            string requestUri,
            TObject postObject,
            ISerializer serializer)
        {
            // The cast lets a caller pass ready-made content, such as a form or a stream, without
            // serializing it. Anything else becomes a serialized string body.
            var content = (postObject as HttpContent) ?? CreateContentFromObject(postObject, serializer);
           
                return await client.PostAsync(requestUri, content);
            
        }

        /// <summary>
        /// Send PUT Request to API
        /// </summary>
        /// <param name="host">host of request.</param>
        /// <param name="requestUri">requestUri in http request.</param>
        public async Task<HttpResponseMessage> SendPutRequestAsync<TObject>(
            Uri host,
            string requestUri,
            TObject postObject,
            ISerializer serializer,
            IDictionary<string, string> headers = null)
        {
            using (HttpClient client = NewHttpClient(host, headers, serializer))
            {
                return await this.SendPutRequestAsync<TObject>(client, requestUri, postObject, serializer);
            }
        }

        public async Task<HttpResponseMessage> SendPutRequestAsync<TObject>(
            HttpClient client,
            string requestUri,
            TObject postObject,
            ISerializer serializer)
        {
            var content = (postObject as HttpContent) ?? CreateContentFromObject(postObject, serializer);
           
                return await client.PutAsync(requestUri, content);
            
        }

        /// <summary>
        /// Builds a client whose base address is host, so a relative requestUri is resolved against
        /// it. The Accept header is taken from serializer.Content.
        /// </summary>
        private HttpClient NewHttpClient(Uri host, IDictionary<string, string> headers, ISerializer serializer)
        {
            var client = new HttpClient();
            client.BaseAddress = host;
            // MediaTypeWithQualityHeaderValue throws FormatException if serializer.Content is not
            // a valid media type string.
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(serializer.Content));
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    // DefaultRequestHeaders.Add throws for content headers such as Content-Type
                    // and for invalid names. Those must travel on the HttpContent instead.
                    client.DefaultRequestHeaders.Add(header.Key, header.Value);
                }
            }

            return client;
        }

        /// <summary>
        /// Serializes obj with the given serializer into a UTF-8 string body whose media type is
        /// serializer.Content.
        /// </summary>
        private HttpContent CreateContentFromObject<T>(T obj, ISerializer serializer)
        {
            return new StringContent(
                serializer.Serialize(obj),
                Encoding.UTF8,
                serializer.Content);
        }
    }
}
