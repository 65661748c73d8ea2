namespace PrilaDex.Company.Interfaces.DTO
{
    public partial class CompanyInfo
    {
        /// <summary>
        /// Whether a database whose status is Warning (it needs a conversion) may be converted.
        /// </summary>
        public bool CanConvert { get; set; }
    }
}
