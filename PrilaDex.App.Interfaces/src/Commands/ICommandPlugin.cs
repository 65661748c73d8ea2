namespace PrilaDex.App.Interfaces.Commands
{
    using System;
    using System.ComponentModel;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interface for command plugin.
    /// </summary>
    public interface ICommandPlugin : ICommand, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the header status bar.
        /// </summary>
        string HeaderInfo { get; set; }

        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        /// <value>The orientation.</value>
        Orientation Orientation { get; set; }

        /// <summary>
        /// inicjacja MyImageSource po imieniu ścieżki
        /// </summary>
        /// <remarks>Zakłada istanienie ścieżki do grafiki jako folder /images/NameOfSource niezależnie od ext.</remarks>
        string ImageSourceName { get;  set; }

        /// <summary>
        /// Gets or sets the toolbar tip content.
        /// </summary>
        /// <value>The toolbar tip content.</value>
        string ToolbarTipContent { get; set; }

        /// <summary>
        /// Gets or sets the name of the active image source.
        /// </summary>
        /// <value>The name of the active image source.</value>
        string ActiveImageSourceName { get;  set; }

        /// <summary>
        /// Gets or sets the name of the disabled image source.
        /// </summary>
        /// <value>The name of the disabled image source.</value>
        string DisabledImageSourceName { get;  set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show command label].
        /// </summary>
        /// <value><c>true</c> if [show command label]; otherwise, <c>false</c>.</value>
        bool ShowCommandLabel { get; set; }

        /// <summary>
        /// Gets the type of the command data.
        /// </summary>
        /// <returns></returns>
        Type GetCommandDataType();
    }
}
