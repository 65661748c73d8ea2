/*
 * Builds a list of attribute changes that can be appended to and read back as an array. The copy
 * constructor starts a new list from another change's array of entries.
 */
using System.Collections.Generic;

namespace Lorvomex.Common.StructTree.Tree
{
  public class CAttributeChange : IAttributeChange
  {
    List<IChangedAttribute> changedAttributes;

    public CAttributeChange()
    {
      changedAttributes = new List<IChangedAttribute>();
    }

    public CAttributeChange(IAttributeChange src)
    {
      // Holds the same entry objects as the source in a separate list, so later Add calls on
      // either one do not affect the other.
      changedAttributes = new List<IChangedAttribute>(src.ChangedAttributes);
    }

    public void Add(IChangedAttribute change)
    {
      changedAttributes.Add(change);
    }

    #region IAttributeChange Members

    public IChangedAttribute[] ChangedAttributes
    {
      get 
      { 
        // Each read returns a new array, so entries added afterwards do not show up in an array
        // already returned.
        return this.changedAttributes.ToArray(); 
      }
    }

    #endregion
  }
}
