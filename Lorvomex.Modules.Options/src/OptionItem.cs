using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls.Interfaces;

namespace Lorvomex.Modules.Options
{
	/// <summary>
	/// Options page shown as a node of the options tree, with the module that supplies it.
	/// </summary>
	public class OptionItem
	{
		private IModule module;
		private IOptionsItem item;

		public OptionItem(IModule module, IOptionsItem item)
		{
			this.module = module;
			this.item = item;
		}

		/// <summary>Moduł, który dostarcza stronę opcji</summary>
		public IModule Module
		{
			get { return module; }
		}

		/// <summary>Strona opcji</summary>
		public IOptionsItem Item
		{
			get { return item; }
		}
	}
}
