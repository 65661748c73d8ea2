/*
 * Passes a lookup editor's new-value event to a bound command as the entered text, which is taken
 * from the event arguments' DisplayText.
 */
using System;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class LookupEditNewValueEventArgsConverter : EventArgsConverterBase<ProcessNewValueEventArgs>
    {
        protected override object Convert(object sender, ProcessNewValueEventArgs args)
        {
            return args.DisplayText;
        }
    }
}
