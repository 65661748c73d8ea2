/*
 * Radio behaviour rests on two handlers. EditValueChanging refuses to clear a checked button
 * unless internalAction is set, and CheckedChanged clears every other checked DaltedorRadioButton
 * in the same Parent. internalAction is true only while InternalUncheck runs, and that is how a
 * sibling gets past the refusal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls;

/// <summary>
/// Radio button built on DaltedorCheckBox; checking it unchecks other DaltedorRadioButtons that share its
/// Parent, so each container acts as one group.
/// </summary>
[Browsable(true)]
[DesignTimeVisible(true)]
[ToolboxBitmap(typeof(RadioButton))]
public class DaltedorRadioButton : DaltedorCheckBox
{
    #region Zmienne wewnętrzne

    private bool internalAction;

    #endregion

    #region Metody fabryki konstrukcji

    public DaltedorRadioButton()
    {
        Properties.CheckStyle = CheckStyles.Radio16x16;
        CheckedChanged += DaltedorRadioButton_CheckedChanged;
        EditValueChanging += DaltedorRadioButton_EditValueChanging;
    }

    #endregion

    #region Eventy

    private void DaltedorRadioButton_EditValueChanging(object? sender, ChangingEventArgs e)
    {
        // A change away from checked is cancelled unless it comes from InternalUncheck, so
        // clicking a checked button leaves it checked.
        if (!internalAction && Checked)
            e.Cancel = true;
    }

    private void DaltedorRadioButton_CheckedChanged(object? sender, EventArgs e)
    {
        UnCheckOtherDaltedorRadioButtons();
    }

    #endregion Eventy

    #region Metody wewnętrzne

    private void InternalUncheck()
    {
        try
        {
            internalAction = true;
            Checked = false;
        }
        finally
        {
            // Resetting the flag in finally keeps it from staying true if the change throws, so
            // later attempts to uncheck are still refused.
            internalAction = false;
        }
    }

    private void UnCheckOtherDaltedorRadioButtons()
    {
        try
        {
            // Acts only when this button has just become checked and has a parent. An unchecked
            // sibling raises its own CheckedChanged, which does nothing because that sibling is no
            // longer checked. Exceptions are swallowed.
            if (Checked && Parent != null)
                foreach (Control? item in Parent.Controls)
                    if (item is DaltedorRadioButton && item != this && (item as DaltedorRadioButton)!.Checked)
                        (item as DaltedorRadioButton)!.InternalUncheck();
        }
        catch
        {
            // ignored
        }
    }

    #endregion
}
