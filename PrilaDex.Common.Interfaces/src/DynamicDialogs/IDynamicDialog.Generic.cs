/*
 * Dialog whose ShowDialog returns a typed result; disposeAfterClose defaults to true.
 */
using PrilaDex.App.Interfaces;

namespace PrilaDex.Common.Interfaces.DynamicDialogs;

public interface IDynamicDialog<out TResult> : IDynamicDialog, IDisposableExt
{
  new TResult ShowDialog(bool disposeAfterClose = true);
}
