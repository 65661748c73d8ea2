using System.Windows.Controls;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Keeps the help topic of the control being shown, so online help opens on it.
    /// </summary>
    public interface IHelpOnline
    {
        /// <summary>
        /// Sets the help topic for the control; false when it was not set.
        /// </summary>
        bool SetHelpID(UserControl control, long helpID);
    }
}
