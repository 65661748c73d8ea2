/*
 * An options item that is itself the control it exposes, since Control and GetControl both return
 * this instance. Its virtual apply, cancel and restore members do nothing, and Changed returns
 * false, until a subclass overrides them.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;

#pragma warning disable 1591

namespace Lorvomex.Common.UI.Controls
{
	[Browsable(false)]
	public class DaltedorOptionsItem : DaltedorUIControl, IOptionsItem
	{

		private string title;

		public DaltedorOptionsItem()
		{
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)]
		public IUIControl Control
		{
			get { return this; }
		}
		
		public virtual void ApplyChanges(){}
		
		public virtual void CancelChanges(){}

	    public virtual void RestoreDefaults()
	    {
	        
	    }

	    /// <summary>
	    /// With no override, this always reports that nothing has changed.
	    /// </summary>
	    public virtual Boolean Changed(){return false;}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Control GetControl()
		{
			return this;
		}
	}
}
#pragma warning restore 1591
