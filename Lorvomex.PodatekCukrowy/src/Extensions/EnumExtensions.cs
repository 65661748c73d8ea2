/*
 * Extension helpers that turn a string into an enum value and read the EnumDescription text of an
 * enum member.
 */
using System;

namespace Lorvomex.PodatekCukrowy.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Parsing ignores case, so "active" and "Active" give the same member; Enum.Parse throws
        /// for text that matches no member.
        /// </summary>
        public static T ToEnum<T>(this string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        public static string GetDescription(this Enum value)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException("value");
            }

            string description = value.ToString();
            // GetField needs a single defined member name; an undefined numeric value makes
            // ToString return digits, GetField return null, and this line throw.
            EnumDescription[] attributes = (EnumDescription[])value.GetType().GetField(description).GetCustomAttributes(typeof(EnumDescription), false);
            if (attributes != null && attributes.Length > 0)
            {
                description = attributes[0].Description;
            }

            return description;
        }
    }
}
