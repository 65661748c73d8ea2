namespace PrilaDex.Common.Interfaces.DynamicDialogs;

/// <summary>
/// Definition of a dialog that gives a result of type TResult.
/// </summary>
public interface IDialogDefinitionViewModel<out TResult> : IDialogDefinitionViewModel
{
}
