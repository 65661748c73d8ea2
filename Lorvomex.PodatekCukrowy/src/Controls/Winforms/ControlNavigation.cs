using System;
using System.Windows.Forms;
using Prism;
using zaltelin.DalmeNia.HMFModularity.Controls.WPF;

namespace Lorvomex.PodatekCukrowy.Controls.Winforms
{
    /// <summary>
    /// Base of the module's WinForms screens that HostNavigation shows in the WPF shell: the host sets itself
    /// as Host and passes on activation, filtering and closing.
    /// </summary>
    public class ControlNavigation : UserControl, IActiveAware
    {
        /// <summary>
        /// The WPF control that hosts this one.
        /// </summary>
        public HostNavigation Host { get; set; }

        private bool isActive;

        public virtual bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive == value)
                    return;
                isActive = value;
                IsActiveChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler IsActiveChanged;

        public virtual void SetFilter(string queryString)
        {
        }

        public virtual bool CanClose()
        {
            return true;
        }

        public virtual void ClosingFrame()
        {
        }
    }
}
