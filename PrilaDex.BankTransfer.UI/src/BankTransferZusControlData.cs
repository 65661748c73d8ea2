/*
 * Exposes the ZUS-specific fields of a ZUS bank-transfer document as bindable string properties.
 * The same document goes to the base class, which handles the common transfer fields. Every
 * property here reads from and writes to the wrapped document directly, so a change is visible in
 * the document at once, with no copy or commit step. PaymentType is the only property that
 * converts: it turns the document's enum value into text and back.
 */
using System;

using PrilaDex.BankTransfer.Service;

namespace PrilaDex.BankTransfer.UI {
    /// <summary>
    /// Klasa pomocnicza przenoszaca wlasnosci dokumentu ZUS.
    /// </summary>
    internal class BankTransferZusControlData : BankTransferControlData {
        /// <summary>
        /// Holds the ZUS-typed reference to the document also given to the base constructor, so the
        /// properties below can reach the ZUS-only members.
        /// </summary>
        private BankTransferZusDocument doc2;
        
        public BankTransferZusControlData (BankTransferZusDocument document)
            : base (document) {
            doc2 = document;
        }

        public string PayerNIPIdentifier {
            get { return doc2.PayerNIPIdentifier; }
            set { doc2.PayerNIPIdentifier = value; }
        }

        public string PayerIdentifierType {
            get { return doc2.PayerIdentifierType; }
            set { doc2.PayerIdentifierType = value; }
        }

        public string PayerIdentifier {
            get { return doc2.PayerIdentifier; }
            set { doc2.PayerIdentifier = value; }
        }

        public string PaymentType {
            get { return doc2.PaymentType.ToString(); }
            // Enum.Parse ignores case here, so any casing of a member name is accepted, and so is
            // a numeric string. A name that matches no member throws ArgumentException, and null
            // throws ArgumentNullException; in both cases the document keeps its previous
            // PaymentType.
            set { doc2.PaymentType = (BankTransferZusDocument.TPaymentType) Enum.Parse(typeof(BankTransferZusDocument.TPaymentType), value, true); }
        }

        public string Period {
            get { return doc2.Period; }
            set { doc2.Period = value; }
        }

        public string DeclarationNumber {
            get { return doc2.DeclarationNumber; }
            set { doc2.DeclarationNumber = value; }
        }

        public string DecisionNumber {
            get { return doc2.DecisionNumber; }
            set { doc2.DecisionNumber = value; }
        }
    }
}
