/*
 * Shows and applies search column settings, and checks per view name whether that can run; each
 * method returns a bool.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Common.Interfaces;

public interface ISearchColumnFilter
{
  /// <summary>
  /// Delegate form: loadSettings supplies a parse mode and a string-to-bool columns map, and
  /// applySettings receives the same two values.
  /// </summary>
  bool ExecuteSearchColumnFilter(Func<(string parseMode, IDictionary<string, bool> columns)> loadSettings, Action<string, IDictionary<string, bool>> applySettings);

  bool ExecuteSearchColumnFilter(ICardIndexColumnsSearchSettings columnsSearchSettings);

  bool CanExecuteSearchColumnFilter(string viewName);

  bool ApplySearchColumnSettings(ICardIndexColumnsSearchSettings columnsSearchSettings);
}
