/*
 * Records where a change came from, from Unknown at 0 to WebApi at 3, with Polish display labels.
 */
using System.ComponentModel;

namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum ChangeHistoryModificationSource : short
    {
        [Description("Nieznane")] Unknown = 0,
        [Description("Nowe formatki")] MetadataForm = 1,
        [Description("Klasyczne formatki")] ClassicForm = 2,
        [Description("WebApi")] WebApi = 3
    }
}
