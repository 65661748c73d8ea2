/*
 * Base dialog element definition that exposes one WPF UIElement.
 */
using System.Windows;

namespace PrilaDex.Common.Interfaces.DynamicDialogs.Definitions;

public interface IDialogElementDefinition
{
  UIElement Element { get; }
}
