namespace Lorvomex.Common.UI.OGS
{
  using System;
  using System.Runtime.Serialization;

  /// <summary>
  /// Wyjątek w menu OGS
  /// </summary>
  [SerializableAttribute()]
  public class OGSMenuException
    : OGSException
  {
    #region Pola

    /// <summary>
    /// The menu node this exception refers to; it may be null, and it is written into the
    /// serialized data, so XNode must itself be serializable for GetObjectData to succeed.
    /// </summary>
    XNode rawItem;

    #endregion

    #region Konstruktory

    protected OGSMenuException() { }

    internal OGSMenuException(XNode rawItem, string message, params object[] p)
      : base(message, p)
    {
      this.rawItem = rawItem;
    }

    /// <summary>
    /// Konstruktor serializacji 
    /// </summary>
    /// <param name="information">Obiekt przenoszący informacje</param>
    /// <param name="context">konteks serializacji </param>
    public OGSMenuException(SerializationInfo information, StreamingContext context)
      : base(information, context)
    {
      // Must read the same "rawItem" key that GetObjectData writes, or deserialization fails.
      rawItem = (XNode)information.GetValue("rawItem", typeof(XNode));
    }
    /// <summary>
    /// Serializacja komponentu
    /// </summary>
    /// <param name="information">Obiekt przenoszący informacje</param>
    /// <param name="context">konteks serializacji </param>
    public override void GetObjectData(SerializationInfo information, StreamingContext context)
    {            
      // The base data is written first so the inherited message and arguments survive the round
      // trip.
      base.GetObjectData(information, context);
      information.AddValue("rawItem", rawItem);
    }
    #endregion

    #region Właściwości

    /// <summary>
    /// Element menu potencjalnie odpowiedzialny za zaistnienie wyjątku
    /// </summary>
    public System.Windows.Forms.ToolStripItem MenuItem
    {
      get
      {
        if (rawItem == null) return null;
        // Yields null when the node has no item instance attribute or holds something other than a
        // ToolStripItem.
        return rawItem[FOGSResource.MENU_ATTR_ITEM_INSTANCE] as System.Windows.Forms.ToolStripItem;
      }
    }

    internal XNode RawItem { get { return rawItem; } }

    #endregion
  }
}
