using System;

namespace PrilaDex.Company.Interfaces.DTO
{
    /// <summary>
    /// One of the company's bank accounts; IsDefault marks the company's main account.
    /// </summary>
    public class BankAccount
    {
        public int Id { get; set; }

        public Guid Guid { get; set; }

        public string AccountName { get; set; }

        public string AccountNo { get; set; }

        public string BankName { get; set; }

        public string Currency { get; set; }

        public string Description { get; set; }

        public string Swift_Bic { get; set; }

        public bool IsActive { get; set; }

        public bool IsElectronic { get; set; }

        public bool IsVatAccount { get; set; }

        public bool IsDefault { get; set; }
    }
}
