using System;

namespace PrilaDex.Common.Controls
{
    /// <summary>
    /// A view that decides its dialog's result: the navigator that shows it modally sets the
    /// dialog's DialogResult to the value raised (which closes the dialog).
    /// </summary>
    public interface IDialogResultInform
    {
        event Action<bool?> DialogResultSet;
    }
}
