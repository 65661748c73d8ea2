/*
 * Carries the fields of one company bank account as plain settable properties, with no logic of
 * its own.
 */
namespace PrilaDex.Common.Metadata.API.DTO.Company
{
    /// <summary>
    /// A bank account of the company (SSCommon.STAccounts).
    /// </summary>
    public class BankAccount
    {
        public int Id { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// The account number is kept as text, so its formatting passes through unchanged.
        /// </summary>
        public string AccountNo { get; set; }

        public string Swift_Bic { get; set; }

        public string AccountName { get; set; }

        public string BankName { get; set; }

        public string Description { get; set; }

        public bool IsElectronic { get; set; }

        public bool IsDefault { get; set; }
    }
}
