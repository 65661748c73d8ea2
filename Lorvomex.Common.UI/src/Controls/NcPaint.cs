/*
 * Paints a control's non-client area on WM_NCPAINT. It measures the window and builds an optional
 * clip region from the message's region handle. It then gets a window device context and hands a
 * Graphics for it to the control's OnNonClientAreaPaint.
 */
using System;
using Lorvomex.Common.UI.Platform;

namespace Lorvomex.Common.UI.Controls
{
	public class NcPaint
	{
		public static void WmNCPaint(INCPaint obj, ref System.Windows.Forms.Message msg)
		{
			PaintNonClientArea(obj, msg.HWnd, msg.WParam);
			msg.Result = NativeMethods.TRUE;
		}

		public static void PaintNonClientArea(INCPaint obj, IntPtr hWnd, IntPtr hRgn)
		{
			try
			{
				RECT windowRectangle = new RECT();
				if (User32.GetWindowRect(hWnd, ref windowRectangle) == 0)
				{
					// call failed
					return;
				}

				// Bounds are in window coordinates starting at 0,0; for example, a window from
				// (100,50) to (300,250) gives a rectangle of 0,0,200,200.
				System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(0,
								0, 
								windowRectangle.right - windowRectangle.left,
								windowRectangle.bottom - windowRectangle.top);

				if (bounds.Width == 0 || bounds.Height == 0)
				{
					// empty window
					return;
				}

				System.Drawing.Region clipRegion = null;

				// A wParam of 1 means the whole window, so only a real region handle becomes a
				// clip region.
				if (new IntPtr(1) != hRgn && System.IntPtr.Zero != hRgn)
				{
					clipRegion = System.Drawing.Region.FromHrgn(hRgn);
				}

				// allow us to draw even outside client area (on border)
				IntPtr hDC = User32.GetDCEx(hWnd, hRgn, (uint)(DCX.DCX_USESTYLE | DCX.DCX_WINDOW | DCX.DCX_INTERSECTRGN));

				if (IntPtr.Zero == hDC)
					return;

				// The device context from GetDCEx is released after the Graphics object is
				// disposed.
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHdc(hDC))
					obj.OnNonClientAreaPaint(new NonClientPaintEventArgs(g, bounds, clipRegion));
				User32.ReleaseDC(hWnd, hDC);


			}
			catch (Exception)
			{
			}
		}

	}
}
