/*
 * A mutable record of a view frame's position, size and maximized state, either built from four
 * doubles or left at zero values.
 */
using System.Windows;

namespace PrilaDex.Navigation.Interfaces
{
    /// <summary>
    /// Describes object Place and Size on the Screen
    /// </summary>
    public class FrameParams
    {
        public FrameParams()
        {
            Size = new Size();
            Position = new Point();
        }

        /// <summary>
        /// cx and cy become the width and height, and WPF's Size throws an exception for negative
        /// values.
        /// </summary>
        public FrameParams(double x, double y, double cx, double cy)
        {
            this.Position = new Point(x, y);
            this.Size = new Size(cx, cy);
        }

        public bool Maximized { get; set; }
        public Size Size { get; set; }
        public Point Position { get; set; }
    }
}
