using System;
using System.ComponentModel;
using System.Linq;

namespace Lorvomex.PL.Common.eArchive.DTO.Tools
{
	public static class EnumExtensions
	{
		/// <summary>
		/// Gets an attribute on an enum field value
		/// </summary>
		/// <typeparam name="TAttrType">The type of the attribute.</typeparam>
		/// <typeparam name="TValue">The type of the value.</typeparam>
		/// <param name="e">The Enum instance</param>
		/// <param name="f">The selector applied to the attribute.</param>
		public static TValue GetAttributeValue<TAttrType, TValue>(this Enum e, Func<TAttrType, TValue> f) where TAttrType : Attribute
		{
			// Reflects on the enum member whose name matches ToString; a value with no named
			// member, such as an undefined or combined flags value, has no such member and
			// indexing [0] throws.
			TAttrType attribute = e.GetType().GetMember(e.ToString())[0].GetCustomAttributes(typeof(TAttrType), false).Cast<TAttrType>().SingleOrDefault();

			// A member without the attribute yields default(TValue), so GetDescription returns
			// null rather than throwing.
			if (attribute == null)
				return default(TValue);

			return f(attribute);
		}

		/// <summary>
		/// Gets the Description for a enum field value
		/// </summary>
		/// <param name="e">The Enum instance</param>
		/// <returns>The Description</returns>
		public static string GetDescription(this Enum e)
		{
			return e.GetAttributeValue<DescriptionAttribute, string>(a => a.Description);
		}
	}
}
