/*
 * Colour scheme that sets MissingColor to pink, turns MfcCompatibilityMode on and fills
 * MainAppColors with sixteen fixed colours. It is marked Obsolete and named "ZENTEDEX 2010", with
 * no Key override in this class.
 */
using System;
using Lorvomex.Common.UI.Engine;
using System.Drawing;

namespace Lorvomex.Common.UI.Controls.Engine.ColorSchemes
{
    [Obsolete("Proszę nie używać tego schematu kolorów. Kontrolki są kolorowane skórką DevExpress."), Lorvomex.Common.Defs.ObsoleteFrom("15.0.0.0")]
    public sealed class DaltedorZENTEDEX2010Scheme : DaltedorColorScheme 
    {
        public DaltedorZENTEDEX2010Scheme()
        {
            this.MissingColor = Color.Pink;
            // Unlike Sage Violet, this scheme sets no toolbar background mode, extra image or
            // event subscription.
            this.MfcCompatibilityMode = true;

            this.MainAppColors.Add(DaltedorMainAppColors.Window, Color.FromArgb(-1));
            this.MainAppColors.Add(DaltedorMainAppColors.EditBackgroundFocused, Color.FromArgb(-1));
            // EditBackgroundReadOnly, WindowHighlight and WindowTextHighlight differ from the
            // default and Sage Violet schemes, which share their values for these keys.
            this.MainAppColors.Add(DaltedorMainAppColors.EditBackgroundReadOnly, Color.FromArgb(-6250336));
            this.MainAppColors.Add(DaltedorMainAppColors.WindowText, Color.FromArgb(-16777216));
            this.MainAppColors.Add(DaltedorMainAppColors.WindowHighlight, Color.FromArgb(-7102352));
            this.MainAppColors.Add(DaltedorMainAppColors.WindowTextHighlight, Color.FromArgb(-1));
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonText, Color.FromArgb(-16777216));
            // ButtonSelA and ButtonSelB receive the same value, as do ButtonNormA and ButtonNormB
            // below, so each pair holds one colour rather than two different ones.
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonSelA, Color.FromArgb(-790041));
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonSelB, Color.FromArgb(-790041));
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonNormA, Color.FromArgb(-1974845));
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonNormB, Color.FromArgb(-1974845));
            // ButtonFrame, EditFrame and Frame all receive the same value.
            this.MainAppColors.Add(DaltedorMainAppColors.ButtonFrame, Color.FromArgb(-8423070));
            this.MainAppColors.Add(DaltedorMainAppColors.Form, Color.FromArgb(-1250856));
            this.MainAppColors.Add(DaltedorMainAppColors.FormText, Color.FromArgb(-16777216));
            this.MainAppColors.Add(DaltedorMainAppColors.EditFrame, Color.FromArgb(-8423070));
            this.MainAppColors.Add(DaltedorMainAppColors.Frame, Color.FromArgb(-8423070));
        }


        #region Overrides of DaltedorColorScheme


        public override string Name
        {
            get { return "ZENTEDEX 2010"; }
        }


        #endregion
    }
}
