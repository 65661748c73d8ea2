/*
 * Dialog message element with an icon UIElement; it raises property change notifications.
 */
using System.ComponentModel;
using System.Windows;

namespace PrilaDex.Common.Interfaces.DynamicDialogs.Definitions;

public interface IMessageElementDefinition : IDialogElementDefinition, INotifyPropertyChanged
{
  UIElement Icon { get; }
}
