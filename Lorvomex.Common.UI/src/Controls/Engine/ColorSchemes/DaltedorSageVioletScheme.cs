/*
 * Colour scheme with the same sixteen MainAppColors entries as the default scheme except
 * ButtonNormB. It adds MFC compatibility, a double-gradient toolbar background and an extra
 * application-menu image. Each instance also subscribes to the static
 * FSchemesManager.ColorSchemeChanged event. Its handler compares the new scheme's Name with its
 * own and does nothing further. The scheme is identified by Key "sageviolet" and Name "Sage
 * Violet".
 */
using System;
using System.Drawing;

using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Engine;

namespace Lorvomex.Common.UI.Controls.Engine.ColorSchemes
{
    [Obsolete("Proszę nie używać tego schematu kolorów. Kontrolki są kolorowane skórką DevExpress."), Lorvomex.Common.Defs.ObsoleteFrom("15.0.0.0")]
    public sealed class DaltedorSageVioletScheme : DaltedorColorScheme
    {
        public DaltedorSageVioletScheme()
        {
            this.MissingColor = Color.Pink;
            this.MfcCompatibilityMode = true;
            this.ToolbarBackgroundMode = EToolbarBackgroundMode.DoubleGradient;

            this.MainAppColors.Add(DaltedorMainAppColors.Window, Color.FromArgb(-1));
            this.MainAppColors.Add(DaltedorMainAppColors.EditBackgroundFocused, Color.FromArgb(-1));
            this.MainAppColors.Add(DaltedorMainAppColors.EditBackgroundReadOnly, Color.FromArgb(-591889));
            this.MainAppColors.Add(DaltedorMainAppColors.WindowText, Color.FromArgb(-16777216));
            this.MainAppColors.Add(DaltedorMainAppColors.WindowHighlight, Color.FromArgb(-2898979));
            this.MainAppColors.Add(DaltedorMainAppColors.WindowTextHighlight, Color.FromArgb(-16777216));
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonText, Color.FromArgb(-16777216));
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonSelA, Color.FromArgb(-1515283));
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonSelB, Color.FromArgb(-4217139));
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonNormA, Color.FromArgb(-1052689));
            // The only colour that differs from DaltedorDefaultColorScheme.
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonNormB, Color.FromArgb(-4544569));
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonFrame, Color.FromArgb(-6386008));
            this.MainAppColors.Add(DaltedorMainAppColors.Form, Color.FromArgb(-790281));
            this.MainAppColors.Add(DaltedorMainAppColors.FormText, Color.FromArgb(-16777216));
            this.MainAppColors.Add(DaltedorMainAppColors.EditFrame, Color.FromArgb(-3421237));
            this.MainAppColors.Add(DaltedorMainAppColors.Frame, Color.FromArgb(-6645607));

            // Registers LorvomexERPResources.AppMenu under the ControlsResources.AppMenuImage key
            // of the inherited AdditionalImages table.
            this.AdditionalImages.Add(ControlsResources.AppMenuImage, LorvomexERPResources.AppMenu);

            // The static event keeps a reference to this instance for as long as the handler stays
            // subscribed, and every constructed instance adds one more handler.
            FSchemesManager.ColorSchemeChanged += new ColorSchemeChangedEventHandler(this.FSchemesManager_ColorSchemeChanged);
        }

        /// <summary>
        /// Matches by Name, not by reference, so any scheme called "Sage Violet" passes the check;
        /// the matching branch is empty.
        /// </summary>
        private void FSchemesManager_ColorSchemeChanged(DaltedorColorScheme newScheme)
        {
            if (newScheme.Name == this.Name)
            {
            }
        }


        public override string Key
        {
            get { return "sageviolet"; }
        }
        public override string Name
        {
            get { return "Sage Violet"; }
        }
    }
}
