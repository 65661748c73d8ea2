/*
 * Colour scheme that fills the inherited MainAppColors table with a fixed colour for each
 * DaltedorMainAppColors key, sets MissingColor to pink and turns MfcCompatibilityMode off. The
 * class is marked Obsolete. Its Name comes from the ControlsResources.Default resource rather than
 * a literal string.
 */
using System;
using System.Drawing;

using Lorvomex.Common.UI.Engine;

namespace Lorvomex.Common.UI.Controls.Engine.ColorSchemes
{
    [Obsolete("Proszę nie używać tego schematu kolorów. Kontrolki są kolorowane skórką DevExpress."), Lorvomex.Common.Defs.ObsoleteFrom("15.0.0.0")]
    public sealed class DaltedorDefaultColorScheme : DaltedorColorScheme 
    {
        public DaltedorDefaultColorScheme()
        {
            // Set before the colours are added; the Sage Violet and ZENTEDEX 2010 schemes set it
            // to true instead.
            this.MfcCompatibilityMode = false;
            this.MissingColor = Color.Pink;

            // Each argument is a packed 32-bit ARGB value given as a signed int to
            // Color.FromArgb(int). Every key is added once, sixteen entries in all.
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
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonNormB, Color.FromArgb(-4013374));
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonFrame, Color.FromArgb(-6386008));
            this.MainAppColors.Add(DaltedorMainAppColors.Form, Color.FromArgb(-790281));
            this.MainAppColors.Add(DaltedorMainAppColors.FormText, Color.FromArgb(-16777216));
            this.MainAppColors.Add(DaltedorMainAppColors.EditFrame, Color.FromArgb(-3421237));
            this.MainAppColors.Add(DaltedorMainAppColors.Frame, Color.FromArgb(-6645607));
        }

        /// <summary>
        /// Only the display name is overridden here; no Key override appears in this class.
        /// </summary>
        public override string Name
        {
            get { return ControlsResources.Default; }
        }
    }
}
