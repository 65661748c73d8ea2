using PrilaDex.Common.Metadata.ApplicationLayer.Server.Managers;
using System.Windows.Controls;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls
{
    /// <summary>
    /// The tree grid for metadata.
    /// </summary>
    public class MetaDataTreeGridControl : MetaDataGridControl
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public MetaDataTreeGridControl() : base()
        {
        }
    }
}
