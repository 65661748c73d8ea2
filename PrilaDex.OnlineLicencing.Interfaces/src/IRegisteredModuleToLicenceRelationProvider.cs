namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Wiąże kod licencji z kodem zarejestrowanego modułu.
    /// </summary>
    public interface IRegisteredModuleToLicenceRelationProvider
    {
        /// <summary>
        /// Zwraca kod modułu odpowiadającego licencji albo null.
        /// </summary>
        string GetModuleCodeForLicenceCode(string licenceCode);
    }
}
