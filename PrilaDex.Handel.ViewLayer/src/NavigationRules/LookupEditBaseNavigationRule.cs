/*
 * Activates any LookUpEditBase editor as soon as it gets focus. Unlike the contractor rule it has
 * no Tab check and stores no control, so one instance can serve many editors.
 */
using System.Windows;
using DevExpress.Xpf.Editors;
using PrilaDex.Common.Styles.Generic.ControlsNavigation;

namespace PrilaDex.Handel.ViewLayer.NavigationRules
{
    public class LookupEditBaseNavigationRule : NavigationRuleBase
    {
        public override void SubscribeNavigationEvents(FrameworkElement frameworkElement)
        {
            if (frameworkElement is LookUpEditBase ctrl)
            {
                // Removing first prevents a second handler if the same editor is subscribed twice.
                ctrl.GotFocus -= DropDown_GotFocus;
                ctrl.GotFocus += DropDown_GotFocus;
            }
        }

        public override void UnsubscribeNavigationEvents(FrameworkElement frameworkElement)
        {
            if (frameworkElement is LookUpEditBase ctrl)
            {
                ctrl.GotFocus -= DropDown_GotFocus;
            }
        }

        private void DropDown_GotFocus(object sender, RoutedEventArgs e)
        {
            // GotFocus bubbles, so this also runs when an element inside the editor gains focus;
            // sender is still the editor.
            if (sender is LookUpEditBase ctrl)
            {
                LookupEditBaseActivator.TryActivateLookUpEdit(ctrl);
            }
        }

    }
}
