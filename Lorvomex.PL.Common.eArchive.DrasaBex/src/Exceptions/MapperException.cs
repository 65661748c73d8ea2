using System;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Exceptions
{
    /// <summary>
    /// A value of the cloud model that has no counterpart in the program's model (or the other
    /// way round): the mapping cannot go on.
    /// </summary>
    public class MapperException : Exception
    {
        public MapperException(string message)
            : base(message)
        {
        }
    }
}
