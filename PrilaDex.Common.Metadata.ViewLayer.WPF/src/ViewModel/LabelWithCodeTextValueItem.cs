/*
 * Concrete code-editor field with no additions: display, highlighting and read-only handling all
 * come from LabelWithCodeEditorBase, and the constructor only passes its arguments on.
 */
using System.Runtime.CompilerServices;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.ObjectModel;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithCodeTextValueItem : LabelWithCodeEditorBase
    {
        public LabelWithCodeTextValueItem(string textValue, DataMetadataExt metadata,
            UIMetadata uiMetadata, UIItem parent) : base(textValue, metadata, uiMetadata, parent)
        {
        }
    }
}
