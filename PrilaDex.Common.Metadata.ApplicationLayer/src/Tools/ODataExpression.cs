/*
 * Splits an OData-style filter string into a list of conditions using a regular expression,
 * producing one ODataExpression per match. Each condition holds an optional leading and/or, a left
 * field or $function call, a two-letter operator, and either a second field or a literal value.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    // Wyrażenie logiczne: LOper Field Oper Value. Na przykład: and Age lt 45.
    public class ODataExpression : ICloneable
    {
        public string LOper { get; }
        public ODataField Field { get; }
        public string Oper { get; }
        public ODataField Field2 { get; }
        public string Value { get; }

        #region Define grupy
        /// <summary>
        /// A field name needs a letter followed by at least one word or dot character, so
        /// one-letter names do not match. Literals are either single-quoted strings with doubled
        /// quotes or optionally signed decimals.
        /// </summary>
        private static readonly string _FilterConditionPattern =
              @"(?:\s+(?<LOper>or|and)\s+)?" +
              @"(?<Field>(([$]?[a-zA-Z][\w.]+))|(?<func>[$][a-zA-Z][\w]+)[(](?<param>(([-]?\d+(?:\.\d+)?)|('[^']*')))[)])" +
              @"(?:\s+)(?<Oper>[a-z]{2})(?:\s+)" +
              @"(?:(?<Field2>(([$]?[a-zA-Z][\w.]+))|(?<func2>[$][a-zA-Z][\w]+)[(](?<param2>(([-]?\d+(?:\.\d+)?)|('[^']*')))[)])" +
              @"|'(?<Value>(?:[^']|'')*)'" +
              @"|(?<Value>[-]?\d+(?:\.\d+)?))";

        private const string _Func = "func";
        private const string _Func2 = "func2";
        private const string _Param = "param";
        private const string _Param2 = "param2";
        #endregion

        /// <summary>
        /// Unmatched regex groups have empty values, so Parse never passes null here; LOper is
        /// empty for the first condition.
        /// </summary>
        internal ODataExpression(string lOper, ODataField field, string oper, ODataField field2, string value)
        {
            LOper = lOper ?? throw new ArgumentNullException("lOper");
            Field = field ?? throw new ArgumentNullException("field");
            Oper = oper ?? throw new ArgumentNullException("oper");
            Field2 = field2 ?? throw new ArgumentNullException("field2");
            Value = value ?? throw new ArgumentNullException("value");
        }
        /// <summary>
        /// Text the pattern does not match is skipped. Example: Age lt 45 and Title eq 'it''s'
        /// yields two conditions. The first has an empty LOper, Age, lt and 45. The second has and,
        /// Title, eq and it's. Both have an empty Field2.
        /// </summary>
        public static List<ODataExpression> Parse(string filterValue)
        {
            filterValue = filterValue.Trim();
            var regex = new Regex(_FilterConditionPattern);
            var collection = regex.Matches(filterValue);
            var list = new List<ODataExpression>();
            foreach (Match item in collection)
            {
                var f1 = item.Groups["Field"].Value;
                var field = new ODataField(f1, item.Groups[_Func]?.Value, item.Groups[_Param]?.Value);
                var f2 = item.Groups["Field2"].Value;
                var field2 = new ODataField(f2, item.Groups[_Func2]?.Value, item.Groups[_Param2]?.Value);
                var val = item.Groups["Value"].Value.Replace("''", "'");
                var ex = new ODataExpression(item.Groups["LOper"].Value, field, item.Groups["Oper"].Value, field2, val);
                list.Add(ex);
            }
            return list;
        }
        /// <summary>
        /// Both fields are cloned; the strings are shared because they are immutable.
        /// </summary>
        public object Clone()
        {
            return new ODataExpression(LOper, Field.Clone() as ODataField, Oper, Field2.Clone() as ODataField, Value);
        }
    }
}
