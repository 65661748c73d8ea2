using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Writes an input object property as its plain value (JSON null for null) and reads a plain
    /// value back into a parameter.
    /// </summary>
    public class QueryBuilderParameterConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(QueryBuilderParameter<T>).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            return (QueryBuilderParameter<T>)serializer.Deserialize<T>(reader);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
                writer.WriteNull();
            else
                serializer.Serialize(writer, ((QueryBuilderParameter<T>)value).Value, typeof(T));
        }
    }
}
