using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PrilaDex.UI.Presentation;

namespace PrilaDex.UI.Controls
{
	/// <summary>
	/// Kontrolka rysująca kwadrat z plusem lub minusem.
	/// </summary>
	public class PlusMinusSquare : UserControl
	{
		/// <summary>
		/// Stan przycisku klasy <c>PlusMinusSquare</c>.
		/// </summary>
		public PlusMinusSquareState State
		{
			get { return state; }
			set 
			{ 
				if( state != value )
				{
					state = value;
					// Refresh repaints at once. The check above skips repainting when the state
					// has not changed.
					this.Refresh();
				}
			}
		}
		private PlusMinusSquareState state = PlusMinusSquareState.Plus;
		//bufor do rysowania poza ekranem
		private Bitmap _backBuffer;

		private IContainer components = null;

		/// <summary>
		/// Konstruktor klasy <c>PlusMinusSquare</c>.
		/// </summary>
		public PlusMinusSquare()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Rysowanie kontrolki.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			// Created at the current client size. OnSizeChanged discards it, so the next paint
			// builds one of the new size.
			if( _backBuffer == null )
			{
				_backBuffer = new Bitmap( this.ClientSize.Width, this.ClientSize.Height );
			}
			// Everything is drawn off screen and copied once. Together with the empty
			// OnPaintBackground, this prevents flicker.
			Graphics g = Graphics.FromImage( _backBuffer );
			g.Clear( this.BackColor );

			//rysowanie kwadratu
			g.DrawRectangle( new Pen(this.ForeColor), 0, 0, this.Width-1, this.Height-1 );
			//kreska pozioma w krzyżyku
			g.DrawLine( new Pen(this.ForeColor), 2, (float)this.Height / 2, this.Width - 3, (float)this.Height / 2 );
			// jeśli to ma być krzyżyk "plusowy", to jeszcze kreska piona
			if( state == PlusMinusSquareState.Plus )
			{
				g.DrawLine( new Pen(this.ForeColor), (float)this.Width / 2, 2, (float)this.Width / 2, (float)this.Height-3 );
			}
			g.Dispose();
			// Copied without scaling, and nothing paints the background. The buffer must therefore
			// cover the whole client area.
			e.Graphics.DrawImageUnscaled( _backBuffer, 0, 0 );
		}

		/// <summary>
		/// Potrzebne żeby nie migotało przy zmianie stanu (nadpisanie kopii ramki).
		/// </summary>
		protected override void OnPaintBackground( PaintEventArgs e )
		{
		}

		/// <summary>
		/// Potrzebne żeby wraz ze zmianą wielkości kontrolki czyścić bufor rysowania.
		/// </summary>
		protected override void OnSizeChanged( EventArgs e )
		{
			if( _backBuffer != null )
			{
				// Disposed before the reference is dropped, so the bitmap's resources are released
				// right away.
				_backBuffer.Dispose();
				_backBuffer = null;
			}
			base.OnSizeChanged( e );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}

	}
}
