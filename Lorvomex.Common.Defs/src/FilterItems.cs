/*
 * A list of FilterItem conditions that can be built by reflection from a class's properties marked
 * Filterable, copied item by item, searched by exact item type and turned into a multi-line text
 * summary. GetFilterItems produces one item per marked property, with the name, type, display name
 * and column name filled in. ToString formats each item according to its Type, its operator and
 * whether it has a value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Klasa przechowujące definicje filtrów
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class FilterItems : List<FilterItem>
    {
        /// <summary>
        /// Heading text for ToString, read from resources once at type initialization.
        /// </summary>
        public static readonly string _Filtr = Resources.Filter;

        public FilterItems()
            : base()
        { }

        /// <summary>
        /// Each element is copied with FilterItem's copy constructor, so the new list holds new
        /// items that carry only the fields that constructor copies.
        /// </summary>
        public FilterItems(FilterItems src)
        {
            foreach (FilterItem fi in src)
            {
                this.Add(new FilterItem(fi));
            }
        }

        [Obsolete("Propercja Number została usunięta")]
        [ObsoleteFrom("15.0.503.0")]
        public FilterItem GetByNumber(int number)
        {
            foreach (FilterItem fltrItem in this)
            {
                if (fltrItem.Number == number)
                {
                    return fltrItem;
                }
            }
            return null;
        }

        public List<T> GetByType<T>()
            where T : FilterItem
        {
            List<T> filters = new List<T>();
            foreach (FilterItem fltrItem in this)
            {
                // Types are compared exactly: items of a type derived from T are not returned, and
                // plain FilterItem entries are skipped when T is a subclass.
                if (fltrItem.GetType() == typeof(T))
                {
                    filters.Add((T)fltrItem);
                }
            }
            return filters;
        }

        public TextSearchItem GetTextSearchItem()
        {
            // Returns the first TextSearchItem in list order, or null when there is none.
            List<TextSearchItem> result = GetByType<TextSearchItem>();
            if (result.Count > 0)
            {
                return result[0];
            }
            return null;
        }

        #region Metody statyczne

        /// <summary>
        /// Zwraca definicje wszystkich właściwości zadeklarowanych
        /// w klasie <typeparamref name="T"/> i oznaczonych <see cref="FilterableAttribute"/>.
        /// </summary>
        public static FilterItems GetFilterItems<T>()
        {
            // GetProperties with Instance and Public also returns inherited public properties, and
            // its order is not guaranteed, so item order can vary.
            FilterItems result = new FilterItems();

            // wyciągam wszystkie właściwości danego obiektu
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Instance
                | BindingFlags.Public);

            // przeglądam je wszystkie
            foreach (PropertyInfo prop in properties)
            {
                if (prop.IsDefined(typeof(FilterableAttribute), true))
                {// jeżeli właściwość ma przypisany atrybut Filterable to tworzę definicję filtra

                    string name = prop.Name;
                    Type type = prop.PropertyType;

					string displayName = "";



                    object[] attributes;
                    if (prop.IsDefined(typeof(DisplayNameAttribute), true))
                    {
                        attributes = prop.GetCustomAttributes(typeof(DisplayNameAttribute), true);
                        if (attributes.Length > 0)
                        {
                            DisplayNameAttribute atr = attributes[0] as DisplayNameAttribute;
                            displayName = atr.DisplayName;
                        }
                    }

				    // ColumnName falls back to the property name when there is no DataColumnName
				    // attribute, and DisplayName stays empty when there is no DisplayName
				    // attribute.
				    string columnName = null;

				    if (prop.IsDefined(typeof(DataColumnNameAttribute), true))
					{
						attributes = prop.GetCustomAttributes(typeof(DataColumnNameAttribute), true);
						if (attributes.Length > 0)
						{
							var atr = attributes[0] as DataColumnNameAttribute;
							columnName = atr.DataColumnName;
						}
					}

                    result.Add(
		                new FilterItem()
		                {
			                Name = name,
			                Type = type,
			                DisplayName = displayName,
							ColumnName = columnName ?? name
		                });
                }
            }
            return result;
        }

        #endregion

        /// <summary>
        /// <see cref="Object.ToString"/>
        /// </summary>
        public override string ToString()
        {
            // An item with no value and non-empty operator text prints as DisplayName:
            // OperatorText. An item with a value prints according to its type, and an item with a
            // value of any other type prints nothing.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(_Filtr + ": ");
            foreach (FilterItem fi in this)
            {
                //wyjątek dla boolean
                if (fi.Value == null && fi.OperatorText != "")
                {
                    sb.AppendLine(fi.DisplayName + ": " + fi.OperatorText);
                }
                else if (fi.Value != null)
                {
                    if (fi.Type == typeof(bool))
                    {
                        // Boolean items print only a sign and the name: Equal on Active gives
                        // "+Active", and any other operator gives "-Active".
                        char znak = ((fi.Operator == SSOperationType.Equal) ? '+' : '-');
                        sb.AppendLine(znak.ToString() + fi.DisplayName);
                    }
                    else if (fi.Type != null && fi.Type.IsEnum)
                    {
                        sb.AppendLine(fi.DisplayName + " "
                         + fi.OperatorText + ": " + EVRIVIKEnumDescription.GetDescription(fi.Value));
                    }
                    else if (fi.Type == typeof(DateTime))
                    {
                        sb.AppendLine(fi.DisplayName + ": " + fi.OperatorText + " \"" + ((DateTime)fi.Value).ToShortDateString() + "\"");
                        // Between is recognized by comparing OperatorText with the Between
                        // description, so Value2 is printed only when that text matches exactly.
                        if (fi.OperatorText == FilterItemOperator.Between.GetDescription())
                        {
                            sb.Append(" - \"" + ((DateTime)fi.Value2).ToShortDateString() + "\"");
                        }
                    }
                    else if (fi.Type == typeof(string) || fi.Type == typeof(Int32))
                    {
                        // Only string and Int32 values reach this branch; for Between with values
                        // 10 and 20 the quoted "10" is followed by - "20".
                        sb.AppendLine(fi.DisplayName + ": " + fi.OperatorText + " \"" + fi.Value.ToString() + "\"");
                        if (fi.OperatorText == FilterItemOperator.Between.GetDescription())
                        {
                            sb.Append(" - \"" + fi.Value2.ToString() + "\"");
                        }
                    }
                }
            }
            return sb.ToString();
        }
    }
}
