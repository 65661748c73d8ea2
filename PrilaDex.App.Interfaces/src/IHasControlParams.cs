namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Control that tells the host how to show it.
    /// </summary>
    public interface IHasControlParams
    {
        ControlParams ControlParams { get; }
    }
}
