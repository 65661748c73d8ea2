using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.UI.DAL.Interfaces
{
    /// <summary>
    /// Metoda używana do tworzenia nowej bazy danych i nowej firmy w tej bazie danych 
    /// </summary>
    /// <param name="paramsForCreateDB">Parametry dla skanowania loaderów 
    /// do tworzenia nowej bazy danych</param>
    /// <param name="paramsForInstallTables">Parametry dla skanowania loaderów 
    /// instalujących tablice i wpisujących podstawowe wartości do nowej bazy danych</param>
    /// <param name="companyShortName">Krótki opis</param>
    /// <param name="cyvetroAdminName">Nazwa "forteowego" administratora</param>
    /// <param name="cyvetroAdminPwd">Hasło "forteowego" administratora</param>
    /// <param name="cyvetroAdminIntegrated">Czy użytkownik jest zintegrowany z Windowsem</param>
    /// <returns>Wykonanie w postaci IResulta</returns>
    public delegate IResult CreateDBAndCompanyHander(DALPluginParameterHolderList paramsForCreateDB,
        DALPluginParameterHolderList paramsForInstallTables, string companyShortName,
        string cyvetroAdminName, string cyvetroAdminPwd, bool cyvetroAdminIntegrated);


    /// <summary>
    /// Metoda używana do rozdzielania firm
    /// </summary>
    /// <param name="paramsForDivideDB">Parametary dla skanowania loaderów
    /// niezbędnych do podziału firm</param>
    /// <returns>Wykonanie w postaci IResulta</returns>
    public delegate IResult DivideDBAndCompanyHandler(DALPluginParameterHolderList paramsForDivideDB);
}
