using System;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces
{
    /// <summary>
    /// One company database opened in the program; disposing the scope closes it.
    /// </summary>
    public interface ICompanyScope : IDisposable
    {
        void Start(string serverName, string databaseName);
        void CloseDatabase();
    }
}
