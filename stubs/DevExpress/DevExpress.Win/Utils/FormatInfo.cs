// Stand-in for DevExpress: DevExpress.Utils.FormatInfo, the display/edit format of an editor or column.
using System;

namespace DevExpress.Utils
{
	public class FormatInfo
	{
		private FormatType formatType;
		private string formatString = string.Empty;

		public event EventHandler Changed;

		public FormatType FormatType
		{
			get { return formatType; }
			set { formatType = value; OnChanged(); }
		}

		public string FormatString
		{
			get { return formatString; }
			set { formatString = value ?? string.Empty; OnChanged(); }
		}

		public IFormatProvider Format { get; set; }

		public bool IsEmpty
		{
			get { return formatType == FormatType.None && formatString.Length == 0; }
		}

		/// <summary>Formats a value the way the format type and string say; "{0:...}" and plain "N2" forms both work.</summary>
		public virtual string GetDisplayText(object val)
		{
			if (val == null || val is DBNull)
				return string.Empty;
			if (formatType == FormatType.None || formatString.Length == 0)
				return Convert.ToString(val);
			if (formatType == FormatType.Numeric && !(val is IFormattable))
				return Convert.ToString(val);
			if (formatType == FormatType.DateTime && !(val is DateTime || val is DateTimeOffset))
				return Convert.ToString(val);
			try
			{
				if (formatString.Contains("{0"))
					return string.Format(Format, formatString, val);
				IFormattable formattable = val as IFormattable;
				return formattable != null ? formattable.ToString(formatString, Format) : Convert.ToString(val);
			}
			catch (FormatException)
			{
				return Convert.ToString(val);
			}
		}

		public void Assign(FormatInfo info)
		{
			if (info == null)
				return;
			formatType = info.formatType;
			formatString = info.formatString;
			Format = info.Format;
			OnChanged();
		}

		protected virtual void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}
}
