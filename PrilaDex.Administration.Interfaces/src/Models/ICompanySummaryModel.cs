/*
 * Wizard summary holding observable summary nodes for binding, the log text and an overall OK
 * flag.
 */
using System.Collections.ObjectModel;

namespace PrilaDex.Administration.Interfaces.Models
{
    public interface ICompanySummaryModel
    {
        ObservableCollection<ISummaryNode> CompanyDataSummary { get; set; }

        string LogText { get; set; }

        bool IsOK { get; set; }
    }
}
