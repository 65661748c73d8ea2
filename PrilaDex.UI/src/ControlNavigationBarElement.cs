using System.Drawing;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
    /// <summary>
    /// Represents navigation element that is connected to <see cref="ICustomShowControl"/> methods.
    /// </summary>
    public class ControlNavigationBarElement : NavigationBarElement
    {
        private ICustomShowControl _ctrl;

        /// <summary>
        /// Creates new navigation bar element for given control.
        /// </summary>
        /// <param name="standardImage">Image of element for normal element presentation method.</param>
        /// <param name="title">Label of element visible on bar.</param>
        /// <param name="control">Control to be displayed by bar on selection action.</param>
        public ControlNavigationBarElement(Image standardImage, string title, ICustomShowControl control) : base(standardImage, title, null, true, null)
        {
            _ctrl = control;
            // The base element calls this handler on selection, routing display through the
            // session's control navigator.
            Param6 = new ReturnEventHandler<bool>(_Show);
        }

        private bool _Show()
        {
            return UIController.PerformControlShow(_ctrl);
        }
    }
}
