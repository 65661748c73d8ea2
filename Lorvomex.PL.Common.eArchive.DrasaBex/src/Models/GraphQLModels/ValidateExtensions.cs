using System;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels
{
    /// <summary>
    /// The check DrasaBex.Attachments makes of an enum value before it uses it.
    /// </summary>
    public static class ValidateExtensions
    {
        /// <summary>
        /// True when the value is a named member of its enum.
        /// </summary>
        public static bool IsDefined<TEnum>(TEnum value) where TEnum : struct
        {
            return Enum.IsDefined(typeof(TEnum), value);
        }
    }
}
