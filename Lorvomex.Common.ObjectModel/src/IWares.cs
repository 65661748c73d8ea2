using Lorvomex.Common.ObjectModel;
using Lorvomex.Common.StructTree.Struct;
using System.Runtime.InteropServices;
using Lorvomex.Common.Users.UI;
using Lorvomex.Common.UI.Controls;


namespace Lorvomex.Common.ObjectModel
{
   /// <summary>
   /// Dual interface, so COM clients bind by vtable as well as by IDispatch; adding or reordering
   /// members changes the layout existing callers rely on.
   /// </summary>
   [ComVisible(true),InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWares : ISCOMPublicObject
    {
  
        #region SaveWaresElement

        /// <summary>
        /// Metoda zapisuje w drzewie zasobów wybrany element.
        /// </summary>
        /// <param name="elem">Element do zapisania.</param>
        HResult SaveWaresElement(IElement elem);

        #endregion
    }
}
