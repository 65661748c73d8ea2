/*
 * Narrows a dialog element definition's Element to one specific UIElement type, covariant in that
 * type.
 */
using System.Windows;

namespace PrilaDex.Common.Interfaces.DynamicDialogs.Definitions;

public interface IDialogElementDefinition<out TElement> : IDialogElementDefinition where TElement : UIElement
{
  new TElement Element { get; }
}
