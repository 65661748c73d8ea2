// Stand-in for DevExpress: DevExpress.XtraEditors.DXErrorProvider, an error provider that marks controls with an
// error or warning text. It is a Windows Forms ErrorProvider underneath (one for errors, one for warnings and
// information, with the system icons).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
	public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

	public class DXErrorProvider : Component, ISupportInitialize
	{
		private readonly Dictionary<Control, KeyValuePair<string, ErrorType>> errors = new Dictionary<Control, KeyValuePair<string, ErrorType>>();
		private readonly Dictionary<ErrorType, ErrorProvider> providers = new Dictionary<ErrorType, ErrorProvider>();
		private ContainerControl containerControl;

		public DXErrorProvider() { }

		public DXErrorProvider(IContainer container) : this() { container?.Add(this); }

		public DXErrorProvider(ContainerControl parentControl) : this() { ContainerControl = parentControl; }

		public ContainerControl ContainerControl
		{
			get { return containerControl; }
			set
			{
				containerControl = value;
				foreach (ErrorProvider p in providers.Values)
					p.ContainerControl = value;
			}
		}

		/// <summary>
		/// DataSource and DataMember are only stored in this stub and read nowhere. Errors come
		/// only from SetError, whereas the DevExpress provider also takes error texts from the
		/// bound data's error info.
		/// </summary>
		public object DataSource { get; set; }
		public string DataMember { get; set; }

		public bool HasErrorsOfType(ErrorType errorType)
		{
			return errors.Values.Any(e => !string.IsNullOrEmpty(e.Key) && e.Value == errorType);
		}

		public bool HasErrors { get { return errors.Values.Any(e => !string.IsNullOrEmpty(e.Key) && e.Value != ErrorType.None); } }

		private ErrorProvider Provider(ErrorType type)
		{
			ErrorType kind = type == ErrorType.Warning ? ErrorType.Warning : type == ErrorType.Information ? ErrorType.Information : ErrorType.Critical;
			ErrorProvider p;
			if (!providers.TryGetValue(kind, out p))
			{
				p = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
				if (containerControl != null)
					p.ContainerControl = containerControl;
				if (kind == ErrorType.Warning)
					p.Icon = SystemIcons.Warning;
				else if (kind == ErrorType.Information)
					p.Icon = SystemIcons.Information;
				providers[kind] = p;
			}
			return p;
		}

		public void SetError(Control control, string errorText)
		{
			SetError(control, errorText, ErrorType.Default);
		}

		/// <summary>Marks a control with a text of a kind; an empty text or ErrorType.None clears it.</summary>
		public void SetError(Control control, string errorText, ErrorType errorType)
		{
			if (control == null)
				return;
			foreach (ErrorProvider p in providers.Values)
				p.SetError(control, string.Empty);
			if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None)
			{
				errors.Remove(control);
				return;
			}
			errors[control] = new KeyValuePair<string, ErrorType>(errorText, errorType);
			Provider(errorType).SetError(control, errorText);
		}

		public string GetError(Control control)
		{
			KeyValuePair<string, ErrorType> e;
			return control != null && errors.TryGetValue(control, out e) ? e.Key : string.Empty;
		}

		public ErrorType GetErrorType(Control control)
		{
			KeyValuePair<string, ErrorType> e;
			return control != null && errors.TryGetValue(control, out e) ? e.Value : ErrorType.None;
		}

		public void SetErrorType(Control control, ErrorType errorType)
		{
			SetError(control, GetError(control), errorType);
		}

		public void ClearErrors()
		{
			foreach (Control c in errors.Keys.ToList())
				foreach (ErrorProvider p in providers.Values)
					p.SetError(c, string.Empty);
			errors.Clear();
		}

		public void BeginInit() { }
		public void EndInit() { }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				foreach (ErrorProvider p in providers.Values)
					p.Dispose();
			base.Dispose(disposing);
		}
	}
}
