/*
 * Read-only carrier for non-client painting: the Graphics to draw on, the window bounds from 0,0,
 * and an optional clip region. The clip region is null when the whole window is repainted, and the
 * Graphics is disposed as soon as the callback returns.
 */
using System;

namespace Lorvomex.Common.UI.Controls
{
	public class NonClientPaintEventArgs : EventArgs
	{
		private System.Drawing.Graphics _graphics;
		private System.Drawing.Rectangle _bounds;
		private System.Drawing.Region _clipRegion;

		public NonClientPaintEventArgs(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Drawing.Region clipRegion)
			: base()
		{
			_graphics = g;
			_bounds = bounds;
			_clipRegion = clipRegion;
		}

		public System.Drawing.Rectangle Bounds
		{
			get
			{
				return this._bounds;
			}
		}

		public System.Drawing.Region ClipRegion
		{
			get
			{
				return this._clipRegion;
			}
		}

		public System.Drawing.Graphics Graphics
		{
			get
			{
				return this._graphics;
			}
		}
	}
}
