namespace PrilaDex.Common.Controls
{
    /// <summary>
    /// BaseWindow for the layouts named "...Styles": the same window, the application's styles apply to it by its type.
    /// </summary>
    public class BaseWindowStyles : BaseWindow
    {
    }
}
