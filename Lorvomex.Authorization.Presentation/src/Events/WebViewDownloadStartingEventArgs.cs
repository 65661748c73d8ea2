using System;
using System.IO;

namespace Lorvomex.Authorization.Presentation.Events
{
    /// <summary>
    /// Event arguments for download starting in AuthenticatedWebView.
    /// Provides information about the file being downloaded and allows
    /// customizing the save location or cancelling the download.
    /// </summary>
    public class WebViewDownloadStartingEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the source file path from the browser download (temp path).
        /// </summary>
        public string SourceFilePath { get; }

        /// <summary>
        /// Gets the file name for the download.
        /// </summary>
        public string FileName { get; }

        /// <summary>
        /// Gets the file extension for the download (e.g., ".pdf").
        /// </summary>
        public string Extension { get; }

        /// <summary>
        /// Gets or sets the target path where the file should be saved.
        /// Set this to specify a custom save location, bypassing the default dialog.
        /// </summary>
        public string? TargetPath { get; set; }

        /// <summary>
        /// Gets or sets whether the download should be cancelled.
        /// Set to true to prevent the download from starting.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebViewDownloadStartingEventArgs"/> class.
        /// </summary>
        /// <param name="sourceFilePath">The source file path (temp path from browser).</param>
        public WebViewDownloadStartingEventArgs(string sourceFilePath)
        {
            // Rejects null at once so FileName and Extension below are never derived from a
            // missing path.
            SourceFilePath = sourceFilePath
                ?? throw new ArgumentNullException(nameof(sourceFilePath));
            // Derived only from the path string, never from the file: "C:\Temp\report.pdf" gives
            // FileName "report.pdf" and Extension ".pdf"; a name without a dot gives an empty
            // Extension, not null.
            FileName = Path.GetFileName(sourceFilePath);
            Extension = Path.GetExtension(FileName);
        }
    }
}
