using Lorvomex.Common.Defs.Tracing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Lorvomex.Common.Defs
{
	public static class ExtensionMethods
	{
        /// <summary>
        /// przykład użycia : myrnaEnum.GetAttributeValue<DescriptionAttribute, string>(x => x.Description);
        /// </summary>
        public static TValue GetAttributeValue<TAttrType, TValue>(
            this Enum e, Func<TAttrType, TValue> f) where TAttrType : Attribute
        {
            // The member is found by e.ToString(), so a value that names no single member, such as
            // a combination of flags, finds no member and indexing [0] throws.
            var attr = e.GetType().GetMember(e.ToString())[0].GetCustomAttributes(typeof(TAttrType), false) // Get the type of the Enum
                .Cast<TAttrType>()
                .SingleOrDefault();

            // A member without the attribute yields default(TValue), for example null for a string
            // description.
            if (attr == null)
                return default(TValue);

            return f(attr);
        }

        public static string GetDescription(this Enum e)
        {
            return e.GetAttributeValue<DescriptionAttribute, string>(a => a.Description);
        }

        /// <summary>
        /// Members whose description is missing or empty are skipped, so the sequence can be
        /// shorter than the enum; enumType must be an enum type for Enum.GetValues.
        /// </summary>
        public static IEnumerable<string> GetAllDescriptions(this Type enumType)
        {
            foreach (var enumItem in Enum.GetValues(enumType))
            {
                var val = ((Enum)enumItem).GetDescription();
                if (!string.IsNullOrEmpty(val))
                    yield return val;
            }
        }

		public static List<IIdentifier> ToIds<T>(this IEnumerable<T> identifiables) where T : IIdentifiable
		{
			var result = new List<IIdentifier>();
			foreach (var cur in identifiables)
			{
				var idable = (IIdentifiable)cur;
				result.Add(idable.Id);
			}
			return result;
		}

		/// <summary>
		/// Uznaje za pustą wersje puste lub o wartościach "0.0.0.0"
		/// </summary>
		public static bool IsEmptyVersion(this Version version)
		{
			return version == null || (version.Equals(new Version("0.0.0.0")));
		}
	}
}
