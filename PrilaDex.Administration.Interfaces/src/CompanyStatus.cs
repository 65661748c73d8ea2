/*
 * Lists the states a company database can be in, each paired with a Polish display text held in a
 * Description attribute.
 */
using System.ComponentModel;

namespace PrilaDex.Administration.Interfaces
{
    /// <summary>
    /// The numbers do not follow the declaration order: Warning is 1 and Correct is 2.
    /// </summary>
    public enum CompanyStatus
    {
        [Description("Brak możliwości połączenia z bazą")]
        Broken = 0,
        [Description("Baza aktualna")]
        Correct = 2,
        [Description("Baza wymaga konwersji")]
        Warning = 1,
        [Description("Baza jest w wyższej wersji")]
        HigherVersion = 3,
        [Description("Baza niezgodna z programem")]
        IncompatibleVersion = 4,
        /// <summary>
        /// Active, Archive and Backup describe the database's role rather than its version or
        /// connection state.
        /// </summary>
        [Description("Baza aktywna")]
        Active = 5,
        [Description("Baza archiwalna")]
        Archive = 6,
        [Description("Kopia bazy")]
        Backup = 7,
        /// <summary>
        /// NotKnown is 8, not 0, so an unset or default CompanyStatus reads as Broken.
        /// </summary>
        [Description("Stan bazy nieznany")]
        NotKnown = 8
    }
}
