using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace PrilaDex.App.Interfaces.BasUpdate
{
    /// <summary>
    /// Notice of a change in a table: which record changed, how, and from which terminal.
    /// </summary>
    public class BasUpdateInfo
    {
        /// <summary>
        /// Id of the notice itself.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Name of the changed table.
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// Id of the changed record; 0 when the notice covers the whole table.
        /// </summary>
        public int RecordId { get; set; }

        /// <summary>
        /// Kind of change.
        /// </summary>
        public OperationType Operation { get; set; }

        /// <summary>
        /// Terminal that made the change.
        /// </summary>
        public int TerminalId { get; set; }

        /// <summary>
        /// True when the change was made in this session.
        /// </summary>
        public bool isLocalChange { get; set; }

        /// <summary>
        /// Ids of the changed records when the notice covers several; when it holds any, it is
        /// read instead of RecordId.
        /// </summary>
        public IList<IIdentifier> ListID { get; set; }
    }
}
