/*
 * Keeps the user control and the nonzero help identifier most recently registered for online help.
 * Both are reset to null and zero when the window hosting a registered control closes, so a closed
 * window's control is not held here.
 */
using PrilaDex.App.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.Common.Application
{
    public class HelpOnlineID : IHelpOnline
    {
        private UserControl control = null;
        private long helpID = 0;

        public HelpOnlineID()
        {
            Clear();
        }

        public UserControl Control 
        { 
            get 
            { 
                return control; 
            } 
        }

        public long HelpID 
        { 
            get 
            { 
                return helpID; 
            } 
        }

        public bool SetHelpID(UserControl control, long helpID)
        {
            // A null control or a zero identifier is rejected, since zero is the value Clear uses
            // to mean no help is set; the stored pair stays unchanged and false is returned.
            if (control != null && helpID != 0)
            {
                // A control that has not yet been placed in a window yields null here, so
                // registration fails until the control is shown.
                Window window = Window.GetWindow(control);
                if (window != null)
                {
                    window.Closed += window_Closed;
                    this.control = control;
                    this.helpID = helpID;

                    return true;
                }
            }

            return false;
        }

        public void Clear()
        {
            control = null;
            helpID = 0;
        }

        private void window_Closed(object sender, System.EventArgs e)
        {
            Clear();
        }
    }
}
