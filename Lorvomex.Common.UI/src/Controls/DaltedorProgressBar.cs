/*
 * Panel hosting two docked DevExpress bars, a standard ProgressBarControl and a
 * MarqueeProgressBarControl, and showing one of them at a time according to Style. Maximum,
 * Minimum, Value and Step pass straight through to the standard bar, so they have no visible
 * effect while the marquee bar is shown. FrameColor is set from the skin's control colour at
 * construction and again on each look-and-feel change.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorvomex.Common.UI.Engine;

namespace Lorvomex.Common.UI.Controls;

[Browsable(true)]
[ToolboxItem(true)]
[ToolboxBitmap(typeof(ProgressBarControl))]
[DesignTimeVisible(true)]
public class DaltedorProgressBar : DaltedorPanel
{
    #region

    // ReSharper disable once InconsistentNaming
    private ProgressBarControl progressBarControl;
    /// <summary>
    /// Only one of the two bars is visible at a time. marqueeStyleSelected records which one,
    /// because the Style getter reads the flag rather than the controls.
    /// </summary>
    private MarqueeProgressBarControl marqueeProgressBarControl;
    private bool marqueeStyleSelected;

    #endregion

    #region Properties

    public int Maximum
    {
        get => progressBarControl.Properties.Maximum;
        set => progressBarControl.Properties.Maximum = value;
    }

    public int Minimum
    {
        get => progressBarControl.Properties.Minimum;
        set => progressBarControl.Properties.Minimum = value;
    }

    public int Value
    {
        get => progressBarControl.Position;
        set => progressBarControl.Position = value;
    }

    public int Step
    {
        get => progressBarControl.Properties.Step;
        set => progressBarControl.Properties.Step = value;
    }

    public ProgressBarStyle Style
    {
        // Style is inferred from the last selected bar, so any non-Marquee value reads back as
        // Continuous, Blocks included.
        get => marqueeStyleSelected ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
        set
        {
            marqueeStyleSelected = value == ProgressBarStyle.Marquee;
            // Hide and Show swap the bars in place. Both stay in Controls and keep their settings,
            // so switching back to Continuous shows the earlier position again.
            if (value == ProgressBarStyle.Marquee)
            {
                progressBarControl.Hide();
                marqueeProgressBarControl.Show();
            }
            else
            {
                marqueeProgressBarControl.Hide();
                progressBarControl.Show();
            }
        }
    }

    [DefaultValue(typeof(Size), "{Width=100,Height=23}")]
    public new Size Size
    {
        get => base.Size;
        set => base.Size = value;
    }

    #endregion

    #region Metody wewnętrzne

    /// <summary>
    /// Both bars fill the panel, and the marquee bar starts hidden. A new control therefore shows
    /// the standard bar, which matches the initial Continuous value of Style.
    /// </summary>
    private void InternalConstruct()
    {
        FrameColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();

        progressBarControl = new ProgressBarControl
        {
            Dock = DockStyle.Fill,
            Visible = true
        };

        marqueeProgressBarControl = new MarqueeProgressBarControl
        {
            Dock = DockStyle.Fill,
            Visible = false
        };

        Controls.Add(marqueeProgressBarControl);
        Controls.Add(progressBarControl);
    }

    #endregion

    #region Methods

    public DaltedorProgressBar()
    {
        InternalConstruct();
    }

    /// <summary>
    /// The base handler runs first; the frame colour is then re-read so it follows the new skin.
    /// </summary>
    protected override void OnLookAndFeelStyleChangedCore(object? sender)
    {
        base.OnLookAndFeelStyleChangedCore(sender);
        FrameColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
    }

    #endregion

    #region Properties Bindable

    [DefaultValue(typeof(Color), "ControlDarkDark")]
    [Description("Kolor ramki")]
    [Category("Appearance")]
    [Browsable(false)]
    public Color FrameColor { get; set; }

    #endregion
}
