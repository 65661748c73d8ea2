namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// The work parameters (settings of the company) that metadata forms and expressions read by
    /// their id; a module registers the implementation (PrilaDex.Handel.Core.Module's WorkParametersService).
    /// </summary>
    public interface IWorkParametersService
    {
        object GetWorkParameterValue(string parameterId);
    }
}
