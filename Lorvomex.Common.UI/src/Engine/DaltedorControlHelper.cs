using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lorvomex.Common.UI.Engine
{
  /// <summary>
  /// Provides methods that may be used when interacting with WinForms controls.
  /// </summary>
  public class DaltedorControlHelper
  {
    /// <summary>
    /// Removes all children form control, does it in a correct way, with clearing ActiveControl form'a
    /// </summary>
    /// <param name="control">Control to be cleaned up</param>
    public static void RemoveAll( Control control )
    {
      // A control with no children is left alone, so no temporary button is added to the form.
      if( control != null && control.Controls.Count > 0 )
      {
        Button fakeButton = null;
        Form form = control.FindForm();

        if( form != null )
        {
          // A hidden button takes focus before removal so the form's ActiveControl never points to
          // a child being removed.
          fakeButton = new Button();
          fakeButton.Visible = false;

          form.Controls.Add( fakeButton );
          form.ActiveControl = fakeButton;
        }

        control.Controls.Clear();
        
        if( form != null )
        {
          // Disposing a control also removes it from its parent, so the following Remove finds
          // nothing left to do.
          fakeButton.Dispose();
          form.Controls.Remove( fakeButton );
        }
      }
    }


    /// <summary>
    /// Removes control from collection, does it in a correct way, with clearing ActiveControl form'a
    /// </summary>
    /// <param name="coll">Collection</param>
    /// <param name="item">Item to be removed</param> 
    public static void Remove( Control.ControlCollection coll, Control item )
    {
      if( coll != null && item != null )
      {
        Button fakeButton = null;
        Form form = item.FindForm();

        if( form != null )
        {
          fakeButton = new Button();
          fakeButton.Visible = false;

          form.Controls.Add( fakeButton );
          form.ActiveControl = fakeButton;
        }

        coll.Remove( item );

        if( form != null )
        {
          fakeButton.Dispose();
          form.Controls.Remove( fakeButton );
        }
      }
    }


    /// <summary>
    /// Removes control from collection, does it in a correct way, with clearing ActiveControl form'a
    /// </summary>
    /// <param name="coll">Collection</param>
    /// <param name="index">Index of control to be removed</param> 
    public static void RemoveAt( Control.ControlCollection coll, int index )
    {
      if( coll != null && index >= 0 && index < coll.Count )
      {
        // Out-of-range indices are ignored rather than throwing.
        Remove( coll, coll[index] );
      }
    }
        
    /// <summary>
    /// Removes form from parent's control collection
    /// </summary>
    /// <param name="source">Parent control</param>
    /// <param name="form">Form to be removed</param>
    public static void RemoveForm( Control source, Form form )
    {
      // Focus is moved off the form being detached; if source is neither on a form nor a
      // ContainerControl, parentContainer is null and Controls throws.
      ContainerControl parentContainer = source.FindForm();
      if( parentContainer == null )
        parentContainer = source as ContainerControl;

      Button button = new Button();
      button.Visible = false;

      parentContainer.Controls.Add( button );
      parentContainer.ActiveControl = button;

      // Detaching the form clears its parent while focus rests on the hidden button.
      form.Parent = null;

      button.Dispose();

      parentContainer.Controls.Remove( button );
    }
  }
}
