namespace Lorvomex.Common.Defs.Interfaces
{
    /// <summary>
    /// Most pomiędzy aplikacjami zainstalowanymi na maszynie. Daje możliwość tworzenia połączeń do informacji na temat dowolnej zainstalowanej w systemie aplikacji,
    /// pobrania informacji o jej plikach wykonwyalnych itp.
    /// </summary>
    public interface IInstalledApplicationsBridge
    {
        /// <summary>
        /// The product line, application code and major.minor version together pick one installed
        /// application and return the path of its executable.
        /// </summary>
        string GetInstalledApplicationExePath(string productLine, string appCode, string majorMinor);
    }
}
