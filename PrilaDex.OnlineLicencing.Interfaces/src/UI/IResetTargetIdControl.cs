namespace PrilaDex.OnlineLicencing.Interfaces.UI
{
    /// <summary>
    /// Kontrolka resetu TargetId.
    /// </summary>
    public interface IResetTargetIdControl
    {
    }
}
