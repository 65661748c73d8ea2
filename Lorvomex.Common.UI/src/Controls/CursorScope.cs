/*
 * Sets a control's cursor for the life of a scope meant for a using block, and puts a cursor back
 * on Dispose. A static counter per control, keyed by the control's hash code, tracks nested
 * scopes. The first scope on a control restores Cursors.Default, while an inner scope restores
 * whatever cursor the control showed when it began. Changes go through Invoke when called off the
 * control's thread, and they are skipped when the control is disposed or has no handle yet.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.OGS;

namespace Lorvomex.Common.UI.Controls
{
  public class CursorScope : IDisposable
  {
    private delegate void ChangeCursorDelegate(Cursor cursor);
    private Control m_Control;
    private Cursor m_Cursor;

    /// <summary>
    /// Maps a control's hash code to the number of scopes open on it; Dispose removes the entry
    /// when the count drops to zero.
    /// </summary>
    private readonly static Dictionary<Int32, Int32> m_Levels = new Dictionary<int, int>();

    /// <summary>
    /// Konstruktor kontrolujący zmianę kursora dla aktywnego formularza.
    /// </summary>
    /// <param name="cursor">Zmieniany kursor</param>
    public CursorScope(Cursor cursor) : this(Form.ActiveForm ?? FOGS.MainForm, cursor) { }

    /// <summary>
    /// Konstruktor kontrolujący zmianę kursora dla podanej kontrolki.
    /// </summary>
    /// <param name="control">Kontrolka, dla której następuje zmiana kursora</param>
    /// <param name="cursor">Kursor</param>
    public CursorScope(Control control, Cursor cursor)
    {
      this.m_Control = control;
      if (this.m_Control != null)
      {
        if (!m_Levels.ContainsKey(this.m_Control.GetHashCode()))
        {
          m_Levels.Add(this.m_Control.GetHashCode(), 1);
          // Example: an outer Wait scope records Default and an inner scope records Wait.
          // Disposing the inner scope brings back Wait, and disposing the outer one brings back
          // Default.
          this.m_Cursor = Cursors.Default;
        }
        else
        {
          m_Levels[this.m_Control.GetHashCode()]++;
          this.m_Cursor = this.m_Control.Cursor;
        }
        if (this.m_Control != null && !this.m_Control.IsDisposed)
          if (this.m_Control.IsHandleCreated)
            if (this.m_Control.InvokeRequired)
              this.m_Control.Invoke(new ChangeCursorDelegate(ChangeCursor), new Object[] { cursor });
            else
              this.ChangeCursor(cursor);
      }
    }

    public void Dispose()
    {
      if (this.m_Control != null)
      {
        m_Levels[m_Control.GetHashCode()]--;
        if (m_Levels[this.m_Control.GetHashCode()] <= 0)
          m_Levels.Remove(this.m_Control.GetHashCode());
        if (this.m_Control != null && !this.m_Control.IsDisposed)
          if (this.m_Control.IsHandleCreated)
            if (this.m_Control.InvokeRequired)
              this.m_Control.Invoke(new ChangeCursorDelegate(ChangeCursor), new Object[] { this.m_Cursor });
            else
              this.ChangeCursor(this.m_Cursor);
      }
    }

    /// <summary>
    /// Zmiana kursora
    /// </summary>
    /// <param name="cursor">Nowy kursor</param>
    private void ChangeCursor(Cursor cursor)
    {
      if (this.m_Control != null && !this.m_Control.IsDisposed)
        this.m_Control.Cursor = cursor;
    }
  }
}
