/*
 * Stores one note as an Id, a TableId and ElementId pair, and its text; nothing here checks that
 * the pair matches any record or that the text has any format.
 */
namespace PrilaDex.Handel.BusinessLayer.Entities.Documents
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel.DataAnnotations;


    using PrilaDex.Common.Interfaces;
    using PrilaDex.Common.Interfaces.Attributes;
    using PrilaDex.Common.Interfaces.Entities;
    using PrilaDex.Handel.BusinessLayer.Interfaces;

    public class RtfNote
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// TabelId
        /// </summary>
        public int TableId { get; set; }

        /// <summary>
        /// ElementId
        /// </summary>
        public int ElementId { get; set; }

        /// <summary>
        /// Text
        /// </summary>
        public string Text { get; set; }
    }
}
