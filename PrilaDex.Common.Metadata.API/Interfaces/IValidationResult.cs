using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Interfaces
{
    /// <summary>
    /// An item of a metadata form that carries validation messages (PrilaDex.Common.Metadata.ViewLayer.WPF's UIItem, GridDataRow,
    /// GridDataTable): the worst severity and the joined texts of its errors and warnings.
    /// </summary>
    public interface IValidationResult
    {
        MessageSeverity ValidationStatus { get; }

        string ValidationError { get; }

        string ValidationWarning { get; }
    }
}
