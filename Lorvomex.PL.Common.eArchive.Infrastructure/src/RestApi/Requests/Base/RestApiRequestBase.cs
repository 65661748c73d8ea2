/*
 * Base for REST request objects that keep a DTO and expose its serialized form through Query,
 * while each derived class supplies the RequestQuery URL template.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Requests.Base
{
    public abstract class RestApiRequestBase<T> : IRestApiRequest<T>
    {
        abstract public string RequestQuery { get; }
        /// <summary>
        /// Assigned by derived constructors; Query returns null if none sets it.
        /// </summary>
        protected string query;
        public string Query
        {
            get
            {
                return this.query;
            }
        }

        protected T DTO;
        internal T GetDTO
        {
            get
            {
                return this.DTO;
            }
        }

        public string Uri { get; }

        protected RestApiRequestBase()
        { }
        protected RestApiRequestBase(T DTO)
        {
            this.DTO = DTO;
        }

        /// <summary>Serializes provided object (DTO in Request class) to JSON format.</summary>
        /// <param name="obj">Object to serialize</param>
        /// <returns>Serialized object in JSON format</returns>
        protected virtual string SerializeObject(T obj)
        {
            // Dates are written as yyyy-MM-dd only, so any time of day in a DTO DateTime is left
            // out of the JSON.
            return JsonConvert.SerializeObject(obj, new JsonConverter[] 
            { new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd"} });
        }
    }
}
