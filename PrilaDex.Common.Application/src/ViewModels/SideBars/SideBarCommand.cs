using System.Windows.Input;

namespace PrilaDex.Common.Application.ViewModels.SideBars
{
    /// <summary>
    /// Przycisk sidebara: komenda i nazwa jej ikony.
    /// </summary>
    public class SideBarCommand
    {
        public SideBarCommand(ICommand command, string image = null)
        {
            Command = command;
            Image = image;
        }

        public ICommand Command { get; }

        /// <summary>
        /// Nazwa zasobu ikony przycisku.
        /// </summary>
        public string Image { get; }
    }
}
