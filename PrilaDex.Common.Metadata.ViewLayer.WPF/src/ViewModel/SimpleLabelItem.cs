/*
 * Label view-model whose fixed text is the UI metadata's VisibleName; the constructor throws an
 * ArgumentException when that name is null or empty.
 */
using System;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class SimpleLabelItem : UIItem
    {
        public SimpleLabelItem(DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(uiMetadata.VisibleName, metadata, uiMetadata, parent)
        { 
            // The check runs after the base constructor has already received the name.
            if (string.IsNullOrEmpty(uiMetadata.VisibleName)) throw new ArgumentException("Dla elementu "+nameof(API.Enums.UIMetadataNodes.SimpleLabel)+"należy ustawić atrybut VisibleName");
        }
    }
}
