using System;
using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;

namespace PrilaDex.BankTransfer.UI
{
    /// <summary>
    /// Klasa pomocnicza do wyciągania danych obiektu BankOperationDocument i
    /// przekazywania ich do database binding-u w czytelny sposób.
    /// </summary>
    public class BankOperationControlData
    {
        #region Private Members
        private BankOperationDocument doc;
        #endregion

        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        /// <param name="document">Dokument operacji bankowej.</param>
        public BankOperationControlData( BankOperationDocument document )
        {
            // A null document is accepted. Every property then returns an empty or default value
            // instead of throwing, so a binding to an empty form still works.
            this.doc = document;
        }

        #region Properties

        /// <summary>
        /// Typ operacji (obciążenie/uznanie - tylko sam tekst) z dokumentu.
        /// </summary>
        public string OperationType
        {
            get
            {
                if( this.doc != null )
                    return this.doc.OperationSignText;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Kod SWIFT dla operacji.
        /// </summary>
        public string OperationCodeSWIFT
        {
            get
            {
                if( this.doc != null )
                    return this.doc.OperationCodeName;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Kod operacji GVC.
        /// </summary>
        public int OperationCodeGVC
        {
            get
            {
                // With no document, 0 is returned, which a bound field cannot tell apart from a
                // real code 0.
                if( this.doc != null )
                    return this.doc.OperationCodeGVC;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Nazwa kontrachenta.
        /// </summary>
        public string ContractorName
        {
            get
            {
                if( this.doc != null )
                    return this.doc.ContractorName;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Adres kontrachenta.
        /// </summary>
        public string ContractorAddress
        {
            get
            {
                if( this.doc != null )
                    return this.doc.ContractorAddress;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Konto klienta operacji.
        /// </summary>
        public string ClientAccount
        {
            get
            {
                // The account number is formatted by DecorateAccountNo for display, so bound text
                // is not the raw stored number.
                if( this.doc != null )
                    return FBankingInfos.DecorateAccountNo( this.doc.ClientAccount );
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Konto kontrachenta operacji.
        /// </summary>
        public string ContractorAccount
        {
            get
            {
                if( this.doc != null )
                    return FBankingInfos.DecorateAccountNo( this.doc.ContractorAccount );
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Data przeliczenia waluty.
        /// </summary>
        public DateTime CurrencyDate
        {
            get
            {
                // With no document, EVRIVIKDateTime.MinValue is returned rather than
                // DateTime.MinValue, to keep the program's own empty-date value.
                if( this.doc != null )
                    return this.doc.CurrencyDate;
                else
                    return EVRIVIKDateTime.MinValue;
            }
        }
        /// <summary>
        /// Waluta operacji.
        /// </summary>
        public string Currency
        {
            get
            {
                if( this.doc != null )
                    return this.doc.Currency;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Data ksiegowania.
        /// </summary>
        public string AccountingDate
        {
            get
            {
                // The date is returned as text in the current culture's short date format. With no
                // document, the minimum date is shown as text and not as an empty string.
                if( this.doc != null )
                    return this.doc.AccountingDate.ToShortDateString( );
                else
                    return EVRIVIKDateTime.MinValue.ToShortDateString( );
            }
        }
        /// <summary>
        /// Znak operacji obciazenie/uznanie jako int.
        /// </summary>
        public int OperationSign
        {
            get
            {
                // The sign is cast to int for binding. With no document, BankOperationSign.UNKNOWN
                // is returned so the value still maps to a defined member.
                if( this.doc != null )
                    return ( int )this.doc.OperationSign;
                else
                    return ( int )BankOperationSign.UNKNOWN;
            }
        }
        /// <summary>
        /// Wartość w walucie operacji.
        /// </summary>
        public decimal Amount
        {
            get
            {
                // With no document, zero is returned, which looks the same as a real zero amount.
                if( this.doc != null )
                    return this.doc.Amount;
                else
                    return decimal.Zero;
            }
        }
        /// <summary>
        /// Referencja klienta.
        /// </summary>
        public string ClientReference
        {
            get
            {
                if( this.doc != null )
                    return this.doc.ClientReference;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Referencja banku.
        /// </summary>
        public string BankReference
        {
            get
            {
                if( this.doc != null )
                    return this.doc.BankReference;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Informacje dodatkowe.
        /// </summary>
        public string AdditionalInfo
        {
            get
            {
                if( this.doc != null )
                    return this.doc.AdditionalInfo;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Tytuł operacji.
        /// </summary>
        public string Title
        {
            get
            {
                if( this.doc != null )
                    return this.doc.Title;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Referencja transakcji.
        /// </summary>
        public string TransactionReference
        {
            get
            {
                if( this.doc != null )
                    return this.doc.TransactionReference;
                else
                    return string.Empty;
            }
        }
        #endregion
    }
}
