using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// A service was used before its initialization; the services keep it in their
    /// "initialized" result until Initialize succeeds.
    /// </summary>
    [Serializable]
    public class EVRIVIKNotInitializedException : EVRIVIKException
    {
        public EVRIVIKNotInitializedException()
            : base("Usługa nie została zainicjalizowana.")
        {
        }

        public EVRIVIKNotInitializedException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
