using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    /// <summary>
    /// This class is the helper for setting focus on UI elements from view models
    /// 
    /// To use just bind the IsFocused property to a boolean property in your VM
    /// </summary>
    public static class FocusExtension
    {
        /// <summary>
        /// Setting true moves both logical and keyboard focus; setting false does nothing, so the
        /// value must go false before true can refocus.
        /// </summary>
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.RegisterAttached("IsFocused", typeof(bool),
            typeof(FocusExtension), new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));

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
            UIElement uiElement = (UIElement)d;
            if ((bool)e.NewValue)
            {
                uiElement.Focus(); // Don't care about false values.
                Keyboard.Focus(uiElement);
                OpenFocusedPopupIfNeeded(uiElement);
            }
        }


        //Helper method for checking if to open popupedit's popup if autopopup=true
        private static void OpenFocusedPopupIfNeeded(UIElement uiElement)
        {
            //checking only for lookupeditbase is enough because popupeditbase and dropdowneditbase derive from this class
            if (uiElement is LookUpEditBase editBase && editBase.SelectedItem == null)
            {
                bool autoPopup = false;
                //trying to get iformcolumn after checking
                if (editBase.DataContext is IDropDownListCore formCol)
                    autoPopup = formCol.AutoPopup.GetValueOrDefault();
                else if (editBase.DataContext is EditGridCellData editGridCellData)
                    autoPopup = editGridCellData.GridColumnDrop()?.AutoPopup == true;

                if (autoPopup)
                { //sending keyboard event directly to openpopup editvalue element (from LookupEdit) via executing the OpenPopup action (handling it in Behavior class)
                    // A synthetic BrowserBack key-down is pushed through the input manager; it is
                    // skipped when there is no active input source.
                    if(Keyboard.PrimaryDevice!=null && Keyboard.PrimaryDevice.ActiveSource !=null)
                    InputManager.Current.ProcessInput(new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.BrowserBack) { RoutedEvent = Keyboard.KeyDownEvent });
                }
            }
        }

    }
}
