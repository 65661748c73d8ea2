/*
 * Serializes the DTO once, during construction, into Query, so later changes to the DTO are not
 * reflected.
 */
namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Requests.Base
{
    public abstract class RestApiRequestQueryBase<T> : RestApiRequestBase<T>
    {
        protected RestApiRequestQueryBase(T DTO) : base(DTO)
        {
            var restRequestQueryString = SerializeObject(DTO);
            this.query = restRequestQueryString;
        }
    }
}
