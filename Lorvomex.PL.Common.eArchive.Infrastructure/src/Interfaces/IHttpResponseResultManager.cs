/*
 * Declares the asynchronous step that turns an HttpResponseMessage into a TResultObject using the
 * given serializer.
 */
using Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces
{
    public interface IHttpResponseResultManager
    {
        Task<TResultObject> GetResponseResultAsync<TResultObject>(HttpResponseMessage response, ISerializer serializer);
    }
}
