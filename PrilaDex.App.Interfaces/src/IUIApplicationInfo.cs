namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Application information as shown in the user interface.
    /// </summary>
    public interface IUIApplicationInfo : IApplicationInfo
    {
    }
}
