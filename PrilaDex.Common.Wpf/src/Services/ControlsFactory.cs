using PrilaDex.Common.Wpf.Interfaces;
using System.Windows.Controls;
using Unity;

namespace PrilaDex.Common.Wpf.Services
{
    /// <summary>
    /// Fabryka udostępniająca kontrolki.
    /// </summary>
    public class ControlsFactory : IControlsFactory
    {
        private readonly IUnityContainer unityContainer;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="unityContainer"></param>
        public ControlsFactory(IUnityContainer unityContainer)
        {
            this.unityContainer = unityContainer;
        }

        /// <summary>
        /// Metoda zwraca instancję nowego obiektu kontrolki okna.
        /// </summary>
        /// <typeparam name="T">Typ obiektu kontrolki okna.</typeparam>
        /// <returns></returns>
        public T Create<T>() where T : Control
        {

            return unityContainer.Resolve<T>();
        }
    }
}
