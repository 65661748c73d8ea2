/*
 * Exposes a BankTransferPlainDocument as string and nullable properties for data binding, and
 * writes each value straight through to the document. Money values are shown and parsed as pl-PL
 * currency, and dates use the current culture. Text that fails to parse is dropped, and the
 * document keeps its old value. Changing the recipient account or the VAT transfer tax number
 * clears the white-list result and its date; those setters raise PropertyChanged so bound editors
 * refresh.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Documents;
using System.ComponentModel;
using PrilaDex.BankTransfer.Service;
using System.Globalization;
using PrilaDex.DocumentsSystem;
using PrilaDex.DocumentsSystem.Services;
using PrilaDex.DocumentsRepository.BO;
using PrilaDex.BankTransfer.Service.BankDocumentsHierarchy;

namespace PrilaDex.BankTransfer.UI
{
    public class BankTransferPlainControlData : BankTransferControlData, INotifyPropertyChanged
    {
        /// <summary>
        /// The same document passed to the base constructor, kept with its concrete type to reach
        /// the plain-transfer fields.
        /// </summary>
        private BankTransferPlainDocument doc2;
        /// <summary>
        /// Kept only in this object, not in the document.
        /// </summary>
        private IList<IDocumentHistoryEntry> documentHistory;

        public BankTransferPlainControlData(BankTransferPlainDocument document)
            : base(document)
        {
            doc2 = document;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Within this class, only the VatTransfer, WhiteList and WhiteListDate setters raise the
        /// event; the other setters change the document without notifying.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public Lorvomex.Common.Defs.IIdentifier FullId
        {
            get { return doc2.Id; }
        }
        public string Id
        {
            // Text form of the identifier's Guid; FullId returns the identifier itself.
            get { return doc2.Id.GuidId.ToString(); }
        }

        public string Title
        {
            get { return doc2.Title; }
            set
            {
                doc2.Title = value;
            }
        }

        public string Amount
        {
            // Always formats with pl-PL currency regardless of the UI culture, and the setter
            // parses with the same culture, so the displayed text round-trips through the setter.
            get { return String.Format(new CultureInfo("pl-PL"), "{0:c}", doc2.Amount); }
            set
            {
                // If parsing fails, for example on "abc", the setter does nothing and the getter
                // keeps returning the previous amount.
                decimal d;
                if (decimal.TryParse(value, NumberStyles.Currency, new CultureInfo("pl-PL"), out d)) doc2.Amount = d;
            }
        }
        public string IssueDate
        {
            // Uses the current culture in both directions, unlike the amounts, so the shown text
            // parses back only under the same culture.
            get { return doc2.IssueDate.ToString(); }
            set
            {
                DateTime dt;
                // An unparseable date is ignored, and the previous issue date stays.
                if (DateTime.TryParse(value, out dt)) doc2.IssueDate = dt;
            }
        }

        public IList<IDocumentHistoryEntry> DocumentHistory
        {
            get { return documentHistory; }
            set { documentHistory = value; }
        }

        public bool CanChangeVatTtransfer
        {
            get
            {
                // False when there is no document or no state, or when the state is Executed in
                // the bank hierarchy or Sent in the general documents hierarchy; every other state
                // allows the change.
                return doc2 != null
                    && doc2.InternalStateId != null
                    && doc2.InternalStateId.GuidId != BankDocumentsHierarchy.Dictionaries.Statuses.Elements.Executed.Guid
                    && doc2.InternalStateId.GuidId != DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Sent.Guid;
            }
        }
        public bool VatTransfer
        {
            get { return doc2.VatTransfer; }
            set
            {
                doc2.VatTransfer = value;
                OnPropertyChanged("VatTransfer");
            }
        }
        public string VatTransferInvoiceNumber
        {
            get { return doc2.VatTransferInvoiceNumber; }
            set { doc2.VatTransferInvoiceNumber = value; }
        }
        public string VatTransferNIP
        {
            get { return doc2.VatTransferNIP; }
            set
            {
                // Only a real change clears the white-list result, since that result belongs to
                // the previous tax number; assigning the same text keeps it.
                if (doc2.VatTransferNIP != value)
                {
                    doc2.VatTransferNIP = value;
                    this.WhiteList = null;
                    this.WhiteListDate = null;
                }
            }
        }
        public string VatTransferAmount
        {
            // Same pl-PL round trip as Amount; invalid text leaves the VAT amount unchanged.
            get { return String.Format(new CultureInfo("pl-PL"), "{0:c}", doc2.VatTransferAmount); }
            set
            {
                decimal d;
                if (decimal.TryParse(value, NumberStyles.Currency, new CultureInfo("pl-PL"), out d)) doc2.VatTransferAmount = d;
            }
        }
        public override string RecipientAccount
        {
            get => base.RecipientAccount;
            set
            {
                // As with the tax number, only a different account invalidates the white-list
                // result and its date.
                if (base.RecipientAccount != value)
                {
                    base.RecipientAccount = value;
                    this.WhiteList = null;
                    this.WhiteListDate = null;
                }
            }
        }
        /// <summary>
        /// Set to null by the tax-number and account setters when their values change.
        /// </summary>
        public bool? WhiteList
        {
            get { return doc2.WhiteList; }
            set { doc2.WhiteList = value; OnPropertyChanged("WhiteList"); }
        }
        public DateTime? WhiteListDate
        {
            get { return doc2.WhiteListDate; }
            set { doc2.WhiteListDate = value; OnPropertyChanged("WhiteListDate"); }
        }
    }
}
