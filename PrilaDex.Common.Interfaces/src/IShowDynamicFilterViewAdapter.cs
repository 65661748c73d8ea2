/*
 * Shows a filter dialog of type T for a grid control, optionally for a given id.
 */
using System.Windows;

namespace PrilaDex.Common.Interfaces;

public interface IShowDynamicFilterViewAdapter
{
  void ShowFilterDialog<T>(DependencyObject gridControl, int? id = null);
}
