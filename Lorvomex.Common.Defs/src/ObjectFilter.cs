/*
 * Declares two attributes for properties, both inherited by overriding properties: a marker
 * attribute with no data, and an attribute holding a data column name.
 */
using System;


namespace Lorvomex.Common.Defs
{
    #region Attributes

    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class FilterableAttribute : Attribute
    {

    }

    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class DataColumnNameAttribute : Attribute
    {
        /// <summary>
        /// Stored exactly as passed in, with null allowed. The property setter can replace it after
        /// construction.
        /// </summary>
        private string m_DataColumnName;
        public DataColumnNameAttribute(string dataColumnName)
        {
            m_DataColumnName = dataColumnName;
        }

        public string DataColumnName
        {
            get { return m_DataColumnName; }
            set { m_DataColumnName = value; }
        }

    }
    #endregion
}
