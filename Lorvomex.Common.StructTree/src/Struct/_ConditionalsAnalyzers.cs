/*
 * Splits filter conditions into those a query can execute and those that must be checked in
 * memory, then evaluates the in-memory ones against an element's extended attribute values.
 * Analyze walks the condition tree recursively and appends to the two caller-supplied lists, which
 * must not be null. _ConditionFilter tests a condition set against attributes, either given as
 * objects or as stored rows whose string values it first decodes. _CoderUtil turns a value into a
 * string plus an assembly-qualified type name and back, and that round trip is what makes stored
 * attribute values comparable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    public static class _ConditionalsAnalyzer
    {
        /// <summary>
        /// Matches by table name with ordinal, case-sensitive equality, not by DataTable identity.
        /// </summary>
        private static bool TableInGroup(IEnumerable<DataTable> group, string table)
        {
            foreach (DataTable dt in group)
                if (dt.TableName == table)
                    return true;
            return false;
        }

        /// <summary>
        /// A column matches only when both its table's name and its own name are equal to the ones
        /// given.
        /// </summary>
        private static bool ColumnInGroup(IEnumerable<DataColumn> group, string table, string column)
        {
            foreach (DataColumn dc in group)
                if (dc.Table.TableName == table && dc.ColumnName == column)
                    return true;
            return false;
        }

        /// <summary>
        /// Returns true when any leaf, at any depth, names a column of one of the join tables. A
        /// leaf on a table outside joinTables always goes to execConds. A leaf on a joined table
        /// goes to byHandConds only when its column is listed in byHandColumns and its operator is
        /// none of Equal, NotEqual, IsNull or IsNotNull. Example: Greater on a by-hand column goes
        /// to byHandConds, while Equal on the same column goes to execConds. Every leaf needs a
        /// Column attached to a DataTable.
        /// </summary>
        public static bool Analyze(IEnumerable<ICondition> conditions, IEnumerable<DataTable> joinTables, IEnumerable<DataColumn> byHandColumns, ref List<ICondition> execConds, ref List<ICondition> byHandConds)
        {
            bool atLeastOneTableReference = false;
            foreach (ICondition c in conditions)
            {
                // A condition with children is a group. The leaves of an AND group are sorted on
                // their own; any other group is kept whole, in the in-memory list if any of its
                // leaves must be checked in memory.
                if (c.Conditions.Count > 0)
                {
                    // Fresh lists for the group let an OR group be judged on its own leaves before
                    // it is placed whole.
                    List<ICondition> groupExec = new List<ICondition>();
                    List<ICondition> groupByHand = new List<ICondition>();
                    if (Analyze(c.Conditions, joinTables, byHandColumns, ref groupExec, ref groupByHand))
                        atLeastOneTableReference = true;
                    if (c.LogicalOperator == SSLogic.And)
                    {
                        execConds.AddRange(groupExec);
                        byHandConds.AddRange(groupByHand);
                    }
                    else if (groupByHand.Count > 0)
                        byHandConds.Add(c);
                    else
                        execConds.Add(c);
                }
                else
                {
                    if (TableInGroup(joinTables, c.Column.Table.TableName))
                    {
                        atLeastOneTableReference = true;
                        if (ColumnInGroup(byHandColumns, c.Column.Table.TableName, c.Column.ColumnName)
                            && c.Comparision != SSOperationType.Equal
                            && c.Comparision != SSOperationType.IsNotNull
                            && c.Comparision != SSOperationType.NotEqual
                            && c.Comparision != SSOperationType.IsNull
                            )
                            byHandConds.Add(c);
                        else
                            execConds.Add(c);
                    }
                    else
                    {
                        execConds.Add(c);
                        continue;
                    }
                }

            }
            return atLeastOneTableReference;
        }

    }


    public static class _ConditionFilter
    {

        /// <summary>
        /// A leaf holds as soon as any one attribute satisfies it, and an empty attribute array
        /// gives false. A group is evaluated over its children with its logical operator, and every
        /// child is evaluated, because &amp;= and |= on bool do not short-circuit.
        /// </summary>
        private static bool CondOk(ICondition cond, IExAttribute[] attrs)
        {
            if (cond.Conditions.Count == 0)
            {
                bool ret = false;
                foreach (IExAttribute attr in attrs)
                {
                    IComparable attrC = attr.Value as IComparable;
                    IComparable condC = null;
                    
                    // Two nulls satisfy the leaf whatever its operator, and when only one side is
                    // null the attribute is skipped.
                    if ((attr.Value != null) && (cond.Value != null))
                    {
                        try
                        {
                            // The condition value is converted to the attribute's runtime type,
                            // for example the string "3" becomes int 3 when the attribute holds
                            // int 5; then 5.CompareTo(3) is positive and Greater holds. If the
                            // conversion throws, only this attribute is skipped.
                            condC = Convert.ChangeType(cond.Value, attr.Value.GetType()) as IComparable;
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if ((attr.Value == null) && (cond.Value == null))
                        {
                            return true;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // A converted value that is not IComparable fails the whole leaf at once,
                    // without trying the remaining attributes.
                    if (condC == null)
                        return false;
                    int compResult = 0;
                    bool inv = false;
                    compResult = attrC.CompareTo(condC);
                    switch (cond.Comparision)
                    {
                        case SSOperationType.Equal:
                            ret = compResult == 0;
                            break;
                        case SSOperationType.Greater:
                            if (!inv)
                                ret = compResult > 0;
                            else
                                ret = compResult < 0;
                            break;
                        case SSOperationType.GreaterOrEqual:
                            if (!inv)
                                ret = compResult >= 0;
                            else
                                ret = compResult <= 0;
                            break;
                        case SSOperationType.Less:
                            if (!inv)
                                ret = compResult < 0;
                            else
                                ret = compResult > 0;
                            break;
                        case SSOperationType.LessOrEqual:
                            if (!inv)
                                ret = compResult <= 0;
                            else
                                ret = compResult >= 0;
                            break;
                        case SSOperationType.NotEqual:
                            ret = compResult != 0;
                            break;
                        // Operators without a case here, such as IsNull, never match a non-null
                        // pair.
                        default:
                            ret = false;
                            break;
                    }
                    if (ret)
                        return true;
                }
                return false;
            }
            else
            {
                bool result;
                switch (cond.LogicalOperator)
                {
                    case SSLogic.And:
                        result = true;
                        foreach (ICondition c in cond.Conditions)
                        {
                            result &= CondOk(c, attrs);
                        }
                        return result;
                    case SSLogic.Or:
                        result = false;
                        foreach (ICondition c in cond.Conditions)
                        {
                            result |= CondOk(c, attrs);
                        }
                        return result;
                    // A group whose logical operator is neither And nor Or never holds.
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// The top-level conditions are combined with an implicit AND: the first failing one
        /// returns false, and an empty list returns true.
        /// </summary>
        public static bool ConditionsOk(IEnumerable<ICondition> condToFilterByHand, IExAttribute[] attrs)
        {
            foreach (ICondition c in condToFilterByHand)
            {
                if (!CondOk(c, attrs))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Rows whose stored value cannot be decoded are dropped, so the conditions see only the
        /// attributes that decoded successfully.
        /// </summary>
        public static bool ConditionsOk(IEnumerable<ICondition> condToFilterByHand, DataSetStruct.ElementExAttributesRow[] attrs)
        {
            List<IExAttribute> attrsc = new List<IExAttribute>();
            foreach (DataSetStruct.ElementExAttributesRow r in attrs)
            {
                object v;
                if (_CoderUtil.FromStringDecode(r.StringValue, r.OriginalCLRType, out v).Success)
                {
                    attrsc.Add(new CExAttribute(r.Name, v));
                }
            }
            return ConditionsOk(condToFilterByHand, attrsc.ToArray());
        }
    }

    public static class _CoderUtil
    {
        /// <summary>
        /// Failures are reported as exceptions added to the returned result rather than thrown. For
        /// null, both outputs are "&lt;null&gt;"; for int 42 they are "42" and the
        /// assembly-qualified name of System.Int32. A string whose text is "&lt;null&gt;" encodes
        /// the same way as null.
        /// </summary>
        public static Defs.IResult ToStringEncode(object value, out string stringValue, out string typeDescription)
        {
            Defs.CResult result = new Defs.CResult("Kodowanie wartości");
            result.Add(value);
            stringValue = typeDescription = "<null>";
            try
            {
                if (value != null)
                {
                    stringValue = value.ToString();
                    typeDescription = value.GetType().AssemblyQualifiedName;
                }
            }
            catch (Exception x)
            {
                result.Add(x);
            }
            return result;
        }

        /// <summary>
        /// Adapts FReferenceResolver.CurrentDomain_AssemblyResolve to the Func shape Type.GetType
        /// expects, passing a null sender and the requested assembly's full name.
        /// </summary>
        private static System.Reflection.Assembly _domainAssemblyResolver(System.Reflection.AssemblyName asName)
        {
            System.Reflection.Assembly ret = Defs.FReferenceResolver.CurrentDomain_AssemblyResolve(null, new ResolveEventArgs(asName.FullName));
            return ret;
        }

        /// <summary>
        /// For "&lt;null&gt;" the value stays null and nothing is parsed. Otherwise the type is
        /// resolved through the resolver, then plainly, and parsed in this order: an enum with
        /// Enum.Parse, a public static Parse(string), a public constructor taking a string, and
        /// finally Convert.ChangeType. For example "42" with System.Int32 goes through Int32.Parse.
        /// Both ToString and Parse(string) use the current culture, so a value encoded under one
        /// culture may not parse under another.
        /// </summary>
        public static Defs.IResult FromStringDecode(string stringValue, string typeDescriptor, out object value)
        {
            Defs.CResult result = new Defs.CResult("Dekodowanie wartości");
            result.Add(stringValue);
            result.Add(typeDescriptor);
            value = null;
            if (stringValue != "<null>")
            {
                try
                {
                    
                    try
                    {
                        Type type = Type.GetType(typeDescriptor, new Func<System.Reflection.AssemblyName, System.Reflection.Assembly>(_domainAssemblyResolver), null);
                        if (type == null)
                            type = Type.GetType(typeDescriptor);
                        if (type.IsEnum)
                            value = Enum.Parse(type, stringValue);
                        else
                            if (type.GetMethod("Parse", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static, null, new Type[] { typeof(string) }, null) != null)
                                value = type.InvokeMember("Parse", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { stringValue });
                            else
                                if (type.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, new Type[] { typeof(string) }, null) != null)
                                    value = type.InvokeMember("", System.Reflection.BindingFlags.CreateInstance, null, null, new object[] { stringValue });
                                else value = Convert.ChangeType(stringValue, type);
                    }
                    catch (Exception)
                    {
                        // On any failure above, including a type that could not be resolved, a
                        // TypeConverter declared on the type is tried with invariant-culture
                        // conversion. Errors raised here fall to the outer catch, which clears the
                        // value.
                        Type type = Type.GetType(typeDescriptor);
                        if (type.IsDefined(typeof(TypeConverterAttribute), true))
                        {
                            System.ComponentModel.TypeConverter converter = Type.GetType(((TypeConverterAttribute[])type.GetCustomAttributes(typeof(TypeConverterAttribute), true))[0].ConverterTypeName).InvokeMember("", System.Reflection.BindingFlags.CreateInstance, null, null, new object[] { }) as System.ComponentModel.TypeConverter;
                            if (converter != null && converter.CanConvertFrom(typeof(string)))
                            {
                                value = converter.ConvertFromInvariantString(stringValue);
                            }
                            else
                            {
                                result.Add(new Exception(Resources.CannotParseValue));
                            }
                        }
                        else
                        {
                            result.Add(new Exception(Resources.TypeConverterNotDefined));
                        }
                    }
                }
                catch (Exception x)
                {
                    value = null;
                    result.Add(x);
                }
            }
            return result;
        }

        /// <summary>
        /// Encodes and then decodes the value, and reports a mismatch when either step fails or the
        /// decoded value's ToString differs from the original's; a null value must decode back to
        /// null. Example: 42 becomes "42" and then 42, and "42" equals "42", so no mismatch is
        /// added. Exceptions are recorded in the result rather than thrown.
        /// </summary>
        public static Defs.IResult CanSafeEncodeDecode(object value)
        {
            Defs.CResult result = new Lorvomex.Common.Defs.CResult(Resources.ValueConvertibilityCheck);
            result.Add(value);
            try
            {
                string stringValue;
                string typeDescriptor;
                Defs.IResult res = ToStringEncode(value, out stringValue, out typeDescriptor);
                result.Add(res);
                object val;
                Defs.IResult res2 = FromStringDecode(stringValue, typeDescriptor, out val);
                result.Add(res2);
                if (value != null)
                {
                    if (!res.Success || !res2.Success || val.ToString() != value.ToString())
                        result.Add(new Exception(Resources.CodeDecodeNotEquals));
                }
                else
                {
                    if (!res.Success || !res2.Success || val != null)
                        result.Add(new Exception(Resources.CodeDecodeNotEquals));
                }
            }
            catch (Exception x)
            {
                result.Add(x);
            }
            return result;
        }
    }
}
