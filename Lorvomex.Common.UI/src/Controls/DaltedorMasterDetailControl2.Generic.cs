/*
 * Three event-argument types carry an optional context object and DataSupplierParameters for
 * action notifications. Each constructor assigns through the Context and Params setters, so the
 * copying rules in those setters also apply to constructor arguments. CancelActionEventArgs adds
 * the Cancel flag inherited from CancelEventArgs, and AcceptActionEventArgs adds a DialogResult
 * Status. The classes share no state.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using PrilaDex.Common.Styles.Generic;

using Lorvomex.Common.UI.Platform;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
  /// <summary>
  /// Carries a context and supplier parameters for an action notification.
  /// </summary>
  public class NotifyActionEventArgs : EventArgs
  {
    /// <summary>
    /// Holds a clone or the caller's reference, depending on the Context setter; null until a
    /// context is assigned.
    /// </summary>
    private object context;
    private DataSupplierParameters supplierParams;

    /// <summary>
    /// Leaves both Context and Params null.
    /// </summary>
    public NotifyActionEventArgs()
      : base()
    {
    }

    public NotifyActionEventArgs(object x)
      : base()
    {
      // Assigning through the property instead of the field makes a cloneable argument get cloned
      // here too.
      this.Context = x;
    }

    public NotifyActionEventArgs(object x, DataSupplierParameters y)
      : base()
    {
      this.Context = x;
      // A null y leaves Params null; otherwise a new DataSupplierParameters is built from y.
      this.Params = y;
    }

    public object Context
    {
      get
      {
        return context;
      }
      set
      {
        if (value != null)
        {
          // Cloneable values are stored as a clone so that later changes by the caller do not
          // affect the event; other values are stored by reference.
          if (value is ICloneable)
          {
            context = (value as ICloneable).Clone();
          }
          else
          {
            context = value;
          }
        }
        else
        {
          context = null;
        }
      }
    }

    public DataSupplierParameters Params
    {
      get
      {
        return supplierParams;
      }
      set
      {
        if (value != null)
        {
          // The parameters are copied through the DataSupplierParameters constructor rather than
          // kept as the caller's object.
          supplierParams = new DataSupplierParameters(value);
        }
        else
        {
          supplierParams = null;
        }
      }
    }

  }

  /// <summary>
  /// A cancelable form of NotifyActionEventArgs; it starts as not cancelled.
  /// </summary>
  public class CancelActionEventArgs : System.ComponentModel.CancelEventArgs
  {
    private object context;
    private DataSupplierParameters supplierParams;

    /// <summary>
    /// Passing false makes Cancel start unset; a handler sets Cancel to true to ask for the action
    /// to be stopped.
    /// </summary>
    public CancelActionEventArgs()
      : base(false)
    {
    }

    public CancelActionEventArgs(object x)
      : base(false)
    {
      // The Context setter applies the same clone-or-reference rule as in NotifyActionEventArgs.
      this.Context = x;
    }

    public CancelActionEventArgs(object x, DataSupplierParameters y)
      : base(false)
    {
      this.Context = x;
      this.Params = y;
    }

    public object Context
    {
      get
      {
        return context;
      }
      set
      {
        if (value != null)
        {
          // For example, an int[] is ICloneable, so the stored context is a new array, and later
          // writes to the caller's array do not show here. Array.Clone is shallow, so objects
          // inside the array are still shared.
          if (value is ICloneable)
          {
            context = (value as ICloneable).Clone();
          }
          else
          {
            context = value;
          }
        }
        else
        {
          context = null;
        }
      }
    }

    public DataSupplierParameters Params
    {
      get
      {
        return supplierParams;
      }
      set
      {
        if (value != null)
        {
          // The event keeps its own DataSupplierParameters instance, not the object the caller
          // passed.
          supplierParams = new DataSupplierParameters(value);
        }
        else
        {
          supplierParams = null;
        }
      }
    }
  }

  /// <summary>
  /// Carries the result of an accept action, which is OK unless a handler changes Status.
  /// </summary>
  public class AcceptActionEventArgs : EventArgs
  {
    private object context;
    private DataSupplierParameters supplierParams;
    /// <summary>
    /// Defaults to OK, so a handler that never touches Status reports OK.
    /// </summary>
    private DialogResult status = DialogResult.OK;

    public AcceptActionEventArgs()
      : base()
    {

    }

    public AcceptActionEventArgs(object x)
      : base()
    {
      this.Context = x;
    }

    public AcceptActionEventArgs(object x, DataSupplierParameters y)
      : base()
    {
      this.Context = x;
      this.Params = y;
    }

    public DialogResult Status
    {
      get
      {
        return status;
      }
      set
      {
        // The setter accepts any DialogResult value without checks, DialogResult.None included.
        status = value;
      }
    }

    public object Context
    {
      get
      {
        return context;
      }
      set
      {
        if (value != null)
        {
          if (value is ICloneable)
          {
            context = (value as ICloneable).Clone();
          }
          else
          {
            context = value;
          }
        }
        else
        {
          context = null;
        }
      }
    }

    public DataSupplierParameters Params
    {
      get
      {
        return supplierParams;
      }
      set
      {
        if (value != null)
        {
          // Same copy-on-set rule as the other two event classes; assigning null clears Params.
          supplierParams = new DataSupplierParameters(value);
        }
        else
        {
          supplierParams = null;
        }
      }
    }
  }

}
