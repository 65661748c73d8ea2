/*
 * Holds seller identity and address data with flags about issuing an invoice in the seller's name;
 * it is a plain property bag with no validation, so every string may be null.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO
{
    public class ContractorJSTSellerDTO
    {
        public bool IsInvoiceInNameOfSeller { get; set; }

        /// <summary>
        /// Nullable, so null means no role id was set; IsCorrectRoleId is not derived from it and
        /// must be set separately.
        /// </summary>
        public int? RoleId { get; set; }

        public bool IsCorrectRoleId { get; set; }

        public string SellerName { get; set; }

        public string SellerNip { get; set; }

        public string SellerNipUe { get; set; }

        public string SellerRegon { get; set; }

        public string SellerPesel { get; set; }

        public bool IsSellerVies { get; set; }

        public string SellerCountryCode { get; set; }

        public string SellerAddressStreet { get; set; }

        public string SellerAddressHouseNo { get; set; }

        public string SellerAddressApartmentNo { get; set; }

        public string SellerAddressPostCode { get; set; }

        public string SellerAddressCity { get; set; }
    }
}
