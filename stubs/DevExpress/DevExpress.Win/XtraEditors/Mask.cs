// Stand-in for DevExpress: DevExpress.XtraEditors.Mask, the input mask settings of text editors (held; numeric
// and date masks also give the display format).
using System;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan }

	public class MaskProperties
	{
		private MaskType maskType;
		private string editMask = string.Empty;
		private bool useMaskAsDisplayFormat;

		public event EventHandler Changed;

		public MaskType MaskType { get { return maskType; } set { maskType = value; OnChanged(); } }
		public string EditMask { get { return editMask; } set { editMask = value ?? string.Empty; OnChanged(); } }
		public bool UseMaskAsDisplayFormat { get { return useMaskAsDisplayFormat; } set { useMaskAsDisplayFormat = value; OnChanged(); } }
		/// <summary>
		/// These are only stored: no placeholder is shown and no typed text is checked against a
		/// mask here, whereas in DevExpress they shape how masked input is entered and saved.
		/// </summary>
		public bool BeepOnError { get; set; }
		public bool IgnoreMaskBlank { get; set; } = true;
		public bool SaveLiteral { get; set; } = true;
		public bool ShowPlaceHolders { get; set; } = true;
		public char PlaceHolder { get; set; } = '_';
		public System.Globalization.CultureInfo Culture { get; set; }

		public void Assign(MaskProperties source)
		{
			if (source == null)
				return;
			maskType = source.maskType;
			editMask = source.editMask;
			useMaskAsDisplayFormat = source.useMaskAsDisplayFormat;
			OnChanged();
		}

		private void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>The newer form of mask settings: named values set by Set(name, value); "mask" is the edit mask.</summary>
	public class MaskSettings
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		private readonly MaskProperties mask;

		public MaskSettings(MaskProperties mask)
		{
			this.mask = mask;
		}

		public string Mask { get { return Get("mask") as string; } }

		public void Set(string name, object value)
		{
			values[name] = value;
			if (string.Equals(name, "mask", StringComparison.OrdinalIgnoreCase) && mask != null)
			{
				if (mask.MaskType == MaskType.None)
					mask.MaskType = MaskType.Numeric;
				mask.EditMask = value as string;
			}
		}

		public object Get(string name)
		{
			object v;
			return values.TryGetValue(name, out v) ? v : null;
		}
	}
}
