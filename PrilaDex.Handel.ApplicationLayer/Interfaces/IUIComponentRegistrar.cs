namespace PrilaDex.Handel.ApplicationLayer.Interfaces
{
    public interface IUIComponentRegistrar
    {
        /// <summary>
        /// Registers the application's styles of the report designer and the editors once their components are initialised.
        /// </summary>
        void RegisterStyles();
    }
}
