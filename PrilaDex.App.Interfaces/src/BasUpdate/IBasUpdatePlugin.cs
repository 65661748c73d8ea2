namespace PrilaDex.App.Interfaces.BasUpdate
{
    /// <summary>
    /// Inteface for publishing BasUpdateInfo notification to upper leyers of application.
    /// </summary>
    public interface IBasUpdatePlugin
    {
        /// <summary>
        /// Publish notificaton.
        /// </summary>
        /// <param name="info">The info.</param>
        void PublishBasUpdateInfo(BasUpdateInfo info);
    }
}
