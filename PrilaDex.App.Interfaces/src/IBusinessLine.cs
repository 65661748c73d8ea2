namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Linia produktowa aplikacji: nazwa, z którą CMNLibs wchodzi do instancji (EnterInstance).
    /// </summary>
    public interface IBusinessLine
    {
        /// <summary>
        /// Nazwa linii głównej dla aplikacji
        /// </summary>
        string Line { get; }
    }
}
