using System;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions
{
    /// <summary>
    /// The cloud service of the organization's companies answered with an error, or with nothing.
    /// </summary>
    public class ChmuraPridavanResponseException : Exception
    {
        public ChmuraPridavanResponseException(string message)
            : base(message)
        {
        }
    }
}
