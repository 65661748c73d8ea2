using System;

using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Engine;

namespace Lorvomex.Common.UI.Controls.Engine.ColorSchemes
{
    [Obsolete("Proszę nie używać tego schematu kolorów. Kontrolki są kolorowane skórką DevExpress."), Lorvomex.Common.Defs.ObsoleteFrom("15.0.0.0")]
    public sealed class DaltedorSageBlueScheme : DaltedorColorScheme
    {
        /// <summary>
        /// Adds no colours or images, so its tables hold only what DaltedorColorScheme sets up. It is
        /// identified by Key "sageblue".
        /// </summary>
        public DaltedorSageBlueScheme() { }


        private void FSchemesManager_ColorSchemeChanged(DaltedorColorScheme newScheme)
        {
            if (newScheme.Name == this.Name)
            {
            }
        }


        public override string Name
        {
            get { return "Sage Blue"; }
        }


        public override string Key
        {
            get { return "sageblue"; }
        }
    }
}
