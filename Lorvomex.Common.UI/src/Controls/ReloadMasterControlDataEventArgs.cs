/*
 * Cancelable event data naming a master grid and whether it should read data. Cancel starts false,
 * Read can be changed by handlers, and Master can only be reassigned inside this assembly.
 */
using System.ComponentModel;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>Klasa EventArgs dla zdarzenia DaltedorGridControl.MasterReloadData()</summary>
	/// <exclude />
	public class ReloadMasterControlDataEventArgs : CancelEventArgs
	{
		private DaltedorMasterGrid master;
		private bool read;

		/// <exclude />
		public DaltedorMasterGrid Master
		{
			get { return master; }
			internal set { master = value; }
		}

		/// <exclude />
		public bool Read
		{
			get { return read; }
			set { read = value; }
		}

		/// <exclude />
		public ReloadMasterControlDataEventArgs(DaltedorMasterGrid master, bool read)
			: base(false)
		{
			this.master = master;
			this.read = read;
		}
	}
}
