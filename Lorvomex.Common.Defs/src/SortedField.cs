/*
 * Describes one sort key: a field name and a direction, which is Ascending unless set otherwise.
 * It can also carry a value and a DataColumn.
 */
using System.Data;
using System.Windows.Forms;

namespace Lorvomex.Common.Defs
{
  public class SortedField
  {
    private string m_FieldName;
    private object m_FieldValue;
    private DataColumn m_DataColumn;
    private SortOrder m_SortOrder = SortOrder.Ascending;

    public SortedField()
    {
    }

    /// <summary>
    /// Copies only the name and order; FieldValue and DataColumn are not carried over.
    /// </summary>
    public SortedField(SortedField sf) : this(sf.FieldName, sf.SortOrder)
    {
    }

    public SortedField(string fieldName, SortOrder sortOrder)
    {
      m_FieldName = fieldName;
      m_SortOrder = sortOrder;
    }

    public string FieldName
    {
      get => m_FieldName;
      set => m_FieldName = value;
    }

    public SortOrder SortOrder
    {
      get => m_SortOrder;
      set => m_SortOrder = value;
    }

    public object FieldValue
    {
      get => m_FieldValue;
      set => m_FieldValue = value;
    }

    public DataColumn DataColumn
    {
      get => m_DataColumn;
      set => m_DataColumn = value;
    }
  }
}
