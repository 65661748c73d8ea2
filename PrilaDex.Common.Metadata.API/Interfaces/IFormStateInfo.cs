namespace PrilaDex.Common.Metadata.API.Interfaces
{
    /// <summary>
    /// The last state change of the metadata forms (one instance in the container): the form
    /// that closes records why, and the form view reads it when deciding whether to reuse itself.
    /// </summary>
    public interface IFormStateInfo
    {
        FormStateChange State { get; set; }
    }
}
