/*
 * Event data holding one read-only expanded flag, fixed when the object is constructed.
 */
using System;

namespace Lorvomex.Common.UI.Controls
{
	public class ExpandedEventArgs : EventArgs
	{
		private bool m_Expanded;

		public ExpandedEventArgs(bool expanded)
		{
			m_Expanded = expanded;
		}

		public bool Expanded
		{
			get { return m_Expanded; }
		}
	}
}
