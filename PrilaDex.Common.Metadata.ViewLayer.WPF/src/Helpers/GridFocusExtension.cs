/*
 * Attached IsFocused property. When it is set on a MetaDataGridControl, its value is copied into
 * that control's HasLogicalFocus; on other elements it is stored but has no effect.
 */
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using System.Windows;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    /// <summary>
    /// This class is the helper for setting logical focus for grid control.
    ///  
    /// </summary>
    public static class GridFocusExtension
    {
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.RegisterAttached("IsFocused", typeof(bool),
            typeof(GridFocusExtension), new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));

        public static bool GetIsFocused(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFocusedProperty);
        }

        public static void SetIsFocused(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFocusedProperty, value);
        }

        private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MetaDataGridControl gridControl)
            {
                // Both true and false are forwarded, so setting the bound value back to false also
                // removes logical focus.
                gridControl.HasLogicalFocus = (bool)e.NewValue;
            }
        }
    }
}
