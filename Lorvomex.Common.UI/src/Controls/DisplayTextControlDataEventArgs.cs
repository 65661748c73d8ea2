/*
 * Event data carrying an edit value together with the text to show for it. Both are settable, so a
 * handler can replace the text or the value and the code that raised the event reads them back.
 */
using System;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>Dane argumentu zdarzenia DaltedorGridControl.DataDisplayText().</summary>
	/// <exclude />
	public class DisplayTextControlDataEventArgs : EventArgs
	{
		private object editValue;
		private string displayingText;

		/// <exclude />
		public object EditValue
		{
			get { return editValue; }
			set { editValue = value; }
		}

		/// <exclude />
		public string DisplayingText
		{
			get { return displayingText; }
			set { displayingText = value; }
		}


		/// <exclude />
		public DisplayTextControlDataEventArgs(string displayingText, object editValue)
		{		
			this.displayingText = displayingText;
			this.editValue = editValue;
		}
	}
}
