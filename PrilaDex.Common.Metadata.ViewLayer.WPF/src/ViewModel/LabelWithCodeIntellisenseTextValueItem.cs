/*
 * Code-editor field that also carries an intellisense service and a business-intellisense flag for
 * the view to use. It adds no behaviour beyond storing them at construction, and both are
 * read-only afterwards.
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
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithCodeIntellisenseTextValueItem : LabelWithCodeEditorBase
    {
        /// <summary>
        /// Typed as object even though the constructor accepts only ICustomizeIntellisenseService,
        /// so consumers must cast it to use it.
        /// </summary>
        public object IntellisenseService { get; }

        public bool IsBusinessIntellisense { get; }

        public LabelWithCodeIntellisenseTextValueItem(string textValue, DataMetadataExt metadata,
            UIMetadata uiMetadata, UIItem parent, ICustomizeIntellisenseService customizeIntellisenseService,
            bool isBusinessIntellisense) : base(textValue, metadata, uiMetadata, parent)
        {
            IntellisenseService = customizeIntellisenseService;
            IsBusinessIntellisense = isBusinessIntellisense;
        }
    }
}
