/*
 * Kinds of change-history entries, numbered 0 to 4 from Conversion to Deletion, each with a Polish
 * label in its Description attribute.
 */
using System.ComponentModel;

namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum ChangeHistoryModificationType : short
    {
        [Description("Konwersja")] Conversion = 0,
        [Description("Utworzenie")] Creation = 1,
        [Description("Wystawienie")] Issuance = 2,
        [Description("Modyfikacja")] Modification = 3,
        [Description("Usunięcie")] Deletion = 4
    }
}
