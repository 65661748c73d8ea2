using System;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Pary identyfikatorów GUID oraz nazwa obiektu do ktorej należą identyfikatory
    /// </summary>
    public class RelatedGuidPairs
    {
        //Para identyfikatorów
        private Pair<Guid, Guid> relatedGuids;

        //Nazwa obiektu do którego należą indentyfikatorów
        private string objectName;

        /// <summary>
        /// Para identyfikatorów
        /// </summary>
        public Pair<Guid, Guid> RelatedGuids { get { return relatedGuids; } }

        /// <summary>
        /// Nazwa obiektu do którego należą indentyfikatorów
        /// </summary>
        public string ObjectName { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="relatedGuids">Para identyfikatorów</param>
        /// <param name="objectName">Nazwa obiektu do którego należą indentyfikatorów</param>
        public RelatedGuidPairs(Pair<Guid, Guid> relatedGuids, string objectName)
        {
            // The pair is fixed once constructed, since RelatedGuids has no setter. ObjectName can
            // still be reassigned through its property.
            this.relatedGuids = relatedGuids;
            this.objectName = objectName;
        }
    }
}
