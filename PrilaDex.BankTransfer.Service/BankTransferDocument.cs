using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using PrilaDex.Documents;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// A party of a transfer (the principal or the recipient): account, name, address and the bank's SWIFT/BIC code.
    /// </summary>
    [Serializable]
    public class BankTransferParty
    {
        public BankTransferParty()
        {
            Account = Name = Street = Place = PostCode = SwiftBicCode = string.Empty;
        }

        public BankTransferParty(BankTransferParty source)
        {
            CopyFrom(source);
        }

        public string Account { get; set; }

        public string Name { get; set; }

        public string Street { get; set; }

        public string Place { get; set; }

        public string PostCode { get; set; }

        public string SwiftBicCode { get; set; }

        public void CopyFrom(BankTransferParty source)
        {
            Account = source.Account;
            Name = source.Name;
            Street = source.Street;
            Place = source.Place;
            PostCode = source.PostCode;
            SwiftBicCode = source.SwiftBicCode;
        }
    }

    /// <summary>
    /// A transfer order: the principal (the company's account) and the recipient, the amount in its currency, the
    /// title, the dates, and the data of its kind (plain, tax office, social insurance, currency, SEPA), which the
    /// documents of the kinds (<see cref="BankTransferPlainDocument"/>...) read and write. A document of a kind made from
    /// a transfer is a copy of it; <see cref="CopyFrom(BankTransferDocument)"/> writes the copy's data back.
    /// </summary>
    [Serializable]
    public class BankTransferDocument : BankDocument
    {
        private readonly Dictionary<string, object> details = new Dictionary<string, object>();

        /// <summary>
        /// New transfer of the kind (a bank transfer type): issued and to be carried out today, in PLN.
        /// </summary>
        public BankTransferDocument(IDocumentType documentsType)
            : base(documentsType)
        {
            Principal = new BankTransferParty();
            Recipient = new BankTransferParty();
            Currency = FBankingInfos.PlnShorcut;
            RecipientCode = Title = string.Empty;
            IssueDate = DateTime.Today;
            RealizationDate = DateTime.Today;
        }

        /// <summary>
        /// Copy of the transfer (with the data of its kind).
        /// </summary>
        public BankTransferDocument(BankTransferDocument source)
            : base(source)
        {
            Principal = new BankTransferParty();
            Recipient = new BankTransferParty();
            CopyTransferData(source);
        }

        public BankTransferParty Principal { get; private set; }

        public BankTransferParty Recipient { get; private set; }

        /// <summary>Code of the recipient (e.g. the contractor's shortcut).</summary>
        public string RecipientCode { get; set; }

        public decimal Amount { get; set; }

        /// <summary>Currency of the amount (the principal account's).</summary>
        public string Currency { get; set; }

        public string Title { get; set; }

        public DateTime IssueDate { get; set; }

        /// <summary>The day the bank is to carry out the transfer.</summary>
        public DateTime RealizationDate { get; set; }

        /// <summary>
        /// Writes the data of the other transfer (e.g. the edited copy of a kind) into this one.
        /// </summary>
        public void CopyFrom(BankTransferDocument source)
        {
            base.CopyFrom(source);
            CopyTransferData(source);
        }

        public override void CopyFrom(IDocument source)
        {
            BankTransferDocument transfer = source as BankTransferDocument;
            if (transfer != null)
                CopyFrom(transfer);
            else
                base.CopyFrom(source);
        }

        /// <summary>
        /// A value of the transfer's kind; the default when it has none.
        /// </summary>
        protected T GetDetail<T>(string name, T defaultValue)
        {
            object value;
            return details.TryGetValue(name, out value) && value is T ? (T)value : defaultValue;
        }

        protected void SetDetail<T>(string name, T value)
        {
            details[name] = value;
        }

        private void CopyTransferData(BankTransferDocument source)
        {
            if (ReferenceEquals(source, this))
                return;
            Principal.CopyFrom(source.Principal);
            Recipient.CopyFrom(source.Recipient);
            RecipientCode = source.RecipientCode;
            Amount = source.Amount;
            Currency = source.Currency;
            Title = source.Title;
            IssueDate = source.IssueDate;
            RealizationDate = source.RealizationDate;
            details.Clear();
            foreach (KeyValuePair<string, object> detail in source.details)
                details[detail.Key] = detail.Value;
        }
    }
}
