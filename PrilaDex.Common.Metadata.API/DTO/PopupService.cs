using System.Collections.Generic;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// What a metadata popup form shows: its data and UI metadata (XML), the initial data, the
    /// services that run its operations and the buttons it offers.
    /// </summary>
    public class PopupServiceArgs
    {
        public string DataMetadata { get; set; }

        public string UiMetadata { get; set; }

        public string InitialData { get; set; }

        public int? ObjectId { get; set; }

        public IDataOperationsService DataOperationsService { get; set; }

        public IUIMetadataService UIMetadataService { get; set; }

        public Dictionary<string, object> ValuesDict { get; set; }

        public PossibleResults PossibleButtons { get; set; }

        public bool DisableUIMetadataCache { get; set; }

        /// <summary>
        /// The data metadata comes from the caller, not from the metadata repositories.
        /// </summary>
        public bool IsExternalPrimaryMetadataStructureSource { get; set; }
    }

    /// <summary>
    /// How a popup form is shown: window kind and layout, caption, size.
    /// </summary>
    public class PopupServicePresentationArgs
    {
        public string Title { get; set; }

        public string Name { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public WindowType WindowType { get; set; }

        public WindowLayoutType LayoutType { get; set; }

        public bool IsSingleInstanceWindow { get; set; }

        public bool Topmost { get; set; }
    }

    /// <summary>
    /// How a popup form ended: the button, the dialog result and the form's data (XML).
    /// </summary>
    public class PopupServiceResult
    {
        public bool? ShowDialogResult { get; set; }

        public MessageResult OperationResult { get; set; }

        public string ResultData { get; set; }
    }
}
