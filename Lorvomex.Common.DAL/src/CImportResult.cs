/*
 * Import result that extends CResult with the XML item text. That text is a NonSerialized field,
 * and GetObjectData only delegates to the base, so XMLItem is dropped when the result is
 * serialized.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;


namespace Lorvomex.Common.DAL
{
  [Serializable]
  public class CImportResult : CResult, IImportResult
  {
    [NonSerialized]
    private string m_XMLItem;

    public CImportResult(string description)
      : base(description)
    {   }

    public CImportResult(string description, Exception exception) 
      : base(description, exception) { }


    protected CImportResult(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {   }

    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      base.GetObjectData(info, ctxt);
    }

 
    #region IImportResult Members

    public string XMLItem
    {
        get { return this.m_XMLItem; }
        set { this.m_XMLItem = value; }
    }

    #endregion
  }
}
