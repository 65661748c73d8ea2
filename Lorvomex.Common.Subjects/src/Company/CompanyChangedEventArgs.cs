using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Company
{
    /// <summary>
    /// Parametry zdarzenia wykonania operacji używanej do zmiany organizacji
    /// </summary>
    public class CompanyChangedEventArgs : DataChangedEventArgs
    {
        #region Constructor
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="originalValue">Firma przed zmianą</param>
        /// <param name="newValue">Firma po zmianie</param>
        public CompanyChangedEventArgs(ICompany originalValue, ICompany newValue, DataChangeType dcht)
            :
            base(newValue.Id, dcht)
        {
            // The base class is given newValue.Id, so newValue must not be null, while
            // originalValue may be, for example when there was no earlier company.
            this.originalValue = originalValue;
            this.newValue = newValue;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Firma przed zmianą
        /// </summary>
        public ICompany OriginalValue
        {
            get { return originalValue; }
        }
        /// <summary>
        /// Firma po zmianie
        /// </summary>
        public ICompany NewValue
        {
            get { return newValue; }
        }
        #endregion
        #region Private fields
        private ICompany originalValue;
        private ICompany newValue;
        #endregion
    }
}
