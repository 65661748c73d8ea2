namespace Lorvomex.Common.UI.OGS
{
  using System;
  using System.Runtime.Serialization;

  /// <summary>
  /// Ostrzeżenie o sytuacji w menu
  /// </summary>
  [SerializableAttribute()]
  public class OGSMenuWarning
    : OGSWarning
  {
    #region Pola

    /// <summary>
    /// Menu node the warning concerns; like the exception, it is serialized with the warning, so it
    /// has to be serializable.
    /// </summary>
    XNode rawItem;

    #endregion

    #region Konstruktory

    protected OGSMenuWarning() { }

    /// <summary>
    /// The message may contain format placeholders that are filled from p by the base class.
    /// </summary>
    internal OGSMenuWarning(XNode item, string message, params object[] p)
      : base(message, p)
    {
      rawItem = item;
    }

    /// <summary>
    /// Konstruktor serializacji 
    /// </summary>
    /// <param name="information">Obiekt przenoszący informacje</param>
    /// <param name="context">konteks serializacji </param>
    public OGSMenuWarning(SerializationInfo information, StreamingContext context)
      : base(information, context)
    {
      // Must read the same "rawItem" key written in GetObjectData.
      rawItem = (XNode)information.GetValue("rawItem", typeof(XNode));
    }
    /// <summary>
    /// Serializacja komponentu
    /// </summary>
    /// <param name="information">Obiekt przenoszący informacje</param>
    /// <param name="context">konteks serializacji </param>
    public override void GetObjectData(SerializationInfo information, StreamingContext context)
    {
      base.GetObjectData(information, context);
      // The base data is written first so the message is kept alongside the node.
      information.AddValue("rawItem", rawItem);
    }
    #endregion

    #region Właściwości

    /// <summary>
    /// Element menu potencjalnie odpowiedzialny za zaistnienie ostrzeżenia
    /// </summary>
    public System.Windows.Forms.ToolStripItem MenuItem
    {
      get
      {
        if (rawItem == null) return null;
        // Returns null when the attribute is absent or its value is not a ToolStripItem, so
        // callers must check for null.
        return rawItem[FOGSResource.MENU_ATTR_ITEM_INSTANCE] as System.Windows.Forms.ToolStripItem;
      }
    }

    internal XNode RawItem { get { return rawItem; } }

    #endregion
  }
}
