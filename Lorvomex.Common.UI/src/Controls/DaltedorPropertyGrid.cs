/*
 * A WinForms PropertyGrid subclass that takes its colours from the current DevExpress skin instead
 * of fixed system colours. In the constructor, and again on every global look-and-feel style
 * change, twelve grid colour properties are each mapped from a SystemColors entry through
 * GetDevExpressSkinColorBySystemColor. The handler is attached to the static
 * UserLookAndFeel.Default.StyleChanged event, so Dispose must detach it. The class also implements
 * IAmDataViewProvider but reports no data views.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Defs;

using Lorvomex.Common.UI.Engine;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Kontrolka typu szarpta właściwości
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(PropertyGrid))]
    [ToolboxItem(true)]
    [Browsable(true)]
    public class DaltedorPropertyGrid : PropertyGrid, IAmDataViewProvider
    {
        #region Fields (1)

#pragma warning disable CS0618
        /// <summary>
        /// Hidden from the property window, from IntelliSense and from designer serialization, so
        /// forms never persist a value for it; nothing in this class reads it.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
        [ObsoleteFromAttribute("15.0.990.0", false)]
        public bool InformAboutColorSchemeChange = false;
#pragma warning restore CS0618

#pragma warning disable CS1591
        /// <summary>
        /// The container is created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
#pragma warning restore CS1591

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Kontrolka typu szarpta właściwości
        /// </summary>
        public DaltedorPropertyGrid()
        {
            // Creates the components container and sets font-based auto scaling before the skin
            // colours are applied.
            InitializeComponent();

            // Each colour is resolved from a system colour: text from ControlText, backgrounds
            // from Control, category and link colours from ActiveCaption, disabled links from
            // ControlDark, grid lines from InactiveBorder, and the value area from Window and
            // WindowText.
            ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
            BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
            CategoryForeColor = SystemColors.ActiveCaption.GetDevExpressSkinColorBySystemColor();
            CommandsBackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
            CommandsDisabledLinkColor = SystemColors.ControlDark.GetDevExpressSkinColorBySystemColor();
            CommandsForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
            CommandsLinkColor = SystemColors.ActiveCaption.GetDevExpressSkinColorBySystemColor();
            HelpBackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
            HelpForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
            LineColor = SystemColors.InactiveBorder.GetDevExpressSkinColorBySystemColor();
            ViewBackColor = SystemColors.Window.GetDevExpressSkinColorBySystemColor();
            ViewForeColor = SystemColors.WindowText.GetDevExpressSkinColorBySystemColor();

            // This is a static event, so it holds a reference to this control until Dispose
            // removes the handler.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += OnLookAndFeelChanged;
        }

        #endregion Constructors

        #region Delegates and Events (1)

        // Events (1) 

        private void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            // Repeats the constructor's twelve assignments against the newly active skin, so a
            // change to one mapping must also be made in the constructor.
            ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
            BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
            CategoryForeColor = SystemColors.ActiveCaption.GetDevExpressSkinColorBySystemColor();
            CommandsBackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
            CommandsDisabledLinkColor = SystemColors.ControlDark.GetDevExpressSkinColorBySystemColor();
            CommandsForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
            CommandsLinkColor = SystemColors.ActiveCaption.GetDevExpressSkinColorBySystemColor();
            HelpBackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
            HelpForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
            LineColor = SystemColors.InactiveBorder.GetDevExpressSkinColorBySystemColor();
            ViewBackColor = SystemColors.Window.GetDevExpressSkinColorBySystemColor();
            ViewForeColor = SystemColors.WindowText.GetDevExpressSkinColorBySystemColor();
        }
        #endregion Delegates and Events

        #region Methods (10)

        /// <summary>
        /// Dostarczanie obsługiwanych dataViews
        /// </summary>
        /// <param name="dataViews">Out. Tablica/lista dataViews</param>
        /// <returns>Status operacji</returns>
        public virtual IResult ProvidedDataViews(out IEnumerable<IAmDataView> dataViews)
        {
            // The result is tagged with the method name and returned unchanged.
            CResult result = new CResult("DaltedorPropertyGrid.ProvidedDataViews");

            // An empty array rather than null, so callers can enumerate the result without a null
            // check.
            dataViews = new IAmDataView[0];

            return result;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Wymagana metoda dla obsługi projektanta - nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        /// <summary>
        /// Zwalnia zasoby kontrolki.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not on the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Detaching the handler stops the static style event from keeping this control alive
            // and from setting colours on it after disposal.
            if (disposing)
                DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnLookAndFeelChanged;
            // The base PropertyGrid releases its own resources after this class's cleanup.
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
