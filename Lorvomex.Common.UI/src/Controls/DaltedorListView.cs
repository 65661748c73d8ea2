/*
 * Owner-drawn list view that paints its items, sub-items and single-line border in colours taken
 * from the active DevExpress skin. InternalConstruct seeds the five colours, and
 * OnLookAndFeelChanged re-reads them whenever the default look and feel changes. The highlight and
 * frame setters invalidate the control, so new colours show at once. OnDrawItem paints row
 * backgrounds, List-view text and focus rectangles, and OnDrawSubItem paints each Details cell on
 * top of that background. WndProc lets the base class handle every message first, and
 * OnNonClientAreaPaint, the INCPaint member, draws the frame.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.LookAndFeel;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;
using Lorvomex.Common.UI.Platform;

namespace Lorvomex.Common.UI.Controls;

[Browsable(true)]
[ToolboxItem(true)]
[ToolboxBitmap(typeof(ListView))]
[DesignTimeVisible(true)]
public class DaltedorListView : ListView, INCPaint
{
    #region Zmienne wewnetrzne

    protected Color m_ForeColorHighlight;
    protected Color m_BackColorHighlight;
    protected Color m_FrameColor;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
    [ObsoleteFrom("15.0.990.0")]
    public bool InformAboutColorSchemeChange;

    private IContainer components;

    #endregion

    #region Metody fabryki konstrukcji

    /// <summary>
    /// Sets the FixedSingle border that OnNonClientAreaPaint checks for. It also maps each system
    /// colour through GetDevExpressSkinColorBySystemColor, so the control starts with the current
    /// skin's colours.
    /// </summary>
    private void InternalConstruct()
    {
        BorderStyle = BorderStyle.FixedSingle;
        ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
        BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
        ForeColorHighlight = SystemColors.HighlightText.GetDevExpressSkinColorBySystemColor();
        BackColorHighlight = SystemColors.Highlight.GetDevExpressSkinColorBySystemColor();
        FrameColor = SystemColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
    }

    public DaltedorListView()
    {
        InternalConstruct();
        // Subscribes to the global style change so colours follow a skin switch at run time; the
        // handler is removed in Dispose, so the static event does not keep a reference to this
        // control.
        UserLookAndFeel.Default.StyleChanged += OnLookAndFeelChanged;
    }

    /// <summary>
    /// Repeats the colour mapping of InternalConstruct for the newly active skin, so a colour added
    /// in one place must also be added here. BorderStyle is left as it is.
    /// </summary>
    private void OnLookAndFeelChanged(object? sender, EventArgs e)
    {
        ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
        BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
        ForeColorHighlight = SystemColors.HighlightText.GetDevExpressSkinColorBySystemColor();
        BackColorHighlight = SystemColors.Highlight.GetDevExpressSkinColorBySystemColor();
        FrameColor = SystemColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Overridden only to attach designer attributes: Hidden serialization keeps the designer from
    /// writing the colour into form code, so the skin colour set in the constructor is not replaced
    /// when the form loads.
    /// </summary>
    [DefaultValue(typeof(Color), "235, 236, 239")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color BackColor
    {
        get => base.BackColor;
        set => base.BackColor = value;
    }

    [DefaultValue(typeof(Color), "32, 31, 53")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color ForeColor
    {
        get => base.ForeColor;
        set => base.ForeColor = value;
    }

    [DefaultValue(typeof(Color), "HighlightText")]
    [Description("Kolor tekstu podświetlonego")]
    [Category("Appearance")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color ForeColorHighlight
    {
        get => m_ForeColorHighlight;
        set
        {
            m_ForeColorHighlight = value;
            Invalidate();
        }
    }

    [DefaultValue(typeof(Color), "Highlight")]
    [Description("Kolor tła podświetlenia")]
    [Category("Appearance")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color BackColorHighlight
    {
        get => m_BackColorHighlight;
        set
        {
            m_BackColorHighlight = value;
            Invalidate();
        }
    }

    [DefaultValue(typeof(Color), "ControlDarkDark")]
    [Description("Kolor ramki")]
    [Category("Appearance")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color FrameColor
    {
        get => m_FrameColor;
        set
        {
            m_FrameColor = value;
            Invalidate();
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Called for each item while the list is owner-drawn, and indices outside Items are ignored.
    /// Views other than Details and List fall back to default drawing after the control's colours
    /// are copied onto the item.
    /// </summary>
    protected override void OnDrawItem(DrawListViewItemEventArgs e)
    {
        if (e.ItemIndex < 0 || e.ItemIndex >= Items.Count) return;

        if (View != View.Details && View != View.List)
        {
            e.DrawDefault = true;
            e.Item.BackColor = BackColor;
            e.Item.ForeColor = ForeColor;
        }
        else
        {
            var graphics = e.Graphics;
            var recBounds = e.Item.Bounds;
            // With grid lines in Details view, the rectangle used for text and focus loses its
            // bottom pixel row so it stays off the grid line. The background still fills the full
            // e.Bounds.
            if (GridLines && View == View.Details) --recBounds.Height;
            var isSelected = e.Item.Selected;

            // The row is filled first, in the highlight colour when selected, so text and the
            // focus rectangle are drawn over it.
            DaltedorControlRenderer.DrawBackground(graphics, e.Bounds, isSelected ? BackColorHighlight : BackColor);
            // Only List view reaches this branch. In Details view, OnDrawSubItem draws the text of
            // every column, the first included.
            if (View != View.Details)
            {
                var checkBoxState =
                    e.Item.Checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
                using (var format = new StringFormat())
                {
                    format.Alignment = StringAlignment.Near;
                    if (View == View.List)
                    {
                        format.LineAlignment = StringAlignment.Center;
                        format.FormatFlags = StringFormatFlags.NoWrap;
                    }

                    if (CheckBoxes)
                        DaltedorControlRenderer.DrawCheckBoxWithText(graphics, recBounds, checkBoxState,
                            isSelected ? ForeColorHighlight : ForeColor, e.Item.Text, e.Item.Font, format);
                    else
                        DaltedorControlRenderer.DrawText(graphics, recBounds, isSelected ? ForeColorHighlight : ForeColor,
                            e.Item.Text, e.Item.Font, format);
                }
            }

            // The focus rectangle appears only while the control itself has focus, so an unfocused
            // list shows its selection without a focus cue.
            if (Focused && e.Item.Focused)
                DaltedorControlRenderer.DrawFocusRectangle(graphics, recBounds, ForeColorHighlight, BackColorHighlight);
        }
    }

    protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
    {
        if (e.ItemIndex < 0 || e.ItemIndex >= Items.Count) return;

        var graphics = e.Graphics;
        var recBounds = e.SubItem.Bounds;
        // Grid lines shorten the cell in any view, and the cell moves one pixel right. Example: a
        // cell at X=0 with height 17 becomes X=1 with height 16.
        if (GridLines) --recBounds.Height;
        ++recBounds.X;
        // The first sub-item's Bounds can cover the whole row. Its width is therefore cut to the
        // first header's width, and drawing is clipped to it so the text stays out of the other
        // columns.
        if (e.ColumnIndex == 0)
        {
            recBounds.Width = e.Header.Width;
            graphics.SetClip(recBounds);
        }

        using (var format = new StringFormat())
        {
            switch (e.Header.TextAlign)
            {
                case HorizontalAlignment.Right:
                    format.Alignment = StringAlignment.Far;
                    break;
                case HorizontalAlignment.Center:
                    format.Alignment = StringAlignment.Center;
                    break;
            }

            if (View == View.Details || View == View.List)
            {
                format.LineAlignment = StringAlignment.Center;
                format.FormatFlags = StringFormatFlags.NoWrap;
            }

            var isSelected = e.Item.Selected;
            var checkBoxState = e.Item.Checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
            // Only the first column carries the check box; the other cells draw plain text in the
            // same selected or normal colour.
            if (e.ColumnIndex == 0 && CheckBoxes)
                DaltedorControlRenderer.DrawCheckBoxWithText(graphics, recBounds, checkBoxState,
                    isSelected ? ForeColorHighlight : ForeColor, e.SubItem.Text, e.SubItem.Font, format);
            else
                DaltedorControlRenderer.DrawText(graphics, recBounds, isSelected ? ForeColorHighlight : ForeColor,
                    e.SubItem.Text, e.SubItem.Font, format);
        }
    }

    /// <summary>
    /// Draws a one-pixel solid frame in FrameColor around e.Bounds, only when BorderStyle is
    /// FixedSingle.
    /// </summary>
    public void OnNonClientAreaPaint(NonClientPaintEventArgs e)
    {
        if (BorderStyle == BorderStyle.FixedSingle)
            ControlPaint.DrawBorder(e.Graphics, e.Bounds, FrameColor, ButtonBorderStyle.Solid);
    }


    /// <summary>
    /// The base class handles the message first. Only a message equal to Wm.NCPAINT is then passed,
    /// together with this control, to NcPaint.WmNCPaint.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        base.WndProc(ref m);
        if (m.Msg == Wm.NCPAINT) NcPaint.WmNCPaint(this, ref m);
    }

    /// <summary>
    /// Removes the StyleChanged handler, then releases components if InitializeComponent created
    /// them, and finally disposes the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing) UserLookAndFeel.Default.StyleChanged -= OnLookAndFeelChanged;
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
    }

    #endregion
}
