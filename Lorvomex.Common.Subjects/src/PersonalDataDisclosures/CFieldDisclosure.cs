/*
 * Pairs a field name with a display name and a flag that says whether that field was disclosed,
 * shaped as a row for a property grid. FieldName is hidden there by Browsable(false), while
 * DataName and Disclosured show under their display names.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Subjects.PersonalDataDisclosures {
  [ComVisible(false)]
  public class CFieldDisclosure : IFieldDisclosure {
    private string m_FieldName;
    private string m_DataName;
    private bool m_Disclosured;

    public CFieldDisclosure() {
    }

    /// <summary>
    /// With two arguments the field starts out not disclosed.
    /// </summary>
    public CFieldDisclosure(string fieldName, string dataName) : this(fieldName, dataName, false) {

    }

    public CFieldDisclosure(string fieldName, string dataName, bool disclosured) {
      m_FieldName = fieldName;
      m_DataName = dataName;
      m_Disclosured = disclosured;
    }

    [Browsable(false)]
    public string FieldName {
      get { return m_FieldName; }
      set { m_FieldName = value; }
    }

    [DisplayName("Nazwa danej")]
    public string DataName {
      get { return m_DataName; }
      set { m_DataName = value; }
    }

    [DisplayName("Udostępniona")]
    public bool Disclosured {
      get { return m_Disclosured; }
      set { m_Disclosured = value; }
    }
  }
}
