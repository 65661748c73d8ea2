using System.Drawing;
using System.Windows.Forms;

namespace PrilaDex.UI.Presentation
{
    /// <summary>
    ///  Prezentacja z tlem, bez zmiany koloru
    /// </summary>
    public class ControlPresentationBackImage:ControlPresentationFull
    {
        /// <summary>
        ///  Konstruktor
        /// </summary>
        /// <param name="backgroundImage"></param>
        /// <param name="backgroundImageLayout"></param>
        /// <param name="foregroundColor"></param>
        /// <param name="foregroundFont"></param>
        public ControlPresentationBackImage(Image backgroundImage, ImageLayout backgroundImageLayout, Color foregroundColor, Font foregroundFont)
            : base(backgroundImage, backgroundImageLayout, SystemColors.Control, foregroundColor, foregroundFont)
        {
        }
    }
}
