/*
 * Describes one filter condition: the property and column to filter on, an operator, one or two
 * values and the value's type, plus a display name and operator text for showing the filter.
 * Setting Operator derives the operator text for boolean filters, and the copy constructor carries
 * over only the name, value, operator and column name.
 */
using System;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Klasa opisująca cechę dla kontekstu filtra.
    /// </summary>
    [Serializable]
    public class FilterItem
    {
        #region Pola prywatne

        private int m_Number;
        private string m_Name;
        private string m_ColumnName;
        private SSOperationType m_operator;
        private string m_OperatorText;
        private string m_DisplayName;

        object m_Value;
        object m_Value2;

        System.Type m_Type;

        #endregion
        
        #region Metody publiczne

        [Obsolete("Propercja Number została usunięta")]
        [ObsoleteFrom("15.0.503.0")]
        public int Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// Nazwa własności lub pola klasy który ma być wykożystany w filtrowaniu
        /// </summary>
        public string ColumnName
        {
            get { return m_ColumnName; }
            set { m_ColumnName = value; }
        }
        public SSOperationType Operator
        {
            get { return m_operator; }
            set
            {
                m_operator = value;
                // Text is derived only when a value is already set and Type is bool: Equal gives
                // "tak" and any other operator gives "nie". With Type null, GetTypeCode returns
                // Empty, so OperatorText is left unchanged.
                if (Value != null)
                {
                    TypeCode type = Type.GetTypeCode(Type);
                    switch (type)
                    {
                        case TypeCode.Boolean: // wyjątek dla boolean
                            if (m_operator == SSOperationType.Equal)
                            {
                                m_OperatorText = "tak";
                            }
                            else
                            {
                                m_OperatorText = "nie";
                            }
                            break;
                    }
                }
            }
        }
        public string OperatorText
        {
            get { return m_OperatorText; }
            set { m_OperatorText = value; }
        }
        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }
        public override string ToString()
        {
            return Name;
        }

        public object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// The second value, which FilterItems.ToString prints as the end of a Between range.
        /// </summary>
        public object Value2
        {
            get { return m_Value2; }
            set { m_Value2 = value; }
        }

        public System.Type Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
            }
        }
        #endregion

        #region Konstruktory
        public FilterItem() : base() { }

		public FilterItem(string name) : base() 
        {
            m_Name = name;
        }

        [Obsolete("Propercja Number została usunięta")]
        [ObsoleteFrom("15.0.503.0")]
        public FilterItem(int number, string name)
        {
            m_Number = number;
            m_Name = name;
        }

		public FilterItem(string name, object value)
        {
            m_Name = name;
            m_Value = value;
        }

        public FilterItem(string name, object value, SSOperationType operationType)
        {
            m_Name = name;
            m_Value = value;
            // The field is assigned directly, so the boolean OperatorText that the Operator setter
            // would derive is not produced here.
            m_operator = operationType;
        }

        public FilterItem(string name, object value, SSOperationType operationType, string columnName)
        {
            m_Name = name;
            m_Value = value;
            m_operator = operationType;
            m_ColumnName = columnName;
        }

        public FilterItem(FilterItem src)
        {
            // Type, Value2, DisplayName, OperatorText and the obsolete Number are not copied and
            // keep their defaults in the new item.
            m_Name = src.Name;
            m_Value = src.Value;
            m_operator = src.Operator;
            m_ColumnName = src.ColumnName;
        }
        #endregion  
    }
}
