using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Dostęp do widoków danych (AmDataView) zarejestrowanych przez moduły (FAmBasic), w sesji obiektu API.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IAmDataViews : ISCOMPublicObject
    {
        /// <summary>
        /// Widok danych o podanej nazwie (pusta tabela, gdy żaden moduł go nie dostarcza); null, gdy sesja nie jest dostępna.
        /// </summary>
        IAmDataView GetAmDataView(string dataViewName);
    }
}
