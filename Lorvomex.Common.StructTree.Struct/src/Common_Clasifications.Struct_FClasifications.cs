/*
 * Declares the nested data holders, event arguments and delegate shapes passed around by the
 * classification code. Each table holder pairs a typed data table with a name-keyed set of join
 * criteria and hands those joins out as a fresh list. Change notifications carry either a whole
 * classification or only its identifier, and change handlers answer through an out message and a
 * ref cancel flag.
 */
using System.Collections.Generic;
using System.Transactions;

using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Essets;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Users;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FClasifications
    {
        public class ClasificationsDataTable
        {
            public DataSetClasifications.ClasificationsDataTable Clasifications
                                                 = new DataSetClasifications.ClasificationsDataTable();
            /// <summary>
            /// Nested holder with its own joins, kept apart from the joins of the classification
            /// table.
            /// </summary>
            public ClasificationsDefDataTable ClasificationDefs = new ClasificationsDefDataTable();
            /// <summary>
            /// Keyed by string, so GetJoins yields joins in key order; adding a second join under
            /// an existing key with Add throws.
            /// </summary>
            public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();

            /// <summary>
            /// Copies the values into a new list, so callers may change the list without touching
            /// Joins, though the join objects are shared.
            /// </summary>
            public List<IJoinCriteria> GetJoins()
            {
                var result = new List<IJoinCriteria>();
                result.AddRange(Joins.Values);

                return result;
            }
        }

        public class ChangedClasificationEventArgs : DataChangedEventArgs
        {
            private IClasification clasification;

            /// <summary>
            /// The id is read from the classification before the body runs, so a null
            /// classification fails here.
            /// </summary>
            internal ChangedClasificationEventArgs(IClasification clasification, DataChangeType changeType)
                : base(clasification.Id, changeType)
            {
                this.clasification = clasification;
            }

            /// <summary>
            /// Used when only the identifier is known; Clasification then returns null, so readers
            /// must check it.
            /// </summary>
            internal ChangedClasificationEventArgs(IIdentifier id, DataChangeType changeType) :
                base(id, changeType)
            {
                clasification = null;
            }

            public IClasification Clasification
            {
                get { return this.clasification; }
            }
        }

        public class ClasificationsDefDataTable
        {
            public DataSetClasifications.ClasificationsDefDataTable ClasificationsDef
                                                 = new DataSetClasifications.ClasificationsDefDataTable();

            public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();

            public List<IJoinCriteria> GetJoins()
            {
                var result = new List<IJoinCriteria>();
                result.AddRange(Joins.Values);

                return result;
            }
        }

        /// <summary>
        /// Because cancel is passed by ref, a value set by one handler is seen by later handlers of
        /// the same multicast call.
        /// </summary>
        public delegate void ClasificationDefAddOrRemoveEventHandler(IIdentifier clasificationDefID,
            DataChangeType changeType, out string
            resultMessage, ref bool cancel);

        public delegate void ClasificationChangeEventHandler(IIdentifier clasificationID, DataChangeType changeType,
            out string
            resultMessage, ref bool cancel);

        public delegate void ClasificationDefChangeEventHandler(IClasificationDef clasificationDef, out string
            resultMessage, ref bool cancel);

        /// <summary>
        /// The request is passed by ref, so the handler may replace the caller's request object.
        /// </summary>
        public delegate IResult GetElementsHandler(ref CDALRequest request);

        private delegate void NotifyRemoteServiceOnChangedClasDefDelegate(DataChangedEventArgs args);

        private delegate void NotifyRemoteServiceOnChangedClasificationDelegate(DataChangedEventArgs args);

        private delegate void NotifyRemoteServiceOnRecordsClasifiedDelegate(RecordsClasifiedEventArgs args);
    }
}
