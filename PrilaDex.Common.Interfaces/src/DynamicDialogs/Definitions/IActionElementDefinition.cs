namespace PrilaDex.Common.Interfaces.DynamicDialogs.Definitions;

/// <summary>
/// Element of the dialog's actions panel.
/// </summary>
public interface IActionElementDefinition : IDialogElementDefinition
{
}
