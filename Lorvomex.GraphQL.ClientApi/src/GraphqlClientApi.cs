using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Lorvomex.GraphQL.ClientApi.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Transport of the cloud GraphQL API: POSTs the text a query builder builds (with its
    /// variables) as JSON to the endpoint, with the bearer token and, when given, the environment
    /// id, and reads the answer as a <see cref="GraphqlResponse{TData}"/>. A query that carries
    /// files (<see cref="GraphQlQueryBuilder.AddUpload"/>, <see cref="SendFile{T}"/>) goes as a
    /// GraphQL multipart request: the "operations" and "map" parts, then one part per file.
    /// </summary>
    public partial class GraphqlClientApi
    {
        /// <summary>
        /// Header that names the environment (organization or company) the request works in.
        /// </summary>
        public const string EnvironmentIdHeaderName = "EnvironmentId";

        private readonly Uri _endpoint;
        private readonly string _token;
        private readonly Guid? _environmentId;
        private X509Certificate2 _clientCertificate;

        public GraphqlClientApi(Uri endpoint, string token)
            : this(endpoint, token, null)
        {
        }

        /// <summary>
        /// A null environment id sends the request without one.
        /// </summary>
        public GraphqlClientApi(Uri endpoint, string token, Guid? environmentId)
        {
            _endpoint = endpoint ?? throw new ArgumentNullException(nameof(endpoint));
            _token = token;
            _environmentId = environmentId;
            RequestBuilder = new GraphqlRequestBuilder();
        }

        /// <summary>
        /// Extra parts of every request this client sends (cookies).
        /// </summary>
        public GraphqlRequestBuilder RequestBuilder { get; }

        /// <summary>
        /// Sends the following requests with the client certificate (authorization by token and
        /// certificate).
        /// </summary>
        public void ConfigureClientHandler(X509Certificate2 certificate)
        {
            _clientCertificate = certificate;
        }

        public Task<GraphqlResponse<Query>> Query(QueryQueryBuilder query)
        {
            return SendAsync<Query>(query);
        }

        public Task<GraphqlResponse<Mutation>> Mutation(MutationQueryBuilder mutation)
        {
            return SendAsync<Mutation>(mutation);
        }

        /// <summary>
        /// Sends the mutation that shares an invoice's attachments by e-mail.
        /// </summary>
        public Task<GraphqlResponse<Mutation>> SendInvoiceAttachmentsEmail(MutationQueryBuilder mutation)
        {
            return SendAsync<Mutation>(mutation);
        }

        /// <summary>
        /// Uploads one file with a mutation written as text: the metadata goes as the "$input"
        /// variable, and the file fills its "File" property (multipart request).
        /// </summary>
        public Task<GraphqlResponse<Mutation>> SendFile<T>(Stream stream, string fileName, T metadata, string query, string contentType)
        {
            var variables = new Dictionary<string, object> { { "input", metadata } };
            var upload = new GraphQlFileUpload(stream, "0", fileName);
            var map = new Dictionary<string, string[]> { { "0", new[] { "variables.input.File" } } };
            return PostMultipartAsync<Mutation>(query, variables, map, new[] { upload }, contentType);
        }

        /// <summary>
        /// Sends a mutation written as text with its "$input" variable.
        /// </summary>
        internal Task<GraphqlResponse<TData>> SendInputMutationAsync<TData>(string query, object input)
        {
            return PostJsonAsync<TData>(query, new Dictionary<string, object> { { "input", input } });
        }

        private Task<GraphqlResponse<TData>> SendAsync<TData>(GraphQlQueryBuilder builder)
        {
            string query = builder.Build();
            IDictionary<string, object> variables = builder.GetVariables();
            if (builder.Uploads.Count == 0)
                return PostJsonAsync<TData>(query, variables);

            // Each file fills the variable named after its request part.
            var map = builder.Uploads
                .GroupBy(u => u.FieldName)
                .ToDictionary(g => g.Key, g => new[] { "variables." + g.Key });
            foreach (var upload in builder.Uploads)
            {
                if (!variables.ContainsKey(upload.FieldName))
                    variables[upload.FieldName] = null;
            }

            return PostMultipartAsync<TData>(query, variables, map, builder.Uploads, null);
        }

        private async Task<GraphqlResponse<TData>> PostJsonAsync<TData>(string query, IDictionary<string, object> variables)
        {
            using (var content = new StringContent(SerializeOperation(query, variables), Encoding.UTF8, "application/json"))
            {
                return await PostAsync<TData>(content).ConfigureAwait(false);
            }
        }

        private async Task<GraphqlResponse<TData>> PostMultipartAsync<TData>(string query, IDictionary<string, object> variables, IDictionary<string, string[]> map, IEnumerable<GraphQlFileUpload> uploads, string contentType)
        {
            using (var content = new MultipartFormDataContent())
            {
                content.Add(new StringContent(SerializeOperation(query, variables), Encoding.UTF8), "\"operations\"");
                content.Add(new StringContent(JsonConvert.SerializeObject(map), Encoding.UTF8), "\"map\"");
                foreach (var upload in uploads)
                {
                    var fileContent = new StreamContent(upload.Content);
                    fileContent.Headers.ContentType = new MediaTypeHeaderValue(string.IsNullOrEmpty(contentType) ? "application/octet-stream" : contentType);
                    content.Add(fileContent, "\"" + upload.FieldName + "\"", "\"" + upload.FileName + "\"");
                }

                return await PostAsync<TData>(content).ConfigureAwait(false);
            }
        }

        private static string SerializeOperation(string query, IDictionary<string, object> variables)
        {
            var operation = new JObject
            {
                ["query"] = query,
                ["variables"] = variables == null || variables.Count == 0
                    ? new JObject()
                    : JObject.FromObject(variables, JsonSerializer.Create(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Include }))
            };
            return operation.ToString(Newtonsoft.Json.Formatting.None);
        }

        private async Task<GraphqlResponse<TData>> PostAsync<TData>(HttpContent content)
        {
            var handler = new HttpClientHandler { UseCookies = false };
            if (_clientCertificate != null)
            {
                handler.ClientCertificateOptions = ClientCertificateOption.Manual;
                handler.ClientCertificates.Add(_clientCertificate);
            }

            using (var client = new HttpClient(handler))
            using (var request = new HttpRequestMessage(HttpMethod.Post, _endpoint))
            {
                request.Content = content;
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                if (!string.IsNullOrEmpty(_token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);
                if (_environmentId.HasValue)
                    request.Headers.Add(EnvironmentIdHeaderName, _environmentId.Value.ToString());
                string cookies = RequestBuilder.GetCookieHeader();
                if (!string.IsNullOrEmpty(cookies))
                    request.Headers.Add("Cookie", cookies);

                using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    string body = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // A GraphQL server answers errors in the body (also with a 4xx/5xx status); a
                    // body that is no GraphQL answer is a transport failure.
                    GraphqlResponse<TData> result = null;
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(body))
                            result = JsonConvert.DeserializeObject<GraphqlResponse<TData>>(body);
                    }
                    catch (JsonException ex)
                    {
                        throw new GraphqlClientApiException((int)response.StatusCode, body, ex);
                    }

                    if (result == null || (result.Data == null && result.Errors == null && !response.IsSuccessStatusCode))
                        throw new GraphqlClientApiException((int)response.StatusCode, body, null);

                    return result;
                }
            }
        }
    }

    /// <summary>
    /// Cookies sent with every request of a <see cref="GraphqlClientApi"/>.
    /// </summary>
    public class GraphqlRequestBuilder
    {
        private readonly Dictionary<string, string> _cookies = new Dictionary<string, string>();

        /// <summary>
        /// Adds the cookie, or sets its value when a cookie of that name is already there.
        /// </summary>
        public GraphqlRequestBuilder AddCookie(string name, string value)
        {
            _cookies[name] = value;
            return this;
        }

        internal string GetCookieHeader()
        {
            return string.Join("; ", _cookies.Select(c => c.Key + "=" + c.Value));
        }
    }
}
