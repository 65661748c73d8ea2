using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.Handel.BusinessLayer.Entities
{
    /// <summary>
    /// KSeF sending override for one dział (DepartmentId). A row exists only while the override is other
    /// than Inactive; Id is the row's own key.
    /// </summary>
    public class DepartmentKsefSetting
    {
        public int Id { get; set; }

        public int DepartmentId { get; set; }

        public KsefAutoSendEnum AutoSend { get; set; }
    }
}
