/*
 * Marks a change-history detail as prior-state XML (0) or changes XML (1).
 */
using System.ComponentModel;

namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum ChangeHistoryDetailType : short
    {
        [Description("Stan przed modyfikacją")] PreviousStateXML = 0,
        [Description("Zmiany")] ChangesXML = 1
    }
}
