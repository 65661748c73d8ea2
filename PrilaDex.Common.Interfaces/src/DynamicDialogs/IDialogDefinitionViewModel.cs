/*
 * View model that IDynamicDialogProvider.CreateDialog builds a dialog from. It supplies a title
 * and a message panel, plus a summary panel of elements and fixed and dynamic action panels held
 * as observable collections.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using PrilaDex.Common.Interfaces.DynamicDialogs.Definitions;

namespace PrilaDex.Common.Interfaces.DynamicDialogs;

public interface IDialogDefinitionViewModel : INotifyPropertyChanged
{
  string Title { get; }

  IMessageElementDefinition MessagePanel { get; }

  ObservableCollection<IDialogElementDefinition> SummaryPanel { get; }

  ObservableCollection<IActionElementDefinition> ActionsPanel { get; }

  ObservableCollection<IActionElementDefinition> DynamicActionsPanel { get; }
}
