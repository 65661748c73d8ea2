/*
 * Text label view-models sharing one base that reports a missing length limit as 0; the
 * single-line, multi-line and popup variants add nothing beyond their type. The rich-edit variant
 * asks its view through IsDocumentEmpty whether the document is blank, and ties hiding a busy
 * indicator to the control's Loaded event.
 */
using System;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithTextBase : UIItem<string>
    {
        /// <summary>
        /// A null limit from the base becomes 0, so callers of these text items never see null.
        /// </summary>
        public override int? MaxLength => base.MaxLength ?? 0;

        public LabelWithTextBase(string textValue, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(textValue, metadata, uiMetadata, parent)
        {
        }
    }

    public class LabelWithTextValueItem : LabelWithTextBase
    {
        public LabelWithTextValueItem(string textValue, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(textValue, metadata, uiMetadata, parent)
        {
        }
    }

    public class LabelWithMultiLineTextValueItem : LabelWithTextBase
    {
        public LabelWithMultiLineTextValueItem(string textValue, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(textValue, metadata, uiMetadata, parent)
        {
        }
    }

    public class LabelWithMultiLineTextValueInPopupItem : LabelWithTextBase
    {
        public LabelWithMultiLineTextValueInPopupItem(string textValue, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(textValue, metadata, uiMetadata, parent)
        {
        }
    }
    public class LabelWithMultiLineTextValueWithPopupItem : LabelWithTextBase
    {
        public LabelWithMultiLineTextValueWithPopupItem(string textValue, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(textValue, metadata, uiMetadata, parent)
        {
        }
    }

    public class RichEditValueItem : LabelWithTextBase, IBusyIndicatorSubscriber
    {
        private IBusyIndicatorProvider BusyIndicatorProvider;
        public event Func<bool> IsDocumentEmpty;

        public bool NeedsBusyIndicator { get; private set; } = true;

        public RichEditValueItem(string textValue, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(textValue, metadata, uiMetadata, parent)
        {
        }

        /// <summary>
        /// With no IsDocumentEmpty handler the result is null and the stored Value is returned;
        /// with several handlers only the last one's answer counts, as with any multicast delegate.
        /// </summary>
        public override object GetValue()
        {
            bool? result = IsDocumentEmpty?.Invoke();
            return result.GetValueOrDefault() ? "" : Value;
        }

        /// <summary>
        /// The flag stays false after the first load; only a provider registered before this point
        /// is asked to hide the indicator.
        /// </summary>
        public void DXRichEditControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            NeedsBusyIndicator = false;
            if (BusyIndicatorProvider != null)
            {
                BusyIndicatorProvider.HideBusyIndicator();
            }
        }

        /// <summary>
        /// Replaces any earlier provider; only one is kept.
        /// </summary>
        public void Register(IBusyIndicatorProvider provider)
        {
            BusyIndicatorProvider = provider;
        }
    }
}
