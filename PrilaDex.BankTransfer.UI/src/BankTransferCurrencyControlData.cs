using PrilaDex.BankTransfer.Service;

namespace PrilaDex.BankTransfer.UI
{
    /// <summary>
    /// Currency Request dane dla formularza
    /// </summary>
    public class BankTransferCurrencyControlData : BankTransferControlData
    {
        /// <summary>
        /// Currency Request dokument
        /// </summary>
        public BankTransferCurrencyDocument document;

        /// <summary>
        /// Odwzorowanie tytułu wniosku na nazwę dokumentu
        /// </summary>
        public string Title
        {
            // Title has no storage of its own, so setting it writes straight through to the
            // document's title, and reading it reflects any change made on the document elsewhere.
            set { document.Title = value; }
            get { return document.Title; }
        }

        /// <summary>
        /// Currency Request dane dla formularza
        /// </summary>
        public BankTransferCurrencyControlData(BankTransferCurrencyDocument document)
            :base(document)
        {
            // Keeps the concrete currency document alongside the base copy so Title can reach it;
            // if this field is left null, both the getter and the setter of Title throw.
            this.document = document;
        }
    }
}
