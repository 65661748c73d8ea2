/*
 * Holds a getter-only snapshot of one element relation for COM callers. The constructor takes an
 * IElementRelations, wraps its relation id, both element ids and type id in new CIdentifier
 * instances, and copies its start and end dates. The properties then return these stored values on
 * every read. A null source leaves empty identifiers and default dates.
 */
using System;
using Lorvomex.Common.StructTree.Struct;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.ObjectModel
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    internal class SComElementRelation : SCOMPublicObject , ISComElementRelation
    {
        /// <summary>
        /// Every identifier starts as CIdentifier.Empty, so a null source relation still yields
        /// non-null identifiers.
        /// </summary>
        private CIdentifier id = CIdentifier.Empty;
        private CIdentifier element1 = CIdentifier.Empty;
        private CIdentifier element2 = CIdentifier.Empty;
        private CIdentifier TypRelacji = CIdentifier.Empty;
        private DateTime DataOD;
        /// <summary>
        /// Both dates stay at default(DateTime), which is DateTime.MinValue, when the source is
        /// null.
        /// </summary>
        private DateTime DataDO;

        internal SComElementRelation(IElementRelations relation)
        {
            // Null is accepted and produces an empty snapshot instead of an exception.
            if (relation != null)
            {
                id = new CIdentifier(relation.Id);
                element1 = new CIdentifier ( relation.ElementId1);
                element2 = new CIdentifier ( relation.ElementId2);
                TypRelacji = new CIdentifier(relation.RelationTypeId);
                DataOD = relation.DataOd;
                DataDO = relation.DataDo;
            }

        }

        #region ISComElementRelation Members

        /// <summary>
        /// Identyfikator relacji
        /// </summary>
        public IIdentifier ElementRelationId
        {
            get { return id; }
        }

        /// <summary>
        /// Identyfikator pierwszego elementu w relacji
        /// </summary>
        public IIdentifier Element1Id
        {
            get { return element1; }
        }

        /// <summary>
        /// identyfikator drugiego elementu w relacji
        /// </summary>
        public IIdentifier Element2Id
        {
            get { return element2; }
        }

        /// <summary>
        /// Identyfikator typu relacji
        /// </summary>
        public IIdentifier TypeRelationId
        {
            get { return TypRelacji; }
        }

        /// <summary>
        /// Data Od
        /// </summary>
        public DateTime DataOd
        {
            get { return DataOD; }
        }

        /// <summary>
        /// Data Do
        /// </summary>
        public DateTime DataDo
        {
            get { return DataDO; }
        }

        #endregion
    }
}
