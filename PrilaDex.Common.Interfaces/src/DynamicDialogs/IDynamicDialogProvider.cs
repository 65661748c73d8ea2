/*
 * Creates an untyped dialog or a result-typed dialog from a dialog definition view model.
 */
namespace PrilaDex.Common.Interfaces.DynamicDialogs;

public interface IDynamicDialogProvider
{
  IDynamicDialog CreateDialog(IDialogDefinitionViewModel viewModel);

  IDynamicDialog<TResult> CreateDialog<TResult>(IDialogDefinitionViewModel<TResult> viewModel);
}
