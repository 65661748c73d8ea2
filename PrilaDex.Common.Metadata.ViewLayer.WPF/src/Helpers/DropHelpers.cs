/*
 * Defines the attached boolean property IsPopupVisible, with a default of false and the usual
 * static getter and setter, so that markup can set or bind it on any element.
 */
using System.Windows;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public class DropHelpers
    {
        /// <summary>
        /// The metadata has no change callback, so setting the property only stores the value.
        /// </summary>
        public static readonly DependencyProperty IsPopupVisibleProperty =
            DependencyProperty.RegisterAttached("IsPopupVisible", typeof(bool), typeof(DropHelpers), new UIPropertyMetadata(false));

        public static bool GetIsPopupVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsPopupVisibleProperty);
        }

        public static void SetIsPopupVisible(DependencyObject obj, bool value)
        {
            obj.SetValue(IsPopupVisibleProperty, value);
        }
    }
}
