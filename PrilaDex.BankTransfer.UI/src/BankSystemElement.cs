using PrilaDex.BankTransfer.Service;
using System;
using Lorvomex.Common.Defs;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
    /// <summary>
    /// Implementacja <see cref="IListedDetailedElement"/>
    /// </summary>
    public class BankSystemElement : CListedDetailedElement, IListedDetailedElement
    {
        /// <summary>
        /// Shared by every element, so all bank system elements report the same type instance,
        /// created on first use.
        /// </summary>
        private static BankSystemElementType type;

        private IBankSystem bankSystem;

        /// <summary>
        /// Internal so only the element type builds elements, one per bank system loaded from the
        /// service.
        /// </summary>
        internal BankSystemElement(IBankSystem bankSystem)
        {
            this.bankSystem = bankSystem;
        }

        /// <summary>
        /// Używany system bankowy.
        /// </summary>
        public IBankSystem BankSystem
        {
            get { return bankSystem; }
        }

        #region IListedDetailedElement Members

        /// <summary>
        /// Identyfikator elementu
        /// </summary>
        public override Guid Identifier
            => bankSystem.Id.GuidId;

        /// <summary>
        /// Typ elementu
        /// </summary>
        public override IListedDetailedElementType Type
            => type ?? (type = new BankSystemElementType());

        /// <summary>
        /// Customizacja czcionki elementu.. Metoda nie wykorzystywana
        /// </summary>
        public System.Drawing.Font CustomFont
            => null;

        /// <summary>
        /// Metoda umożliwia pobranie wartości wybranej funkcji dla konkretnego elementu
        /// </summary>
        /// <param name="featureId">identyfikator funkcji</param>
        /// <returns>wartości wybranej funkcji</returns>
        public string GetFeatureValue(Guid featureId)
        {
          // Dispatch is by the static identifiers of the three features; a format the bank system
          // has not set yields an empty string rather than null.
          if (BankSystemNameFeature.GetIdentifier() == featureId)
            return bankSystem.Name;
          else if (BankSystemTransferFormatFeature.GetIdentifier() == featureId)
            return (bankSystem.TransferOutFormat == null) ? String.Empty : bankSystem.TransferOutFormat.FormatName;
          else if (BankSystemStatementFormatFeature.GetIdentifier() == featureId)
            return (bankSystem.StatementInFormat == null) ? String.Empty : bankSystem.StatementInFormat.FormatName;

          // An unknown feature identifier gives null, not an empty string.
          return null;
        }

        /// <summary>
        /// Używane w przypadku wyszukiwania elementu po pierwszych znakach w komponencie przedstawiającym listę
        /// </summary>
        /// <returns>Tekstowe znaczenie obiektu</returns>
        public override string GetPresentationString()
        {
          // Falls back to the object's default text when the name is null or empty, so list search
          // by first characters still has something to match.
          return String.IsNullOrEmpty(bankSystem.Name) ?
            base.ToString() :
            bankSystem.Name;
        }


        #endregion
    }
}
