/*
 * A DevExpress label control that takes a WinForms ContentAlignment for its text and translates it
 * into DevExpress horizontal and vertical text options. Two public fields hide base members with
 * new and are marked obsolete and hidden from the designer. The constructor runs an internal
 * initializer that checks whether a common server session is open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
    [Browsable(true)]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Label))]
    [DesignTimeVisible(true)]
    public class DaltedorLabel : DevExpress.XtraEditors.LabelControl
    {
        #region Properties
		/// <summary>
		/// Hidden from the property grid, designer serialization and IntelliSense and flagged
		/// obsolete, so callers are steered toward the DevExpress skin for coloring.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
		[ObsoleteFrom("15.0.990.0")]
		public new Color FrameColor;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[Browsable(false)]
		[Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
		[ObsoleteFrom("15.0.990.0")]
		public new System.Boolean InformAboutColorSchemeChange;
		/// <summary>
		/// The backing value starts as TopLeft, but nothing is written to Appearance until the
		/// setter runs, so the DevExpress alignment keeps its own default until TextAlign is
		/// assigned.
		/// </summary>
		private ContentAlignment textAlign = ContentAlignment.TopLeft;
		/// <summary>
		/// Left maps to Near, Right to Far and Center to Center horizontally, while Top, Middle and
		/// Bottom map to Top, Center and Bottom vertically; for example, MiddleRight yields
		/// HAlignment Far and VAlignment Center.
		/// </summary>
		public new ContentAlignment TextAlign
		{
			get { return textAlign; }
			set
			{
				textAlign = value;
				switch (textAlign)
				{
					case ContentAlignment.BottomCenter:
						this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
						this.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
						// Each branch sets UseTextOptions to true so the appearance applies these
						// alignment values.
						this.Appearance.Options.UseTextOptions = true;
						break;
					case ContentAlignment.BottomLeft:
						this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
						this.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
						this.Appearance.Options.UseTextOptions = true;
						break;
					case ContentAlignment.BottomRight:
						this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
						this.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
						this.Appearance.Options.UseTextOptions = true;
						break;
					case ContentAlignment.MiddleCenter:
						this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
						this.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
						this.Appearance.Options.UseTextOptions = true;
						break;
					case ContentAlignment.MiddleLeft:
						this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
						this.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
						this.Appearance.Options.UseTextOptions = true;
						break;
					case ContentAlignment.MiddleRight:
						this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
						this.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
						this.Appearance.Options.UseTextOptions = true;
						break;
					case ContentAlignment.TopCenter:
						this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
						this.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
						this.Appearance.Options.UseTextOptions = true;
						break;
					case ContentAlignment.TopRight:
						this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
						this.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
						this.Appearance.Options.UseTextOptions = true;
						break;
					// TopLeft has no case of its own and lands here, along with any value outside
					// the named cases, giving Near and Top.
					default:
						this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
						this.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
						this.Appearance.Options.UseTextOptions = true;
						break;
				}
			}
		}
        #endregion

        #region Initialize
        /// <summary>
        /// Opis: Konstruktor wewnêtrzny - wywo³ywanie po otwarciu sesji
        /// </summary>
        private void InternalConstruct()
        {
            if (!FCommonServer.CurrentSessionOpened)
            {
                return;
            }
        }
        #endregion

        #region Konstruktor
        /// <summary>
        /// Opis: Konstruktor
        /// </summary>
        public DaltedorLabel()
            : base()
        {
            // The session check runs on every construction, after the base LabelControl
            // constructor has finished.
            InternalConstruct();
        }
        #endregion
    }
}
