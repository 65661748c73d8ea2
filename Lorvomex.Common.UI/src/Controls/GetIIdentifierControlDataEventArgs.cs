/*
 * Event data pairing an edit value with an IIdentifier. Both properties have public setters, so a
 * handler can fill in or replace the identifier. The constructor takes the identifier first, then
 * the value.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>Dane argumentu zdarzenia DaltedorGridControl.GetIdentifierForValue().</summary>
	/// <exclude />
	public class GetIIdentifierControlDataEventArgs : EventArgs
	{
		private object editValue;
		private IIdentifier identifier;

		/// <exclude />
		public object EditValue
		{
			get { return editValue; }
			set { editValue = value; }
		}

		/// <exclude />
		public IIdentifier Identifier
		{
			get { return identifier; }
			set { identifier = value; }
		}


		/// <exclude />
		public GetIIdentifierControlDataEventArgs(IIdentifier identifier, object editValue)
		{
			this.identifier = identifier;
			this.editValue = editValue;
		}
	}
}
