namespace PrilaDex.Handel.BusinessLayer.Entities.History
{
    /// <summary>
    /// Детайлна история на промените
    /// </summary>
    public class ChangeHistoryDetail
    {
        public int Id { get; set; }

        /// <summary>
        /// Foreign key to the parent ChangeHistory record; it must match ChangeHistory.Id.
        /// </summary>
        public int ChangeHistoryId { get; set; }

        /// <summary>
        /// Вид детайла
        /// </summary>
        public short DetailType { get; set; }

        public string DetailData { get; set; }

        /// <summary>
        /// Navigation property to the parent record, kept in step with ChangeHistoryId.
        /// </summary>
        public virtual ChangeHistory ChangeHistory { get; set; }
    }
}
