using System.Transactions;
using System.Data.SqlClient;
using System.ComponentModel;

namespace Lorvomex.Common.Defs
{
    #region Interface IDaltedorCompositeControl
    /// <summary>
    /// Interfejs DaltedorCompositeControl definiuje niezbędne metody dla złożonej kontrolki gerującej dane
    /// </summary>
    public interface IDaltedorCompositeControl : IComponent
    {
        /// <summary>
        /// Counterpart of EndEditing: it is called on this control itself, while EndEditing reports
        /// a save or cancel made by another observer.
        /// </summary>
        void CancelEditing();

        /// <summary>
        /// Wywoływana w wyniku zapisu czy anulowania edycji danych przez innych obserwatorów 
        /// </summary>
        void EndEditing();
    }
    #endregion
}
