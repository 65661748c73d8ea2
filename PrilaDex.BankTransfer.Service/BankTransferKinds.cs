using System;
using System.ComponentModel;
using PrilaDex.Documents;
using BankHierarchy = PrilaDex.BankTransfer.Service.BankDocumentsHierarchy.BankDocumentsHierarchy;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// A plain (domestic) transfer; it can be a split payment (VAT transfer: the VAT part of the amount with the
    /// invoice number and the seller's NIP) and keeps the result of checking the recipient's account on the taxpayers'
    /// white list.
    /// </summary>
    [Serializable]
    public class BankTransferPlainDocument : BankTransferDocument
    {
        public BankTransferPlainDocument()
            : base(BankHierarchy.Types.Bank.BankTransfer.BankTransferPlain.Definition)
        {
        }

        public BankTransferPlainDocument(BankTransferDocument source)
            : base(source)
        {
        }

        public bool VatTransfer
        {
            get { return GetDetail("VatTransfer", false); }
            set { SetDetail("VatTransfer", value); }
        }

        public string VatTransferInvoiceNumber
        {
            get { return GetDetail("VatTransferInvoiceNumber", string.Empty); }
            set { SetDetail("VatTransferInvoiceNumber", value); }
        }

        public string VatTransferNIP
        {
            get { return GetDetail("VatTransferNIP", string.Empty); }
            set { SetDetail("VatTransferNIP", value); }
        }

        /// <summary>The VAT part of the amount.</summary>
        public decimal VatTransferAmount
        {
            get { return GetDetail("VatTransferAmount", 0m); }
            set { SetDetail("VatTransferAmount", value); }
        }

        /// <summary>Result of the white list check of the recipient's account (null: not checked).</summary>
        public bool? WhiteList
        {
            get { return GetDetail<bool?>("WhiteList", null); }
            set { SetDetail("WhiteList", value); }
        }

        /// <summary>When the white list check was made (null: not checked).</summary>
        public DateTime? WhiteListDate
        {
            get { return GetDetail<DateTime?>("WhiteListDate", null); }
            set { SetDetail("WhiteListDate", value); }
        }
    }

    /// <summary>
    /// A transfer to the tax office: the principal's identifier (its type: N NIP, R REGON, P PESEL, 1 identity card,
    /// 2 passport, 3 another document), the period (year, half-year, quarter, month, decade, day, with its value), the
    /// tax form's symbol and the identification of the obligation.
    /// </summary>
    [Serializable]
    public class BankTransferUsDocument : BankTransferDocument
    {
        /// <summary>
        /// Kinds of the period a tax payment is for.
        /// </summary>
        public enum TPeriodType
        {
            Year,
            HalfYear,
            Quarter,
            Month,
            Decade,
            Day
        }

        /// <summary>
        /// The period of the transfer (its kind and value), written into the transfer.
        /// </summary>
        public class TPeriod
        {
            private readonly BankTransferUsDocument document;

            internal TPeriod(BankTransferUsDocument document)
            {
                this.document = document;
            }

            public TPeriodType PeriodType
            {
                get { return document.GetDetail("PeriodType", TPeriodType.Month); }
                set { document.SetDetail("PeriodType", value); }
            }

            /// <summary>The period's value as the form writes it (e.g. the year and the month's number).</summary>
            public string PeriodValue
            {
                get { return document.GetDetail("PeriodValue", string.Empty); }
                set { document.SetDetail("PeriodValue", value); }
            }
        }

        public BankTransferUsDocument()
            : base(BankHierarchy.Types.Bank.BankTransfer.BankTransferUS.Definition)
        {
        }

        public BankTransferUsDocument(BankTransferDocument source)
            : base(source)
        {
        }

        public string PrincipalIdentifierType
        {
            get { return GetDetail("PrincipalIdentifierType", string.Empty); }
            set { SetDetail("PrincipalIdentifierType", value); }
        }

        public string PrincipalIdentifier
        {
            get { return GetDetail("PrincipalIdentifier", string.Empty); }
            set { SetDetail("PrincipalIdentifier", value); }
        }

        public TPeriod PeriodType
        {
            get { return new TPeriod(this); }
        }

        public string FormSymbol
        {
            get { return GetDetail("FormSymbol", string.Empty); }
            set { SetDetail("FormSymbol", value); }
        }

        public string ObligationIdentification
        {
            get { return GetDetail("ObligationIdentification", string.Empty); }
            set { SetDetail("ObligationIdentification", value); }
        }
    }

    /// <summary>
    /// A transfer to the social insurance office (ZUS): the payer's NIP and additional identifier (its type: P PESEL,
    /// R REGON, 1 identity card, 2 passport), the payment's type, the declaration's period and number, the decision's
    /// number.
    /// </summary>
    [Serializable]
    public class BankTransferZusDocument : BankTransferDocument
    {
        /// <summary>
        /// Types of a ZUS payment (the codes of the ZUS transfer): S contribution for one month, M for more than a month,
        /// U instalment agreement, T deferred payment, D additional fee, E enforcement, A reminder fee, B prolongation fee.
        /// </summary>
        public enum TPaymentType
        {
            S,
            M,
            U,
            T,
            D,
            E,
            A,
            B
        }

        public BankTransferZusDocument()
            : base(BankHierarchy.Types.Bank.BankTransfer.BankTransferZUS.Definition)
        {
        }

        public BankTransferZusDocument(BankTransferDocument source)
            : base(source)
        {
        }

        public string PayerNIPIdentifier
        {
            get { return GetDetail("PayerNIPIdentifier", string.Empty); }
            set { SetDetail("PayerNIPIdentifier", value); }
        }

        public string PayerIdentifierType
        {
            get { return GetDetail("PayerIdentifierType", string.Empty); }
            set { SetDetail("PayerIdentifierType", value); }
        }

        public string PayerIdentifier
        {
            get { return GetDetail("PayerIdentifier", string.Empty); }
            set { SetDetail("PayerIdentifier", value); }
        }

        public TPaymentType PaymentType
        {
            get { return GetDetail("PaymentType", TPaymentType.S); }
            set { SetDetail("PaymentType", value); }
        }

        /// <summary>The declaration's period (year and month, RRRRMM).</summary>
        public string Period
        {
            get { return GetDetail("Period", string.Empty); }
            set { SetDetail("Period", value); }
        }

        public string DeclarationNumber
        {
            get { return GetDetail("DeclarationNumber", string.Empty); }
            set { SetDetail("DeclarationNumber", value); }
        }

        public string DecisionNumber
        {
            get { return GetDetail("DecisionNumber", string.Empty); }
            set { SetDetail("DecisionNumber", value); }
        }
    }

    /// <summary>
    /// Who bears the charges of a currency transfer.
    /// </summary>
    public enum TransferCharge
    {
        [Description("SHA - koszty dzielone")]
        SHA,
        [Description("OUR - koszty zleceniodawcy")]
        OUR,
        [Description("BEN - koszty odbiorcy")]
        BEN
    }

    public static class TransferChargeExtensions
    {
        /// <summary>
        /// The text the charges are shown with.
        /// </summary>
        public static string GetDescription(this TransferCharge charge)
        {
            return Lorvomex.Common.Defs.ExtensionMethods.GetDescription(charge);
        }
    }

    /// <summary>
    /// A currency transfer: the amount in the principal account's currency, who bears the charges.
    /// </summary>
    [Serializable]
    public class BankTransferCurrencyDocument : BankTransferDocument
    {
        public BankTransferCurrencyDocument()
            : base(BankHierarchy.Types.Bank.BankTransfer.BankTransferCurrency.Definition)
        {
        }

        public BankTransferCurrencyDocument(BankTransferDocument source)
            : base(source)
        {
        }

        public TransferCharge Charges
        {
            get { return GetDetail("Charges", TransferCharge.SHA); }
            set { SetDetail("Charges", value); }
        }
    }

    /// <summary>
    /// A SEPA transfer (in euro, within the single euro payments area).
    /// </summary>
    [Serializable]
    public class BankTransferSepaDocument : BankTransferDocument
    {
        public const string EuroCurrency = "EUR";

        public BankTransferSepaDocument()
            : base(BankHierarchy.Types.Bank.BankTransfer.BankTransferSepa.Definition)
        {
            Currency = EuroCurrency;
        }

        public BankTransferSepaDocument(BankTransferDocument source)
            : base(source)
        {
            Currency = EuroCurrency;
        }
    }
}
