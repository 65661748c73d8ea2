using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Engine;
using Lorvomex.Common.UI.Platform;
using DevExpress.LookAndFeel;


#pragma warning disable 1591

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Skinned flow panel: colours follow the active DevExpress skin, a solid frame is painted in
    /// the non-client area, and data views are gathered from direct child controls.
    /// </summary>
    [
    Browsable(true),
    ToolboxItem(true),
    DesignTimeVisible(true),
    ToolboxBitmap(typeof(FlowLayoutPanel))
    ]
    public class DaltedorFlowLayoutPanel : FlowLayoutPanel, IDaltedorCompositeDataControl2, INCPaint, IAmDataViewProvider
    {
        protected System.Drawing.Color m_FrameColor = System.Drawing.SystemColors.ControlDarkDark;

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress."),
        ObsoleteFrom("15.0.990.0")]
        public bool InformAboutColorSchemeChange = false;

        #region Internals

        private void InternalConstruct()
        {            
            // Both colours are derived from system colours mapped through the current skin, so the
            // panel matches surrounding DevExpress controls.
            this.ForeColor = System.Drawing.SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
            this.BackColor = System.Drawing.SystemColors.Control.GetDevExpressSkinColorBySystemColor();
        }

        #endregion Internals

        #region Construction

        public DaltedorFlowLayoutPanel()
            : base()
        {
            InternalConstruct();

            // Subscribes to the process-wide default look-and-feel, so the handler is reattached
            // for every panel created and removed again in Dispose.
            UserLookAndFeel.Default.StyleChanged += new EventHandler(OnLookAndFeelChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                UserLookAndFeel.Default.StyleChanged -= new EventHandler(OnLookAndFeelChanged);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reapplies the same mapping as InternalConstruct whenever the skin changes, keeping
        /// colours in step with the new skin.
        /// </summary>
        private void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            this.ForeColor = System.Drawing.SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
            this.BackColor = System.Drawing.SystemColors.Control.GetDevExpressSkinColorBySystemColor();
        }

        #endregion Construction

        #region Drawing
        /// <summary>
        /// Hidden from the designer and not serialized, so values set at design time are not
        /// persisted; the skin decides the colour at runtime.
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// The default value attribute names ControlDarkDark, and the field starts with that
        /// colour until something assigns it.
        /// </summary>
        [
		DefaultValue(typeof(Color), "ControlDarkDark"),
		Description("Kolor ramki"),
		Category("Appearance"),
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
        public virtual Color FrameColor
        {
            get
            {
                return m_FrameColor;
            }
            set
            {
                m_FrameColor = value;
                // Invalidate repaints the client area; the frame itself is drawn on non-client
                // paint.
                this.Invalidate();
            }
        }



        #region NCPaint hackjob
        /// <summary>
        /// Called by the non-client paint helper with the graphics and bounds of the frame area.
        /// </summary>
        public void OnNonClientAreaPaint(NonClientPaintEventArgs e)
        {
            // Draws a frame around the control using the FrameColor property.
            ControlPaint.DrawBorder(e.Graphics, e.Bounds, FrameColor, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// The base handler runs first so the standard non-client painting is done before the frame
        /// is drawn over it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // WM_NCPAINT
            if (m.Msg == 0x85)
            {
                // 0x85 is the WM_NCPAINT message; the helper routes it back to
                // OnNonClientAreaPaint.
                NcPaint.WmNCPaint(this, ref m);
            }
        }
        #endregion NCPaint hackjob
        #endregion Drawing

        #region IAmDataViewProvider Members

        /// <summary>
        /// Only direct children are inspected; nested providers are reached through their own
        /// ProvidedDataViews. On failure the output stays an empty array, never null.
        /// </summary>
        public virtual IResult ProvidedDataViews(out IEnumerable<IAmDataView> dataViews)
        {
            dataViews = new IAmDataView[0];
            var operationResult = EVRIVIKParamsValidator.Validate("DaltedorFlowLayoutPanel.ProvidedDataViews");

            try
            {
                var provided = new List<IAmDataView>();
                foreach (Control control in this.Controls)
                {
                    // ReSharper disable once SuspiciousTypeConversion.Global
                    if (control is IAmDataViewProvider dataViewProvider)
                    {
                        IEnumerable<IAmDataView> dataViewList;
                        // Each child result is merged into the shared result, so after one failure
                        // later children still run but their views are no longer added.
                        operationResult.Add(dataViewProvider.ProvidedDataViews(out dataViewList));
                        if (operationResult.Success)
                        {
                            provided.AddRange(dataViewList);
                        }
                    }
                }

                if (operationResult.Success)
                {
                    // Views are published only when every child succeeded; a partial list is never
                    // returned.
                    dataViews = provided.ToArray();
                }
            }
            catch (Exception e)
            {
                // An exception is recorded in the result instead of propagating, and dataViews
                // keeps its empty value.
                operationResult.Add(e);
            }

            return operationResult;
        }

        #endregion

        #region IDaltedorCompositeDataControl2 Members

        /// <summary>
        /// Tworzy nowe dane.
        /// </summary>
        /// <param name="newDataParams">Parametry dla operacji tworzenia nowych danych.</param>
        /// <returns>Wynik operacji tworzenia nowych danych.</returns>
        public IResult NewData(NewDataParameters newDataParams)
        {
            return new CResult(string.Empty);
        }

        /// <summary>
        /// Odczytuje dane do kontrolki.
        /// </summary>
        /// <param name="readParams">Parametry dla operacji odczytywania danych.</param>
        /// <returns>Wynik operacji odczytywania danych.</returns>
        public IResult ReadData(ReadDataParameters readParams)
        {
            return new CResult(string.Empty);
        }

        /// <summary>
        /// Zapisuje dane z kontrolki.
        /// </summary>
        /// <param name="writeParams">Parametry dla operacji zapisywania danych.</param>
        /// <returns>Wynik operacji zapisywania danych.</returns>
        public IResult WriteData(WriteDataParameters writeParams)
        {
            return new CResult(string.Empty);
        }

        /// <summary>
        /// Sprawdza poprawność wprowadzonych danych.
        /// </summary>
        /// <param name="validateParams">Parametry dla operacji sprawdzania poprawności wprowadzonych danych.</param>
        /// <returns>Wynik operacji sprawdzania poprawności wprowadzonych danych.</returns>
        public IResult ValidateData(ValidateDataParameters validateParams)
        {
            return new CResult(string.Empty);
        }
        
        /// <summary>
        /// Anuluje zmiany w danych wprowadzone w kontrolce.
        /// </summary>
        /// <param name="cancelParams">Parametry dla operacji anulowania zmian w danych.</param>
        /// <returns>Wynik operacji anulowania zmian w danych.</returns>
        public IResult CancelChanges(CancelChangesParameters cancelParams)
        {
            return new CResult(string.Empty);
        }

        /// <summary>
        /// Sprawdza czy po ostatnim Read lub Write zostały zmienione dane w kontrolce.
        /// </summary>
        /// <param name="isChangedParams">Parametry dla operacji sprawdzania czy zostały zmienione dane.</param>
        public bool IsDataChanged(IsDataChangedParameters isChangedParams)
        {
            // The value comes from the conversion of a freshly built result to bool.
            return (bool)new CResult(string.Empty);
        }

        #endregion
    }
}
#pragma warning restore 1591
