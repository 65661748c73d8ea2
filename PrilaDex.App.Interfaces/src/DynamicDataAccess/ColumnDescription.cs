/*
 * Describes grid columns and whole grids as plain settable data for display and XML persistence.
 * ColumnDescription holds one column's field, type, header, converters, decorations, sizing,
 * sorting and filter options. ColumnDescriptionDTO adds string properties that mirror FieldType
 * and both converters as type names, and turns those names back into live objects through
 * reflection. GridDescriptionDTO groups the column DTOs with table names and row decorations, and
 * GridDecorationDTO carries one decoration as attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Xml.Serialization;

namespace PrilaDex.App.Interfaces.DynamicDataAccess
{
    public class ColumnDescription : IColumnDynamicPropertyData
    {
        public string FieldName { get; set; }

        public Type FieldType { get; set; }

        public string HeaderText { get; set; }

        public IValueConverter ContentConverter { get; set; }

        public IValueConverter HeaderConverter { get; set; }

        public bool IsCustomField { get; set; } = false;

        [XmlArrayItem("ColumnDecoration")]
        public GridDecorationDTO[] ColumnDecorations { get; set; }

        public bool IsVisible { get; set; } =true;

        public bool FixedWidth { get; set; }

        public bool ReadOnly { get; set; } = true;

        public bool FixedColumn { get; set; }

        public double? Width { get; set; }

        public bool? IncludeInSerachPanel { get; set; }

        public string HorizontalAlignment { get; set; }

        /// <summary>
        /// A new column starts visible, read-only, listed in the column chooser and not
        /// text-filtered, with SortIndex null and SortDesc false.
        /// </summary>
        public ColumnDescription()
        {
            this.IsVisible = true;
            this.SortIndex = null;
            this.SortDesc = false;
            this.UseTextFilterMode = false;
            this.ShowInColumnChooser = true;
            this.ReadOnly = true;
        }
        public int? SortIndex { get; set; }
        public bool SortDesc { get; set; }
        public string FormatString { get; set; }
        public bool UseTextFilterMode { get; set; }
        public string ColumnCellTemplate { get; set; }
        public string HeaderTooltip { get; set; }
        public string SortFieldName { get; set; }
        public bool ShowInColumnChooser { get; set; }
    }

    /// <summary>
    /// The name properties share state with FieldType, ContentConverter and HeaderConverter, so
    /// setting either side changes both.
    /// </summary>
    public class ColumnDescriptionDTO : ColumnDescription
    {
        public string FieldTypeName
        {
            // The getter gives null when FieldType is null. The setter leaves FieldType null for
            // any name it cannot resolve instead of throwing.
            get { return GetVersionlessAssemblyQualifiedNameOfType(this.FieldType); }
            set { this.FieldType = GetTypeOfString(value); }
        }

        public string ContentConverterName
        {
            get { return this.ContentConverter == null ? null : GetVersionlessAssemblyQualifiedName(this.ContentConverter); }
            // A null or empty name clears the converter. Any other name creates a fresh instance
            // through the parameterless constructor. If the name cannot be resolved, Type.GetType
            // returns null and CreateInstance throws.
            set { this.ContentConverter = string.IsNullOrEmpty(value) ? null : (IValueConverter)Activator.CreateInstance(Type.GetType(value)); }
        }
        public string HeaderConverterName
        {
            get { return this.HeaderConverter == null ? null : GetVersionlessAssemblyQualifiedName(this.HeaderConverter); }
            set { this.HeaderConverter = string.IsNullOrEmpty(value) ? null : (IValueConverter)Activator.CreateInstance(Type.GetType(value)); }
        }

        /// <summary>
        /// Omits version, culture and key, and recurses into each generic argument in brackets. For
        /// example, List&lt;int&gt; gives "System.Collections.Generic.List`1[[System.Int32,
        /// &lt;Int32 assembly&gt;]], &lt;List assembly&gt;", using the simple assembly names.
        /// </summary>
        string GetVersionlessAssemblyQualifiedNameOfType(Type type)
        {
            if (type == null)
                return null;

            if (type.IsGenericType)
            {
                var args = type.GetGenericArguments();
                var argNames =string.Join(", ",args.Select(k => string.Format("[{0}]", GetVersionlessAssemblyQualifiedNameOfType(k))));

                return string.Format("{0}.{1}[{2}], {3}", type.Namespace, type.Name, argNames, type.Assembly.GetName().Name);
            }

            return string.Format("{0}, {1}", type.FullName, type.Assembly.GetName().Name);
        }

        string GetVersionlessAssemblyQualifiedName(object obj)
        {
            if (obj == null)
                return null;

            return string.Format("{0}, {1}", obj.GetType().FullName, obj.GetType().Assembly.GetName().Name);
        }

        /// <summary>
        /// Tries four rules in order. First a C# alias such as "int?". Then a TypeCode name such as
        /// "Int32", prefixed with "System.". Then a name containing "?". Otherwise Type.GetType is
        /// used. Any exception, including the one from a null name, is swallowed and null is
        /// returned.
        /// </summary>
        Type GetTypeOfString(string typeName)
        {
            Type result = null;
            try
            {
                if (TypeAliasToFullNameDictionay.ContainsKey(typeName))
                    result = TypeAliasToFullNameDictionay[typeName];
                else if (BaseTypeNames.Any(tc => tc == typeName))
                    result = Type.GetType(string.Format("System.{0}", typeName));
                else if (typeName.Contains("?"))
                {
                    // Every "?" is removed, and only value types are wrapped in Nullable<>. For
                    // example, "System.DateTime?" gives Nullable<DateTime>.
                    var nonNullableType = Type.GetType(typeName.Replace("?", ""));
                    result = nonNullableType.IsValueType ? typeof(Nullable<>).MakeGenericType(nonNullableType) : nonNullableType;
                }
                else result = Type.GetType(typeName);
            }
            catch
            {
            }

            return result;
        }

        public static string[] BaseTypeNames = Enum.GetNames(typeof(TypeCode));
        /// <summary>
        /// This table is checked first, so aliases and their nullable forms never reach the
        /// question-mark branch.
        /// </summary>
        public static Dictionary<string, Type> TypeAliasToFullNameDictionay = new Dictionary<string, Type>
        {
            { "bool", typeof(bool) },
            { "byte", typeof(byte) },
            { "sbyte", typeof(sbyte) },
            { "char", typeof(char) },
            { "decimal", typeof(decimal) },
            { "double", typeof(double) },
            { "float", typeof(float) },
            { "int", typeof(int) },
            { "uint", typeof(uint) },
            { "long", typeof(long) },
            { "ulong", typeof(ulong) },
            { "object", typeof(object) },
            { "short", typeof(short) },
            { "ushort", typeof(ushort) },
            { "string", typeof(string) },

            { "bool?", typeof(bool?) },
            { "byte?", typeof(byte?) },
            { "sbyte?", typeof(sbyte?) },
            { "char?", typeof(char?) },
            { "decimal?", typeof(decimal?) },
            { "double?", typeof(double?) },
            { "float?", typeof(float?) },
            { "int?", typeof(int?) },
            { "uint?", typeof(uint?) },
            { "long?", typeof(long?) },
            { "ulong?", typeof(ulong?) },
            { "short?", typeof(short?) },
            { "ushort?", typeof(ushort?) }
        };
    }

    [System.Serializable]
    public class GridDescriptionDTO
    {
        public string TableName { get; set; }
        public string AlternateTableName { get; set; }
        public string ShemaName { get; set; }
        public bool FilterColumnEnabled { get; set; }
        public string SearchPanelParseMode { get; set; }
        public ColumnDescriptionDTO[] ColumnDescriptions { get; set; }

        /// <summary>
        /// Each array element is written under the RowDecoration element name; ColumnDecorations
        /// uses ColumnDecoration in the same way.
        /// </summary>
        [XmlArrayItem("RowDecoration")]
        public GridDecorationDTO[] RowDecorations { get; set; }

        public GridDescriptionDTO()
        {
            // Starts as an empty array, so ColumnDescriptions is not null on a new grid.
            this.ColumnDescriptions = new ColumnDescriptionDTO[0];
        }

    }

    public class GridDecorationDTO
    {
        [XmlAttribute]
        public string DecorationType { get; set; }

       [XmlAttribute]
        public string Rule { get; set; }

        [XmlAttribute]
        public string Color { get; set; }

        [XmlAttribute]
        public string GroupPropertyName { get; set; }
    }
}
