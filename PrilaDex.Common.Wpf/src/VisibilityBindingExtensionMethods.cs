/*
 * Extension that hands a visibility predicate and a change-notifying object to a VisibilityBinder
 * and applies it to the given element.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace PrilaDex.Common.Wpf
{
    public static class VisibilityBindingExtensionMethods
    {
        public static void SetupVisibilityBinding(this FrameworkElement fe, Func<bool> isVisible, INotifyPropertyChanged synchronizationObject)
        {
            var binder = new VisibilityBinder(isVisible, synchronizationObject);
            binder.SetupVisibilityBinding(fe);
        }
    }
}
