/*
 * Numeric label view-model that records its type parameter and that type's lower and upper bounds
 * when constructed; the short and int subclasses only fix the type parameter to nullable short or
 * nullable int.
 */
using System;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithNumberValueItem<T> : UIItem<T>
    {
        public Type Type { get; internal set; }

        /// <summary>
        /// The bounds are stored as decimal, which can hold the full range of both short and int.
        /// </summary>
        public decimal MinValue { get; internal set; }
        public decimal MaxValue { get; internal set; }

        public LabelWithNumberValueItem(T value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(value, metadata, uiMetadata, parent)
        {
            // For the subclasses this is the nullable type, e.g. typeof(int?), not typeof(int).
            Type = typeof(T);
            MinValue = Type.MinValue();
            MaxValue = Type.MaxValue();
        }
    }

    public class LabelWithShortValueItem : LabelWithNumberValueItem<short?>
    {
        public LabelWithShortValueItem(short? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(value, metadata, uiMetadata, parent)
        {
        }
    }

    public class LabelWithIntValueItem : LabelWithNumberValueItem<int?>
    {
        public LabelWithIntValueItem(int? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(value, metadata, uiMetadata, parent)
        {
        }
    }
}
