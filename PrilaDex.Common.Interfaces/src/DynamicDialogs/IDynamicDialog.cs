/*
 * Untyped dialog whose ShowDialog returns object; disposeAfterClose defaults to true.
 */
using PrilaDex.App.Interfaces;

namespace PrilaDex.Common.Interfaces.DynamicDialogs;

public interface IDynamicDialog : IDisposableExt
{
  object ShowDialog(bool disposeAfterClose = true);
}
