using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contractors;
using PrilaDex.Documents;
using PrilaDex.Tools;
using BankHierarchy = PrilaDex.BankTransfer.Service.BankDocumentsHierarchy.BankDocumentsHierarchy;
using DocumentStatuses = PrilaDex.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// A change of a transfer about to be made (old and new data, the kind of change); a handler cancels it with the
    /// reason.
    /// </summary>
    public class CancelBankTransferDocumentChangingEventArgs : EVRIVIKCancelEventArgs
    {
        public CancelBankTransferDocumentChangingEventArgs(BankTransferDocument oldDocument, BankTransferDocument newDocument, DataChangeType changeType)
        {
            OldDocument = oldDocument;
            NewDocument = newDocument;
            ChangeType = changeType;
        }

        public BankTransferDocument OldDocument { get; private set; }

        public BankTransferDocument NewDocument { get; private set; }

        public DataChangeType ChangeType { get; private set; }
    }

    /// <summary>
    /// Rules of the transfers: whether a transfer may be changed, its status after the user changed it, the check of
    /// its data, its recipient contractor.
    /// </summary>
    public static class FBankTransfer
    {
        /// <summary>
        /// Longest title of a transfer (four lines of 35 characters).
        /// </summary>
        public const int MaxTitleLength = 140;

        /// <summary>
        /// Raised by <see cref="CanChangeTransfer"/> for a change the transfer's status allows; a handler may cancel it.
        /// </summary>
        public static event EventHandler<CancelBankTransferDocumentChangingEventArgs> BankTransferDocumentChanging;

        /// <summary>
        /// Whether the change of the transfer may be made: a transfer already sent to the bank or executed by it can be
        /// neither changed nor removed; otherwise the handlers of <see cref="BankTransferDocumentChanging"/> decide. A
        /// change that may not be made is cancelled in the arguments, with the reason.
        /// </summary>
        public static IResult CanChangeTransfer(CancelBankTransferDocumentChangingEventArgs ev)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FBankTransfer.CanChangeTransfer", new CParamValidator("ev", ev));
            if (result.Error)
                return result;
            try
            {
                BankTransferDocument document = ev.OldDocument ?? ev.NewDocument;
                if (document != null && document.InternalStateId != null)
                {
                    Guid state = document.InternalStateId.GuidId;
                    if (state == DocumentStatuses.Elements.Sent.Guid)
                    {
                        ev.CancelEvent("Przelew został wysłany do banku.");
                        return result;
                    }
                    if (state == BankHierarchy.Dictionaries.Statuses.Elements.Executed.Guid)
                    {
                        ev.CancelEvent("Przelew został zrealizowany przez bank.");
                        return result;
                    }
                }
                EventHandler<CancelBankTransferDocumentChangingEventArgs> handlers = BankTransferDocumentChanging;
                if (handlers != null)
                {
                    foreach (EventHandler<CancelBankTransferDocumentChangingEventArgs> handler in handlers.GetInvocationList())
                    {
                        handler(null, ev);
                        if (ev.Cancel)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// After the user changed the transfer it starts its way again: it waits for acceptance when transfers need
        /// acceptance (the EP_BankTransferAcceptance parameter; unreadable: they do not), otherwise it is to be sent. A
        /// transfer sent or executed keeps its status.
        /// </summary>
        public static IResult SetBankTransferStateAfterUserEdit(BankTransferDocument document)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FBankTransfer.SetBankTransferStateAfterUserEdit", new CParamValidator("document", document));
            if (result.Error)
                return result;
            try
            {
                Guid state = document.InternalStateId != null ? document.InternalStateId.GuidId : Guid.Empty;
                if (state == DocumentStatuses.Elements.Sent.Guid || state == BankHierarchy.Dictionaries.Statuses.Elements.Executed.Guid)
                    return result;

                bool acceptance;
                if (ParametersService.GetBoolParameterValue(ParametersFuncionality.EP_BankTransferAcceptance, out acceptance).Error)
                    acceptance = false;
                document.InternalStateId = new CIdentifier(acceptance
                    ? BankHierarchy.Dictionaries.Statuses.Elements.ForAcceptance.Guid
                    : BankHierarchy.Dictionaries.Statuses.Elements.ToSend.Guid);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Checks the transfer's data. Errors (the transfer cannot be saved) and warnings name the field they are on:
        /// the principal's account (a company account, electronic, active, that the user has access to; a Polish
        /// transfer's account is an NRB number) and name, the recipient's account (NRB for a Polish transfer) and name,
        /// an amount above zero, the title (required for plain, currency and SEPA transfers; at most
        /// <see cref="MaxTitleLength"/> characters), the data of the kind (the split payment's VAT amount, NIP and
        /// invoice; the tax office transfer's identifier and form; the ZUS payer's NIP and the declaration's period;
        /// the currency transfer's foreign currency and the recipient's SWIFT/BIC; the SEPA transfer's euro). Warnings: a
        /// realization date in the past, a recipient's account found not on the white list.
        /// </summary>
        public static IResult ValidateBankTransfer(BankTransferDocument document)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FBankTransfer.ValidateBankTransfer", new CParamValidator("document", document));
            if (result.Error)
                return result;
            try
            {
                bool domestic = document is BankTransferPlainDocument || document is BankTransferUsDocument || document is BankTransferZusDocument;

                // Principal
                if (string.IsNullOrWhiteSpace(document.Principal.Account))
                    result.Add(new ObjectValidationException("Nie podano rachunku zleceniodawcy.", "PrincipalAccount"));
                else
                {
                    if (domestic && FBankingInfos.ValidateAccountIsNRB(document.Principal.Account).Error)
                        result.Add(new ObjectValidationException("Rachunek zleceniodawcy nie jest poprawnym numerem NRB.", "PrincipalAccount"));
                    bool hasAccess;
                    if (result.Check(FBankAccounts.VerifyAccessToBankAcount(document.Principal.Account, true, true, out hasAccess)).Success && !hasAccess)
                        result.Add(new ObjectValidationException("Rachunek zleceniodawcy nie jest aktywnym rachunkiem elektronicznym firmy dostępnym dla użytkownika.", "PrincipalAccount"));
                }
                if (string.IsNullOrWhiteSpace(document.Principal.Name))
                    result.Add(new ObjectValidationException("Nie podano nazwy zleceniodawcy.", "PrincipalName"));

                // Recipient
                if (string.IsNullOrWhiteSpace(document.Recipient.Account))
                    result.Add(new ObjectValidationException("Nie podano rachunku odbiorcy.", "RecipientAccount"));
                else if (domestic && FBankingInfos.ValidateAccountIsNRB(document.Recipient.Account).Error)
                    result.Add(new ObjectValidationException("Rachunek odbiorcy nie jest poprawnym numerem NRB.", "RecipientAccount"));
                if (string.IsNullOrWhiteSpace(document.Recipient.Name))
                    result.Add(new ObjectValidationException("Nie podano nazwy odbiorcy.", "RecipientName"));

                // Payment
                if (document.Amount <= 0)
                    result.Add(new ObjectValidationException("Kwota przelewu musi być większa od zera.", "Amount"));
                bool titleRequired = document is BankTransferPlainDocument || document is BankTransferCurrencyDocument || document is BankTransferSepaDocument;
                if (titleRequired && string.IsNullOrWhiteSpace(document.Title))
                    result.Add(new ObjectValidationException("Nie podano tytułu przelewu.", "Title"));
                else if (document.Title != null && document.Title.Length > MaxTitleLength)
                    result.Add(new ObjectValidationException(string.Format("Tytuł przelewu może mieć najwyżej {0} znaków.", MaxTitleLength), "Title"));
                if (document.RealizationDate.Date < DateTime.Today)
                    result.Add(new ObjectValidationWarning("Termin realizacji przelewu jest wcześniejszy niż dzisiejsza data.", "RealizationDate"));

                ValidateKind(document, result);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// The contractor the subject of the transfer stands for; a subject of no (known) contractor gives an empty
        /// contractor (empty identifier).
        /// </summary>
        public static IResult GetBankTransferSubjectData(IDocumentSubject subject, out IContractor contractor)
        {
            CResult result = new CResult("FBankTransfer.GetBankTransferSubjectData");
            contractor = null;
            try
            {
                if (subject != null && !CIdentifier.IsNullOrEmpty(subject.SubjectId))
                    result.Check(FContractors.GetContractor(subject.SubjectId, out contractor));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            if (contractor == null)
                contractor = new CContractor();
            return result;
        }

        private static void ValidateKind(BankTransferDocument document, CResult result)
        {
            BankTransferPlainDocument plain = document as BankTransferPlainDocument;
            if (plain != null)
            {
                if (plain.VatTransfer)
                {
                    if (plain.VatTransferAmount <= 0 || plain.VatTransferAmount > plain.Amount)
                        result.Add(new ObjectValidationException("Kwota VAT musi być większa od zera i nie większa od kwoty przelewu.", "VatTransferAmount"));
                    if (string.IsNullOrWhiteSpace(plain.VatTransferNIP))
                        result.Add(new ObjectValidationException("Nie podano NIP dostawcy.", "VatTransferNIP"));
                    if (string.IsNullOrWhiteSpace(plain.VatTransferInvoiceNumber))
                        result.Add(new ObjectValidationException("Nie podano numeru faktury.", "VatTransferInvoiceNumber"));
                }
                if (plain.WhiteList == false)
                    result.Add(new ObjectValidationWarning("Rachunek odbiorcy nie figuruje na białej liście podatników VAT.", "RecipientAccount"));
            }

            BankTransferUsDocument us = document as BankTransferUsDocument;
            if (us != null)
            {
                if (string.IsNullOrWhiteSpace(us.PrincipalIdentifier))
                    result.Add(new ObjectValidationException("Nie podano identyfikatora zleceniodawcy.", "PrincipalIdentifier"));
                if (string.IsNullOrWhiteSpace(us.FormSymbol))
                    result.Add(new ObjectValidationException("Nie podano symbolu formularza.", "FormSymbol"));
            }

            BankTransferZusDocument zus = document as BankTransferZusDocument;
            if (zus != null)
            {
                if (string.IsNullOrWhiteSpace(zus.PayerNIPIdentifier))
                    result.Add(new ObjectValidationException("Nie podano NIP płatnika.", "PayerNIPIdentifier"));
                if (!string.IsNullOrEmpty(zus.Period) && !System.Text.RegularExpressions.Regex.IsMatch(zus.Period, @"^\d{4}(0[1-9]|1[0-2])$"))
                    result.Add(new ObjectValidationException("Okres deklaracji podaje się jako rok i miesiąc (RRRRMM).", "Period"));
            }

            BankTransferCurrencyDocument currency = document as BankTransferCurrencyDocument;
            if (currency != null)
            {
                if (string.IsNullOrWhiteSpace(currency.Currency) || string.Equals(currency.Currency, FBankingInfos.PlnShorcut, StringComparison.OrdinalIgnoreCase))
                    result.Add(new ObjectValidationException("Przelew walutowy wymaga rachunku w walucie innej niż PLN.", "Currency"));
                if (string.IsNullOrWhiteSpace(currency.Recipient.SwiftBicCode))
                    result.Add(new ObjectValidationException("Nie podano kodu SWIFT/BIC banku odbiorcy.", "Recipient.SwiftBicCode"));
            }

            BankTransferSepaDocument sepa = document as BankTransferSepaDocument;
            if (sepa != null && !string.Equals(sepa.Currency, BankTransferSepaDocument.EuroCurrency, StringComparison.OrdinalIgnoreCase))
                result.Add(new ObjectValidationException("Przelew SEPA wykonuje się w euro.", "Currency"));
        }
    }
}
