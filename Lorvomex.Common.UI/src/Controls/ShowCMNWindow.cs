/*
 * Shows a WPF element inside a WinForms host form, either modally with a nullable result or as a
 * modeless window. Both paths build the form through CreateForm, which rejects anything that is
 * not a WPF UIElement, sets the border and taskbar visibility from the layout type, and then sizes
 * the form through SetFormSize. When the main window handle is available, it becomes the owner of
 * the form. ShowWindow can first look for an open host form whose hosted element has the same
 * type, and bring that form forward instead of opening another one.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.UI.OGS;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Pokazuje kontrolkę WPF w oknie CMN (WinForms): kontrolka jest osadzona przez ElementHost w formatce DaltedorForm,
    /// której właścicielem jest główne okno programu (FOGS.MainWindowHandle).
    /// </summary>
    public class ShowCMNWindow : IShowWindow
    {
        public bool? ShowDialog(object control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.ShellHolder)
        {
            // The using block disposes the form, and with it the ElementHost, as soon as the modal
            // loop returns.
            using (WpfHostForm form = CreateForm(control, title, windowLayoutType))
            {
                IWin32Window owner = FOGS.MainWindowHandle;
                DialogResult result = owner != null ? form.ShowDialog(owner) : form.ShowDialog();
                // OK and Yes map to true, No and Abort map to false, and every other result maps
                // to null.
                switch (result)
                {
                    case DialogResult.OK:
                    case DialogResult.Yes:
                        return true;
                    case DialogResult.No:
                    case DialogResult.Abort:
                        return false;
                    default:
                        // Cancel daje też zamknięcie okna krzyżykiem: jak okno WPF zamknięte bez odpowiedzi - null.
                        return null;
                }
            }
        }

        public bool? ShowWindow(object control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.ShellHolder, bool isSingleInstanceWindow = true)
        {
            // Matching is by the control's runtime type, not by instance, so the new control
            // object is ignored when a window already hosts one of its type. A null control skips
            // this step and fails in CreateForm.
            if (isSingleInstanceWindow && control != null && ActivateWindowWithControl(control.GetType()))
                return true;

            WpfHostForm form = CreateForm(control, title, windowLayoutType);
            // The modeless form is not wrapped in using, so it disposes itself when it closes.
            form.FormClosed += (s, e) => form.Dispose();
            IWin32Window owner = FOGS.MainWindowHandle;
            if (owner != null)
                form.Show(owner);
            else
                form.Show();
            // A new window always returns true at once, because Show does not wait for the user.
            return true;
        }

        private static bool ActivateWindowWithControl(Type controlType)
        {
            // The first matching open form wins, and it is restored from minimized before it is
            // activated.
            foreach (Form openForm in System.Windows.Forms.Application.OpenForms)
            {
                WpfHostForm hostForm = openForm as WpfHostForm;
                // The check uses exact type equality, so an element of a derived type does not
                // match a window hosting its base type.
                if (hostForm != null && hostForm.HostedControl != null && hostForm.HostedControl.GetType() == controlType)
                {
                    if (hostForm.WindowState == FormWindowState.Minimized)
                        hostForm.WindowState = FormWindowState.Normal;
                    hostForm.Activate();
                    return true;
                }
            }
            return false;
        }

        private static WpfHostForm CreateForm(object control, string title, WindowLayoutType windowLayoutType)
        {
            System.Windows.UIElement element = control as System.Windows.UIElement;
            // The exception is thrown before any form exists, so nothing is left to dispose.
            if (element == null)
                throw new ArgumentException("Kontrolka do pokazania w oknie musi być elementem WPF.", "control");

            WpfHostForm form = new WpfHostForm(element);
            form.StartPosition = FormStartPosition.CenterParent;
            // A null or empty title keeps the form's default caption.
            if (!string.IsNullOrEmpty(title))
                form.Text = title.Trim();

            // Layout types not listed here, such as ShellHolder, keep the default sizable border.
            switch (windowLayoutType)
            {
                case WindowLayoutType.StandardNoResize:
                case WindowLayoutType.SimpleNoResize:
                case WindowLayoutType.SimpleNoResizeStyles:
                case WindowLayoutType.SimpleNoResizeShowInTaskbar:
                case WindowLayoutType.SimpleNoResizeDontShowInTaskbar:
                    form.FormBorderStyle = FormBorderStyle.FixedDialog;
                    form.MaximizeBox = false;
                    form.MinimizeBox = false;
                    break;
                case WindowLayoutType.SimpleNoBorder:
                case WindowLayoutType.SimpleNoBorderDraggable:
                case WindowLayoutType.SimpleNoBorderDraggableShowInTaskbar:
                    form.FormBorderStyle = FormBorderStyle.None;
                    // Borderless windows are centered on the screen rather than on their parent.
                    form.StartPosition = FormStartPosition.CenterScreen;
                    break;
            }
            // Every other layout type, including SimpleNoResizeDontShowInTaskbar, hides the window
            // from the taskbar.
            form.ShowInTaskbar = windowLayoutType == WindowLayoutType.SimpleNoResizeShowInTaskbar
                || windowLayoutType == WindowLayoutType.SimpleNoBorderDraggableShowInTaskbar;

            // Sizing must run after the border style is set, because SetFormSize derives the frame
            // thickness from the current border.
            SetFormSize(element, form);
            return form;
        }

        private static void SetFormSize(System.Windows.UIElement element, WpfHostForm form)
        {
            // Rozmiar i tytuł z parametrów kontrolki (IHasControlParams) mają pierwszeństwo, jak w oknach WPF;
            // bez nich okno dopasowuje się do rozmiaru, jakiego chce kontrolka.
            IHasControlParams hasControlParams = element as IHasControlParams;
            System.Windows.Size size = System.Windows.Size.Empty;
            if (hasControlParams != null && hasControlParams.ControlParams != null)
            {
                ControlParams controlParams = hasControlParams.ControlParams;
                size = controlParams.DesiredSize;
                if (!string.IsNullOrEmpty(controlParams.Title))
                    form.Text = controlParams.Title;
            }
            // If ControlParams is missing or gives Size.Empty, the element is measured with
            // unlimited space to get its natural size.
            if (size == System.Windows.Size.Empty)
            {
                element.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                size = element.DesiredSize;
            }
            // Fractional sizes are rounded up, so 350.4 x 200 becomes a client size of 351 x 200.
            // A zero or negative dimension leaves the form's own size unchanged.
            if (size.Width > 0 && size.Height > 0)
                form.ClientSize = new System.Drawing.Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));

            System.Windows.FrameworkElement frameworkElement = element as System.Windows.FrameworkElement;
            if (frameworkElement != null && (frameworkElement.MinWidth > 0 || frameworkElement.MinHeight > 0))
            {
                // The frame is the outer size minus the client size. For example, an outer size of
                // 416 x 239 with a client size of 400 x 200 gives a frame of 16 x 39. MinWidth 300
                // and MinHeight 150 then give a MinimumSize of 316 x 189.
                System.Drawing.Size frame = form.Size - form.ClientSize;
                form.MinimumSize = new System.Drawing.Size((int)Math.Ceiling(frameworkElement.MinWidth) + frame.Width,
                    (int)Math.Ceiling(frameworkElement.MinHeight) + frame.Height);
            }
        }

        /// <summary>
        /// Formatka CMN z kontrolką WPF wypełniającą całe okno.
        /// </summary>
        private class WpfHostForm : DaltedorForm
        {
            private readonly ElementHost host;

            public WpfHostForm(System.Windows.UIElement element)
            {
                host = new ElementHost();
                host.Dock = DockStyle.Fill;
                host.Child = element;
                Controls.Add(host);
            }

            public System.Windows.UIElement HostedControl
            {
                // ActivateWindowWithControl compares the type of this child to find an already
                // open window.
                get { return host.Child; }
            }
        }
    }
}
