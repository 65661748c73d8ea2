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

        /// <summary>The type's default value: null for reference and nullable types.</summary>
        public static object Default(this Type type)
        {
            return type != null && type.IsValueType && Nullable.GetUnderlyingType(type) == null
                ? Activator.CreateInstance(type)
                : null;
        }

        public static bool CanBeNull(this Type type)
        {
            return type == null || !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
        }

        /// <summary>
        /// The nullable form of a value type when isNullable, else the type without Nullable.
        /// </summary>
        public static Type MakeNullable(this Type type, bool isNullable)
        {
            if (type == null)
                return null;

            var baseType = type.GetBaseType();
            return isNullable && baseType.IsValueType
                ? typeof(Nullable<>).MakeGenericType(baseType)
                : baseType;
        }

        /// <summary>
        /// The smallest value of a numeric type as decimal (the decimal range bounds the floating
        /// types); decimal.MinValue for other types.
        /// </summary>
        public static decimal MinValue(this Type type)
        {
            switch (Type.GetTypeCode(type.GetBaseType()))
            {
                case TypeCode.Byte: return byte.MinValue;
                case TypeCode.SByte: return sbyte.MinValue;
                case TypeCode.Int16: return short.MinValue;
                case TypeCode.UInt16: return ushort.MinValue;
                case TypeCode.Int32: return int.MinValue;
                case TypeCode.UInt32: return uint.MinValue;
                case TypeCode.Int64: return long.MinValue;
                case TypeCode.UInt64: return ulong.MinValue;
                default: return decimal.MinValue;
            }
        }

        /// <summary>
        /// The largest value of a numeric type as decimal (the decimal range bounds the floating
        /// types); decimal.MaxValue for other types.
        /// </summary>
        public static decimal MaxValue(this Type type)
        {
            switch (Type.GetTypeCode(type.GetBaseType()))
            {
                case TypeCode.Byte: return byte.MaxValue;
                case TypeCode.SByte: return sbyte.MaxValue;
                case TypeCode.Int16: return short.MaxValue;
                case TypeCode.UInt16: return ushort.MaxValue;
                case TypeCode.Int32: return int.MaxValue;
                case TypeCode.UInt32: return uint.MaxValue;
                case TypeCode.Int64: return long.MaxValue;
                case TypeCode.UInt64: return ulong.MaxValue;
                default: return decimal.MaxValue;
            }
        }
    }
}
