namespace PrilaDex.UI
{
    /// <summary>
    /// Interface for allowing a particural <see cref="System.Windows.Forms.Control"/>
    /// to be shown with Sage product <see cref="INavigationBarElement"/>.
    /// </summary>
    public interface ICustomShowControl
    {
        /// <summary>
        /// Gets <see cref="System.Windows.Forms.Control"/> controled by given instance.
        /// </summary>
        System.Windows.Forms.Control Control { get; }
    }
}
