/*
 * PictureEdit set up as a plain image display: read-only, with no context menu and no border, a
 * transparent background, and the image stretched to fill the control. ISupportInitialize lets
 * designer code bracket its property settings between BeginInit and EndInit, and here that only
 * suspends and resumes layout. The four public colour and flag fields are marked obsolete.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;
using BorderStyles = DevExpress.XtraEditors.Controls.BorderStyles;

namespace Lorvomex.Common.UI.Controls;

[Browsable(true)]
[ToolboxItem(true)]
[ToolboxBitmap(typeof(PictureEdit))]
[DesignTimeVisible(true)]
public class DaltedorPictureBox : PictureEdit, ISupportInitialize
{
    #region Zmienne wewnetrzne

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
    [ObsoleteFrom("15.0.990.0")]
    public Color ForeColorHighlight;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
    [ObsoleteFrom("15.0.990.0")]
    public Color BackColorHighlight;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
    [ObsoleteFrom("15.0.990.0")]
    public Color FrameColor;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
    [ObsoleteFrom("15.0.990.0")]
    public bool InformAboutColorSchemeChange;

    #endregion

    #region Metody fabryki konstrukcji

    /// <summary>
    /// ReadOnly and ShowMenu set to false keep the user from loading, pasting or clearing the image
    /// through the editor. Stretch scales the image to the control's size without keeping its
    /// aspect ratio.
    /// </summary>
    private void InternalConstruct()
    {
        Properties.ReadOnly = true;
        Properties.ShowMenu = false;
        Properties.SizeMode = PictureSizeMode.Stretch;
        BorderStyle = BorderStyles.NoBorder;
        BackColor = Color.Transparent;
        // UseBackColor must be true for the appearance to apply the Transparent back colour rather
        // than the skin's own.
        Properties.Appearance.Options.UseBackColor = true;
    }

    #endregion

    #region Methods(ISupportInitialize)

    public DaltedorPictureBox()
    {
        InternalConstruct();
    }

    /// <summary>
    /// Calls must come in pairs: BeginInit suspends layout until the matching EndInit, so an
    /// unmatched call leaves layout suspended.
    /// </summary>
    public void BeginInit()
    {
        SuspendLayout();
    }

    public void EndInit()
    {
        ResumeLayout();
    }

    #endregion
}
