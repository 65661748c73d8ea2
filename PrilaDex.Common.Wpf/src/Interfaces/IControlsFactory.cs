using System.Windows.Controls;

namespace PrilaDex.Common.Wpf.Interfaces
{
    /// <summary>
    /// Fabryka udostępniająca kontrolki.
    /// </summary>
    public interface IControlsFactory
    {
        /// <summary>
        /// Metoda zwraca instancję nowego obiektu kontrolki okna.
        /// </summary>
        T Create<T>() where T : Control;
    }
}
