using System.ComponentModel;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>Designer dla kontrolki DaltedorMasterGrid.</summary>
	[Browsable(false)]
	public class DaltedorMasterGridControlDesigner : System.Windows.Forms.Design.ControlDesigner
	{
		/// <summary>Implementacja metody Initialize</summary>
		/// <param name="component">Komponent</param>
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize(component);

			// The designer may be attached to other components; only an DaltedorMasterGrid exposes an
			// inner grid for design-time editing.
			DaltedorMasterGrid masterGrid = component as DaltedorMasterGrid;

			if (masterGrid != null)
				EnableDesignMode(masterGrid.Grid, "GridControl");
		}
	}
}
