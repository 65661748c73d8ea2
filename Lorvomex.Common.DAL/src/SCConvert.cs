/*
 * Maps a .NET type to a DbType through a chain of exact type comparisons. The input is normalized
 * first: null returns Object, Nullable<T> is unwrapped to T, and an enum is replaced by its
 * underlying integer type. For example, int?, an int-based enum and a nullable int-based enum all
 * give DbType.Int32.
 */
using System;
using System.Data;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Conversions between .NET column types and database types used by the DAL and its plugins.
    /// </summary>
    public static class SCConvert
    {
        /// <summary>
        /// DbType for a DataColumn.DataType; a type with no database counterpart gives DbType.Object.
        /// </summary>
        public static DbType GetDbType(Type type)
        {
            if (type == null)
                return DbType.Object;
            // GetUnderlyingType returns null for a non-nullable type, hence the fallback to the
            // type itself. Unwrapping before the enum check lets a nullable enum reach its integer
            // type.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
                type = Enum.GetUnderlyingType(type);

            // These are exact matches, so a derived type never matches a listed one.
            if (type == typeof(string)) return DbType.String;
            if (type == typeof(char)) return DbType.StringFixedLength;
            if (type == typeof(Guid)) return DbType.Guid;
            if (type == typeof(bool)) return DbType.Boolean;
            if (type == typeof(byte)) return DbType.Byte;
            if (type == typeof(sbyte)) return DbType.SByte;
            if (type == typeof(short)) return DbType.Int16;
            if (type == typeof(ushort)) return DbType.UInt16;
            if (type == typeof(int)) return DbType.Int32;
            if (type == typeof(uint)) return DbType.UInt32;
            if (type == typeof(long)) return DbType.Int64;
            if (type == typeof(ulong)) return DbType.UInt64;
            if (type == typeof(decimal)) return DbType.Decimal;
            if (type == typeof(double)) return DbType.Double;
            if (type == typeof(float)) return DbType.Single;
            if (type == typeof(DateTime)) return DbType.DateTime;
            if (type == typeof(DateTimeOffset)) return DbType.DateTimeOffset;
            if (type == typeof(TimeSpan)) return DbType.Time;
            if (type == typeof(byte[])) return DbType.Binary;
            // Anything not listed, such as object or int[], ends here.
            return DbType.Object;
        }
    }
}
