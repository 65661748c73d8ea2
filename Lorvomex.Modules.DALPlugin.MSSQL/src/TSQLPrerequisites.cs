/*
 * Turns query-model enums and ADO.NET column metadata into T-SQL text fragments through static
 * methods that keep no state. SQLOperators maps comparison, aggregate and logical enums to
 * operator, function and keyword text. TypesRemaper maps a DataColumn's .NET type, length and
 * caption to a column type, and SQLICoder hands back its input unchanged.
 */
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using System;
using System.Data;

namespace Lorvomex.Modules.DALPlugin.MSSQL {
    public class SQLOperators {
        /// <summary>
        /// Returns the operator padded with one space on each side, so the caller can join column
        /// and value directly. StartsWith, Contains and EndsWith all yield like, which leaves the
        /// placement of % to the caller, and IsNull and IsNotNull yield is and is not, so the
        /// caller supplies the NULL. Any value not listed falls to the default and gives = instead
        /// of throwing, unlike RemapAggr and RemapLogic.
        /// </summary>
        public static string RemapOp( SSOperationType o ) {
            switch (o) {
                case SSOperationType.Equal:
                    return " = ";
                case SSOperationType.Greater:
                    return " > ";
                case SSOperationType.GreaterOrEqual:
                    return " >= ";
                case SSOperationType.Less:
                    return " < ";
                case SSOperationType.LessOrEqual:
                    return " <= ";
                case SSOperationType.NotEqual:
                    return " <> ";
                case SSOperationType.In:
                case SSOperationType.VariableSizeArray:
                    return " in ";
                case SSOperationType.NotIn:
                    return " not in ";
                case SSOperationType.Like:
                    return " like ";
                case SSOperationType.NotLike:
                    return " not like ";
                case SSOperationType.IsNull:
                    return " is ";
                case SSOperationType.IsNotNull:
                    return " is not ";
                case SSOperationType.StartsWith:
                    return " like ";
                case SSOperationType.Contains:
                    return " like ";
                case SSOperationType.EndsWith:
                    return " like ";
                case SSOperationType.Reserved:
                    return " kopytko ";
                default:
                    return " = ";
            }
        }

        /// <summary>
        /// Returns the bare lower-case function name with no spaces or parentheses; for example,
        /// AggregateType.max gives max, and the caller wraps the column itself. Any other value
        /// throws DALException.
        /// </summary>
        public static string RemapAggr( AggregateType aT )
        {
            switch (aT)
            {
                case AggregateType.count:
                    return "count";
                case AggregateType.sum:
                    return "sum";
                case AggregateType.max:
                    return "max";
                case AggregateType.min:
                    return "min";
                case AggregateType.avg:
                    return "avg";
                default:
                    throw new DALException("Nieznany typ funkcji agregującej");
            }
        }

        /// <summary>
        /// Returns AND or OR without surrounding spaces, so the caller must add them. A condition
        /// with no operator of its own (None) is joined with AND. An unknown value throws
        /// DALException.
        /// </summary>
        public static string RemapLogic( SSLogic l)
        {
            switch (l)
            {
                case SSLogic.None:
                case SSLogic.And:
                    return "AND";
                case SSLogic.Or:
                    return "OR";
                default:
                    throw new DALException("Nieznany typ funkcji logicznej");
            }
        }
    }

    public class SQLICoder {
       /// <summary>
       /// Returns s2c unchanged whatever hash is, so a null input comes back as null; the
       /// one-argument overload passes false.
       /// </summary>
       public static string ci( string s2c, bool hash ) {
           return s2c;
        }

        public static string ci( string s2c ) {
            return ci(s2c, false);
        }
    }
    public class TypesRemaper {
            /// <summary>
            /// Chooses the type from DataType.FullName, so only the exact listed types match;
            /// anything else, for example System.Byte[] or System.Single, becomes varbinary(max).
            /// </summary>
            public static string Remap(DataColumn col) {
                switch (col.DataType.FullName) {
                case "System.Char":
                    return "nchar(1)";
                case "System.DateTime":
                    // The test is a case- and culture-sensitive prefix check on Caption, which
                    // defaults to ColumnName; a DateTime column captioned TSCreated becomes
                    // timestamp, and one captioned Created becomes datetime.
                    if (col.Caption.StartsWith("TS")) return "timestamp";
                    else return "datetime";
                case "System.Boolean":
                    return "bit";
                case "System.String":
                    // Lengths from 1 to 4000 keep a sized nvarchar, so MaxLength 50 gives
                    // nvarchar(50); the DataColumn default of -1 and anything above 4000, such as
                    // 4001, give NVARCHAR(MAX).
                    if (col.MaxLength > 0 && col.MaxLength < 4001)
                        return EVRIVIKUtility.FormatString("nvarchar({0})", col.MaxLength);
                    else return "NVARCHAR(MAX)"; 
                case "System.Guid":
                    return "uniqueidentifier";
                case "System.Double":
                    return "float";
                case "System.Decimal":
                    return "decimal (29,6)";
                case "System.Int32":
                    return "int";
                case "System.Int64":
                    return "bigint";
                case "System.Int16":
                    return "smallint";
                case "System.Byte":
                    return "TinyInt";
                default: 
                    return "varbinary(max)";
                 }
            }
        }
}
