using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lorvomex.PL.Common.eArchive.API.Tools
{
    /// <summary>
    /// Klasa służąca do prostego przekształcania wartości typu EnumMemberAttribute, do normalnego stringa i 
    /// odwrotnie.
    /// </summary>
    public class EnumMemberSerializer
    {
        /// <summary>
        /// Metoda wymagana w sytuacjach, gdy chcemy, żeby w xml-u wystąpiła wartość wygenerowana na podstawie atrybutu EnumMember-ra.
        /// Mechanizm serializacji w formacie xml ma problem z serializacją EnumMembera, więc trzeba do tego wykorzystać tą klasę.
        /// </summary>
        /// <param name="value">Wartość typu enum</param>
        /// <returns>Zwraca wartość wynikającą z atrybutu EnumMember-a.</returns>
        public static string ToString<T>(T value)
        {
            // Null returns null. A non-nullable enum value never takes this branch.
            if (value == null)
                return null;

            // StringEnumConverter writes the EnumMember name if present, otherwise the member
            // name. Stripping quotes leaves plain text. An undefined numeric value is written as a
            // number.
            return JsonConvert.SerializeObject(value, new StringEnumConverter()).Replace("\"", String.Empty);
        }

        /// <summary>
        /// Metoda wymagana w sytuacjach, gdy chcemy, przekonwertować wartość wygenerowana na podstawie atrybutu EnumMember-ra,
        /// na odpowiednią wartość w typie enuma.
        /// </summary>
        /// <returns>Zwraca typ generycki, który przypisany będzie do zwaraćanej wartości.</returns>
        public static T ToEnum<T>(string value)
        {
            // Null returns default(T), which is the enum's zero value.
            if (value == null)
                return default(T);

            // The value is wrapped in quotes to form a JSON string. An unknown name throws
            // JsonSerializationException.
            return JsonConvert.DeserializeObject<T>("\"" + value + "\"", new JsonSerializerSettings { Converters = { new StringEnumConverter() } });
        }
    }
}
