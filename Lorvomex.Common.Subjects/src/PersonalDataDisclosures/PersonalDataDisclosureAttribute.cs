/*
 * Marks a property, at most once and inherited by overrides, with a Name and a Sort number. Both
 * are plain settable values that stay null and zero until set.
 */
using System;


namespace Lorvomex.Common.Subjects.PersonalDataDisclosures {
  [Serializable]
  [AttributeUsage(AttributeTargets.Property, Inherited=true, AllowMultiple = false) ]
  public class PersonalDataDisclosureAttribute : Attribute {
    private string m_name;
    private int m_sort;

    public PersonalDataDisclosureAttribute() {
    }

    public PersonalDataDisclosureAttribute( PersonalDataDisclosureAttribute attr) {
    }
    
    public string Name {
      get { return m_name; }
      set { m_name = value; }
    }

    public int Sort {
      get { return m_sort; }
      set { m_sort = value; }
    }
  }
}
