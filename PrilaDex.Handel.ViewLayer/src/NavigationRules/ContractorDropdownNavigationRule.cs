/*
 * Handles keyboard navigation for a contractor dropdown. Subscribing stores the control and hooks
 * its popup-closed and focus events. Tabbing into it finds the inner LookUpEdit and activates it.
 * When that editor's popup opens, a KeyDown handler goes onto its search box, so Tab there cancels
 * the popup and moves focus onward. A normal popup close also moves focus to the next element.
 */
using DevExpress.Xpf.Editors;
using PrilaDex.Common.Styles.Generic.Behaviors;
using PrilaDex.Common.Styles.Generic.Commons;
using PrilaDex.Common.Styles.Generic.ControlsNavigation;
using PrilaDex.Contractors.Controls;
using System;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Grid.LookUp;

namespace PrilaDex.Handel.ViewLayer.NavigationRules
{
    public class ContractorDropdownNavigationRule : NavigationRuleBase
    {
        /// <summary>
        /// The most recently subscribed control. Tb_KeyDown and LookUpEdit_PopupOpened act on this
        /// field, not on their sender, so an instance tracks one control at a time.
        /// </summary>
        private ContractorDropdownControl dropDown;
        public override void SubscribeNavigationEvents(FrameworkElement frameworkElement)
        {
            if (frameworkElement is ContractorDropdownControl ctrl)
            {
                ctrl.OnPopupClosed += DropDown_OnPopupClosed;
                ctrl.GotFocus += DropDown_GotFocus;
                dropDown = ctrl;
            }
        }

        private void DropDown_GotFocus(object sender, RoutedEventArgs e)
        {
            // Activates only when focus arrives while Tab is held, that is, by tabbing in; a mouse
            // click does not open the editor.
            if (Keyboard.IsKeyDown(Key.Tab))
            {
                TryActivateEditing(sender as ContractorDropdownControl);
            }
        }

        public override void UnsubscribeNavigationEvents(FrameworkElement frameworkElement)
        {
            if (frameworkElement is ContractorDropdownControl ctrl)
            {
                ctrl.OnPopupClosed -= DropDown_OnPopupClosed;
                ctrl.GotFocus -= DropDown_GotFocus;
                // Clears the stored control even if a different control was subscribed later.
                dropDown = null;
            }
        }

        private void Tb_KeyDown(object sender, KeyEventArgs e)
        {
            if (dropDown != null && e.Key == Key.Tab)
            {
                // The popup is closed through CancelPopup before focus moves to the element after
                // the dropdown.
                dropDown.CancelPopup();
                EditingNavigator.TryFocusingOnNextElement(dropDown);
            }
        }

        public override bool TryActivateEditing(FrameworkElement element)
        {
            // WalkDown is given a LookUpEdit predicate to find the inner editor; if none is found
            // nothing is activated.
            var child = element.WalkDown(false, dependencyObject => dependencyObject is LookUpEdit)
                as LookUpEdit;
            if (child != null)
            {
                // Removing before adding keeps exactly one PopupOpened handler, although this runs
                // on every Tab focus.
                child.PopupOpened -= LookUpEdit_PopupOpened;
                child.PopupOpened += LookUpEdit_PopupOpened;
                LookupEditBaseActivator.TryActivateLookUpEdit(child);
            }
            // Returns false whether or not an editor was found and activated.
            return false;
        }

        private void LookUpEdit_PopupOpened(object sender, RoutedEventArgs e)
        {
            if (dropDown != null && dropDown.TryGetLookupEditSearchbox(out var tb))
            {
                // Remove-then-add again, because the popup may open many times with the same
                // search box.
                tb.KeyDown -= Tb_KeyDown;
                tb.KeyDown += Tb_KeyDown;
            }
        }

        private void DropDown_OnPopupClosed(object sender, EventArgs e)
        {
            // Only a Normal close mode moves focus on; other close modes leave focus where it is.
            if ((e as ClosePopupEventArgs)?.CloseMode == PopupCloseMode.Normal)
            {
                // WalkUp goes from the sender to the enclosing ContractorDropdownControl, so
                // navigation continues after the whole control.
                EditingNavigator.TryFocusingOnNextElement(
                    (sender as FrameworkElement).WalkUp<ContractorDropdownControl>());
            }
        }
    }
}
