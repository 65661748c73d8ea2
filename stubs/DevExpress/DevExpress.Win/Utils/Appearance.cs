// Stand-in for DevExpress: DevExpress.Utils.AppearanceObject and its options, the appearance settings
// (font, colours, text options) that controls hold and apply to the Windows Forms control underneath.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
	public class AppearanceOptions
	{
		private readonly AppearanceObject owner;

		internal AppearanceOptions(AppearanceObject owner)
		{
			this.owner = owner;
		}

		private bool useFont, useForeColor, useBackColor, useBorderColor, useTextOptions, useImage;

		public bool UseFont { get { return useFont; } set { useFont = value; owner.RaiseChanged(); } }
		public bool UseForeColor { get { return useForeColor; } set { useForeColor = value; owner.RaiseChanged(); } }
		public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; owner.RaiseChanged(); } }
		public bool UseBorderColor { get { return useBorderColor; } set { useBorderColor = value; owner.RaiseChanged(); } }
		public bool UseTextOptions { get { return useTextOptions; } set { useTextOptions = value; owner.RaiseChanged(); } }
		public bool UseImage { get { return useImage; } set { useImage = value; owner.RaiseChanged(); } }
	}

	public class TextOptions
	{
		private readonly AppearanceObject owner;
		private HorzAlignment hAlignment;
		private VertAlignment vAlignment;
		private WordWrap wordWrap;
		private Trimming trimming;

		internal TextOptions(AppearanceObject owner)
		{
			this.owner = owner;
		}

		public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; owner.RaiseChanged(); } }
		public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; owner.RaiseChanged(); } }
		public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; owner.RaiseChanged(); } }
		public Trimming Trimming { get { return trimming; } set { trimming = value; owner.RaiseChanged(); } }

		/// <summary>The content alignment of a Windows Forms control that matches these options.</summary>
		public ContentAlignment ToContentAlignment(ContentAlignment fallback)
		{
			if (hAlignment == HorzAlignment.Default && vAlignment == VertAlignment.Default)
				return fallback;
			int col = hAlignment == HorzAlignment.Center ? 1 : hAlignment == HorzAlignment.Far ? 2 : 0;
			int row = vAlignment == VertAlignment.Center ? 1 : vAlignment == VertAlignment.Bottom ? 2 : 0;
			if (vAlignment == VertAlignment.Default)
				row = fallback >= ContentAlignment.BottomLeft ? 2 : (fallback >= ContentAlignment.MiddleLeft ? 1 : 0);
			ContentAlignment[] all =
			{
				ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight,
				ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight,
				ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight
			};
			return all[row * 3 + col];
		}
	}

	public class AppearanceObject : IDisposable
	{
		private Color backColor = Color.Empty, backColor2 = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
		private Font font;
		private Image image;
		private LinearGradientMode gradientMode;
		private int lockCount;

		public AppearanceObject()
		{
			Options = new AppearanceOptions(this);
			TextOptions = new TextOptions(this);
		}

		public event EventHandler Changed;

		public AppearanceOptions Options { get; }
		public TextOptions TextOptions { get; }

		public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = !value.IsEmpty; } }
		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; RaiseChanged(); } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = !value.IsEmpty; } }
		public Color BorderColor { get { return borderColor; } set { borderColor = value; Options.UseBorderColor = !value.IsEmpty; } }
		public Font Font { get { return font; } set { font = value; Options.UseFont = value != null; } }
		public Image Image { get { return image; } set { image = value; Options.UseImage = value != null; } }
		public LinearGradientMode GradientMode { get { return gradientMode; } set { gradientMode = value; RaiseChanged(); } }

		public HorzAlignment HAlignment { get { return TextOptions.HAlignment; } set { TextOptions.HAlignment = value; } }

		public void BeginUpdate() { lockCount++; }

		public void EndUpdate()
		{
			if (lockCount > 0 && --lockCount == 0)
				RaiseChanged();
		}

		internal void RaiseChanged()
		{
			if (lockCount == 0)
				Changed?.Invoke(this, EventArgs.Empty);
		}

		public virtual void Assign(AppearanceObject source)
		{
			if (source == null)
				return;
			BeginUpdate();
			backColor = source.backColor; backColor2 = source.backColor2; foreColor = source.foreColor;
			borderColor = source.borderColor; font = source.font; image = source.image; gradientMode = source.gradientMode;
			Options.UseFont = source.Options.UseFont; Options.UseForeColor = source.Options.UseForeColor;
			Options.UseBackColor = source.Options.UseBackColor; Options.UseBorderColor = source.Options.UseBorderColor;
			Options.UseTextOptions = source.Options.UseTextOptions; Options.UseImage = source.Options.UseImage;
			TextOptions.HAlignment = source.TextOptions.HAlignment; TextOptions.VAlignment = source.TextOptions.VAlignment;
			TextOptions.WordWrap = source.TextOptions.WordWrap; TextOptions.Trimming = source.TextOptions.Trimming;
			EndUpdate();
		}

		public void Reset()
		{
			Assign(new AppearanceObject());
		}

		/// <summary>Puts the colours and font that are set here on a Windows Forms control.</summary>
		public void ApplyTo(System.Windows.Forms.Control control, bool withBackColor = true)
		{
			if (control == null)
				return;
			if (Options.UseFont && font != null)
				control.Font = font;
			if (Options.UseForeColor && !foreColor.IsEmpty)
				control.ForeColor = foreColor;
			if (withBackColor && Options.UseBackColor && !backColor.IsEmpty && backColor.A == 255)
				control.BackColor = backColor;
		}

		/// <summary>Puts the colours, font and alignment that are set here on a DataGridView cell style.</summary>
		public void ApplyTo(System.Windows.Forms.DataGridViewCellStyle style)
		{
			if (style == null)
				return;
			if (Options.UseFont && font != null)
				style.Font = font;
			if (Options.UseForeColor && !foreColor.IsEmpty)
				style.ForeColor = foreColor;
			if (Options.UseBackColor && !backColor.IsEmpty && backColor.A == 255)
				style.BackColor = backColor;
			if (Options.UseTextOptions && TextOptions.HAlignment != HorzAlignment.Default)
				style.Alignment = TextOptions.HAlignment == HorzAlignment.Far ? System.Windows.Forms.DataGridViewContentAlignment.MiddleRight
					: TextOptions.HAlignment == HorzAlignment.Center ? System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter
					: System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		}

		/// <summary>
		/// The body is empty in this stub, so disposing releases nothing: the Changed handlers,
		/// font and image stay attached and the object remains usable afterwards. DevExpress's
		/// AppearanceObject, by contrast, does its own cleanup when disposed.
		/// </summary>
		public void Dispose()
		{
		}
	}

	public class SerializableAppearanceObject : AppearanceObject
	{
	}
}
