/*
 * Exception for a menu item looked up by id and not found. It keeps only that id. No menu node is
 * attached, so the inherited MenuItem returns null. The id is saved and restored with the base
 * exception's serialized data.
 */
namespace Lorvomex.Common.UI.OGS
{
  using System;
  using System.Runtime.Serialization;

  [SerializableAttribute()]
  public class OGSMenuItemNotFoundException
    : OGSMenuException
  {
    #region Pola

    string menuId;

    #endregion

    #region Konstruktory

    protected OGSMenuItemNotFoundException() { }

    /// <summary>
    /// Passes a null node, so RawItem and MenuItem stay null, and the resource message takes no
    /// format arguments.
    /// </summary>
    internal OGSMenuItemNotFoundException(string menuItemId)
      : base(null, FOGSResource.EX_MENU_ITEM_NOT_FOUND)
    {
      menuId = menuItemId;
    }

    /// <summary>
    /// Konstruktor serializacji 
    /// </summary>
    /// <param name="information">Obiekt przenoszący informacje</param>
    /// <param name="context">konteks serializacji </param>
    public OGSMenuItemNotFoundException(SerializationInfo information, StreamingContext context)
      : base(information, context)
    {
      // The key must match the one written in GetObjectData, or deserialization fails.
      menuId = information.GetString("menuId");
    }
    /// <summary>
    /// Serializacja komponentu
    /// </summary>
    /// <param name="information">Obiekt przenoszący informacje</param>
    /// <param name="context">konteks serializacji </param>
    public override void GetObjectData(SerializationInfo information, StreamingContext context)
    {
      // The base call stores the message and the null raw node before the id is added.
      base.GetObjectData(information, context);
      information.AddValue("menuId", menuId);
    }
    #endregion

    #region Właściwości

    public string MenuItemId { get { return menuId; } }

    #endregion
  }
}
