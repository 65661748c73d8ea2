/*
 * Implements ISerializer with Json.NET's static JsonConvert and its default settings, and reports
 * application/json as its content type.
 */
using Newtonsoft.Json;
using Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    public class NewtonsoftJsonSerializer : ISerializer
    {
        public string Content => "application/json";

        public T Deserialize<T>(string content) => JsonConvert.DeserializeObject<T>(content);

        public string Serialize(object obj) => JsonConvert.SerializeObject(obj);
    }
}
