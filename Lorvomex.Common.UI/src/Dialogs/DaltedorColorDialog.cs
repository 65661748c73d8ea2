using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Lorvomex.Common.UI.Dialogs
{
	/// <summary>
	/// Okno dialogowe wyboru koloru.
	/// </summary>
	[ToolboxItem(true)]
	[DesignTimeVisible(true)]
	[Browsable(true)]
	public class DaltedorColorDialog : ColorDialog
	{
	}
}
