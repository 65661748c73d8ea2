/*
 * Card index plugin with a Guid, a decimal SortIndex and a PluginPlacement; it holds a settable
 * signal manager and grid view model, and it receives sidebar-selection and filter-change calls.
 */
using System;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.App.Interfaces.Services;

namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexPlugin
{
  Guid Guid { get; }

  decimal SortIndex { get; }

  string ActiveFilter { get; set; }

  string DragDropTag { get; set; }

  bool SetDefaultValue();

  EventPubSubManager SignalManager { get; set; }

  void SideBarSelected(ICardIndexPlugin other);

  PluginPlacement Placement { get; }

  ICardIndexGrid SelectionViewModel { get; set; }

  void CardIndexFilterChanged();
}
