/*
 * Turns an HTTP response into a typed result by deserializing the body only when the status is 200
 * or 201. A null response, or any other status, including 204 and error codes, gives default: null
 * for reference types.
 */
using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;
using Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Managers
{
    public class HttpResponseResultLorvomexManager : IHttpResponseResultManager
    {
        public async Task<TResultObject> GetResponseResultAsync<TResultObject>(
            HttpResponseMessage response,
            ISerializer serializer)
        {
            if (response != null)
            {
                // The status is compared as a plain integer, so only these two exact codes read
                // the body.
                switch ((int)response.StatusCode)
                {
                    case 200:
                    case 201:
                        var result = await response.Content.ReadAsStringAsync();
                        return serializer.Deserialize<TResultObject>(result);
                }
            }
            return default;
        }
    }
}
