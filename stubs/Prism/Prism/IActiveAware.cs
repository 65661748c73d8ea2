// Stand-in for Prism: Prism.IActiveAware, an object that knows whether it is the active one (a view
// shown in its region, a command of the active view).
using System;

namespace Prism
{
	public interface IActiveAware
	{
		bool IsActive { get; set; }

		event EventHandler IsActiveChanged;
	}
}
