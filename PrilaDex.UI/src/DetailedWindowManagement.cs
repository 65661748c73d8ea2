using PrilaDex.UI.Forms;
using PrilaDex.UI.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
    /// <summary>
    /// Management class responsible for showing and registering <see cref="DetailsForm"/> instances.
    /// </summary>
    public static class DetailedWindowManagement
    {
        /// <summary>
        /// Open detail forms keyed by form identifier; every access is guarded by locking the
        /// _allow object.
        /// </summary>
        private static Dictionary<Guid, DetailsForm> _forms = new Dictionary<Guid,DetailsForm>();
        /// <summary>
        /// Starts as false, so no detail form can be shown until AllowDetailedFormShowing is
        /// called.
        /// </summary>
        private static BoolLock _allow = new BoolLock(false);
        /// <summary>
        /// Creates and manages new <see cref="DetailsForm"/>. 
        /// </summary>
        /// <param name="detailsControl">Control to be viewed in created <see cref="DetailsForm"/>.</param>
        /// <param name="label">Detail control label.</param>
        public static void ShowAndRegisterDetailForm(Control detailsControl, string label)
        {
            ShowAndRegisterDetailForm(detailsControl, label, null);
        }

        /// <summary>
        /// Creates and manages new <see cref="DetailsForm"/>. 
        /// </summary>
        /// <param name="detailsControl">Control to be viewed in created <see cref="DetailsForm"/>.</param>
        /// <param name="label">Detail control label.</param>
        /// <param name="owner">Owner of created form.</param>
        public static void ShowAndRegisterDetailForm(Control detailsControl, string label, Control owner)
        {
            lock (_allow)
            {
                // When showing is not allowed the request is silently dropped and the control is
                // not shown.
                if (_allow.State)
                {
                    DetailsForm form = new DetailsForm(detailsControl, label);
                    // Registration precedes showing; with an owner the form is modal and this call
                    // blocks while still holding the lock.
                    _forms.Add(form.FormIdentifier, form);
                    if (owner != null)
                        form.ShowDialog(owner);
                    else form.Show();
                }
            }
        }

        /// <summary>
        /// Removes given form from management.
        /// </summary>
        /// <param name="form">Form to be removed.</param>
        public static void UnregisterDetailForm(DetailsForm form)
        {
            lock (_allow)
            {
                // Unregistering a form that is not registered does nothing.
                if (_forms.ContainsKey(form.FormIdentifier))
                {
                    _forms.Remove(form.FormIdentifier);
                }
            }
        }

        /// <summary>
        /// Closes all <see cref="DetailsForm"/> instances connected with company.
        /// </summary>
        /// <returns>True if Form shows are allowed. False otherwise.</returns>
        public static bool CloseAllRegisteredDetailForms()
        {
            // Returns true when closing should be cancelled. Only when every form closed, or none
            // were open, is showing disabled and false returned.
            lock (_allow)
            {
                if (_forms.Count == 0)
                {
                    _allow.State = false;
                    return false;
                }
                // Answering No keeps all forms open and showing allowed.
                if (Messenger.AskYesNo(
                    string.Format("Posiadasz otwarte {0} szczegółów.\r\nCzy chcesz kontynuować zamknięcie firmy?",
                    _forms.Count == 1 ? "okno" : "okna")) == MessengerResult.No)
                    return true;
                List<DetailsForm> forms2;
                // Copied because closing a form may unregister it and change the dictionary during
                // enumeration.
                forms2 = new List<DetailsForm>(_forms.Values);
                // A form that is still not disposed after Close refused to close, so the process
                // stops there and showing stays allowed.
                foreach (DetailsForm form in forms2) { form.Close(); if (!form.IsDisposed) { return true; } }
                _allow.State = false;
                return false;
            }
        }

        /// <summary>
        /// Allows showing new <see cref="DetailsForm"/> instances.
        /// </summary>
        public static void AllowDetailedFormShowing()
        {
            lock (_allow) { _allow.State = true; }
        }

        /// <summary>
        /// Lets detail form resolve the process of selecting immagables into new element handling.
        /// </summary>
        /// <param name="control"><see cref="IListedDetailedControl"/> managing <see cref="IListedDetailedElementType"/>.</param>
        /// <param name="type">Type containing <see cref="Control"/>.</param>
        /// <returns><see cref="Control"/> detail control created for new element.</returns>
        public static Control GetDetailedControlForNewElement(IListedDetailedControl control, IListedDetailedElementType type)
        {
            return DetailedControlWithActions.GetDetailedControl(control, type, false, true);
        }

        /// <summary>
        /// Lets detail form resolve the process of user interface and function mapping.
        /// </summary>
        /// <param name="control"><see cref="IListedDetailedControl"/> managing <see cref="IListedDetailedElementType"/>.</param>
        /// <param name="args"></param>
        /// <param name="showElementActions"></param>
        /// <returns><see cref="Control"/> detail control created for existing element.</returns>
        public static Control GetDetailedControl(IListedDetailedControl control,
            ListedEventArgs args, bool showElementActions)
        {
            return DetailedControlWithActions.GetDetailedControl(control, showElementActions, args);
        }

        /// <summary>
        /// Lets detail form resolve the process of user interface and function mapping.
        /// </summary>
        /// <param name="control"><see cref="IListedDetailedControl"/> managing <see cref="IListedDetailedElementType"/>.</param>
        /// <param name="element"></param>
        /// <param name="showElementActions"></param>
        /// <returns><see cref="Control"/> detail control created for existing element.</returns>
        public static Control GetDetailedControl(IListedDetailedControl control, IListedDetailedElement element, bool showElementActions)
        {
            return DetailedControlWithActions.GetDetailedControl(control, showElementActions, new ListedEventArgs(element, null));
        }

        /// <summary>
        /// Lets detail form resolve the process of user interface and function mapping.
        /// </summary>
        /// <param name="control"><see cref="IListedDetailedControl"/> managing <see cref="IListedDetailedElementType"/>.</param>
        /// <param name="element"></param>
        /// <param name="showElementActions"></param>
        /// <param name="customCancelAction"></param>
        /// <returns><see cref="Control"/> detail control created for existing element.</returns>
        public static Control GetDetailedControl(IListedDetailedControl control, IListedDetailedElement element, bool showElementActions, EventHandler customCancelAction)
        {
            var ev = new ListedEventArgs(element, null);
            ev.CustomCancelAction = customCancelAction;
            return DetailedControlWithActions.GetDetailedControl(control, showElementActions, ev);
        }
    }

}
