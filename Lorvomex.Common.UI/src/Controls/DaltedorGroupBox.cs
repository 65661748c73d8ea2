/*
 * A DevExpress group box that uses its own look-and-feel settings with the Windows XP theme,
 * rather than the application default. It colors its caption, text and background with skin colors
 * derived from system colors. The same three colors are reapplied after every look-and-feel style
 * change, so they follow the active skin.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.UI.Engine;

namespace Lorvomex.Common.UI.Controls
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(GroupBox))]
    public class DaltedorGroupBox : DaltedorGroupControl
    {
        #region Inicjalizacja

        public DaltedorGroupBox()
        {
            LookAndFeel.UseDefaultLookAndFeel = false;
            LookAndFeel.UseWindowsXPTheme = true;				
			AppearanceCaption.ForeColor = System.Drawing.SystemColors.InfoText.GetDevExpressSkinColorBySystemColor();
			this.Appearance.ForeColor = System.Drawing.SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
			this.Appearance.BackColor = System.Drawing.SystemColors.Control.GetDevExpressSkinColorBySystemColor();
        }
		protected override void OnLookAndFeelStyleChangedCore(object sender)
		{
			// Base handling runs first so the colors set below overwrite whatever the style change
			// applied.
			base.OnLookAndFeelStyleChangedCore(sender);
			AppearanceCaption.ForeColor = SystemColors.InfoText.GetDevExpressSkinColorBySystemColor();
			this.Appearance.ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
			this.Appearance.BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
		}
        #endregion
    }
}
