using System;

namespace Lorvomex.Common.Subjects.Persons
{
    /// <summary>
    /// Dane podsystemu przechowywane w sesji serwera; sesja zwalnia je (Dispose) przy zamknięciu.
    /// </summary>
    internal interface ISessionData : IDisposable
    {
    }
}
