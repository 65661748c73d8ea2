using System;

namespace PrilaDex.Common.Metadata.API.Extensions
{
    /// <summary>
    /// Kinds of value types the metadata forms tell apart (alignment, masks, editors): a nullable
    /// type counts as its underlying type.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>The underlying type of a nullable type, else the type itself.</summary>
        public static Type GetBaseType(this Type type)
        {
            if (type == null)
                return null;

            return Nullable.GetUnderlyingType(type) ?? type;
        }

        public static bool IsInteger(this Type type)
        {
            switch (Type.GetTypeCode(type.GetBaseType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsFloating(this Type type)
        {
            switch (Type.GetTypeCode(type.GetBaseType()))
            {
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsNumeric(this Type type)
        {
            return type.IsInteger() || type.IsFloating();
        }
    }
}
