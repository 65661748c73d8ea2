/*
 * Groups child controls on a borderless DevExpress panel and relays form data operations to them.
 * New, read, write, validate and cancel requests each go to every direct child that implements the
 * composite data interface, and each operation gathers the children's results into one result.
 * Change checks, data-view collection and window-name change notices reach the children the same
 * way, while the window name itself is asked of the parent. A nested DaltedorPanel implements the
 * same interfaces, so these calls pass through nested panels at any depth.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;
using SysColors = System.Drawing.SystemColors;

namespace Lorvomex.Common.UI.Controls
{
  [ToolboxBitmap(typeof(System.Windows.Forms.Panel))]
  [ToolboxItem(true)]
  public class DaltedorPanel : PanelControl, IDaltedorCompositeDataControl2, IAmDataViewProvider, IDaltedorWindowName
  {
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("15.0.990.0")]
    public bool InformAboutColorSchemeChange = false;                      
    
    
    /// <summary>
    /// Constructor of control.
    /// </summary>
    public DaltedorPanel() : base()
    {
      // Replaces the PanelControl default border, so the panel draws no frame of its own.
      BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    }	// public DaltedorPanel() : base()

    /// <summary>
    /// Children are visited in the order of the Controls collection, and only direct children are
    /// asked. Deeper controls take part only when a child in between, such as another
    /// DaltedorPanel, passes the call on. If there are no data-aware children, the newly made
    /// result is returned with nothing added.
    /// </summary>
    public virtual IResult NewData(NewDataParameters newDataParams)
    {
      CResult result = CResult.New(ControlsResources.NewData);
      foreach (Control child in this.Controls)
      {
        IDaltedorCompositeDataControl2 dataChild = child as IDaltedorCompositeDataControl2;
        if(dataChild != null)
        {
          result.Check(dataChild.NewData(newDataParams));
        }	// if(dataChild != null)
      }	// foreach(Control child in this.Controls)
      return result;
    }

    public virtual IResult ReadData(ReadDataParameters readParams)
    {
      CResult result = CResult.New(ControlsResources.ReadData);
      foreach (Control child in this.Controls)
      {
        IDaltedorCompositeDataControl2 dataChild = child as IDaltedorCompositeDataControl2;
        if(dataChild != null)
        {
          result.Check(dataChild.ReadData(readParams));
        } // if(dataChild != null)
      }	// foreach(Control child in this.Controls)
      return result;
    }

    public virtual IResult WriteData(WriteDataParameters writeParams)
    {
      CResult result = CResult.New(ControlsResources.WriteData);
      foreach (Control child in this.Controls)
      {
        IDaltedorCompositeDataControl2 dataChild = child as IDaltedorCompositeDataControl2;
        if(dataChild != null)
        {
          result.Check(dataChild.WriteData(writeParams));
        } // if(dataChild != null)
      }	// foreach(Control child in this.Controls)
      return result;
    }

    public virtual IResult ValidateData(ValidateDataParameters validateParams)
    {
      CResult result = CResult.New(ControlsResources.ValidateData);
      foreach (Control child in this.Controls)
      {
        IDaltedorCompositeDataControl2 dataChild = child as IDaltedorCompositeDataControl2;
        if(dataChild != null)
        {
          result.Check(dataChild.ValidateData(validateParams));
        } // if(dataChild != null)
      }	// foreach(Control child in this.Controls)
      return result;
    }

    public virtual IResult CancelChanges(CancelChangesParameters cancelParams)
    {
      CResult result = CResult.New(ControlsResources.CancelChanges);
      foreach (Control child in this.Controls)
      {
        IDaltedorCompositeDataControl2 dataChild = child as IDaltedorCompositeDataControl2;
        if(dataChild != null)
        {
          result.Check(dataChild.CancelChanges(cancelParams));
        } // if(dataChild != null)
      }	// foreach(Control child in this.Controls)
      return result;
    }

    /// <summary>
    /// The loop stops at the first child that reports a change. With children A (unchanged), B
    /// (changed) and C, C is never asked and true is returned. Children without the data interface
    /// count as unchanged, and an empty panel gives false.
    /// </summary>
    public bool IsDataChanged(IsDataChangedParameters isChangedParams)
    {
      bool isDataChanged = false;
      if (!isDataChanged)
      {
        foreach (Control child in this.Controls)
        {
          IDaltedorCompositeDataControl2 dataChild = child as IDaltedorCompositeDataControl2;
          if (dataChild != null)
          {
            isDataChanged |= dataChild.IsDataChanged(isChangedParams);
          }
          if (isDataChanged)
          {
            break;
          }
        }	// foreach (Control child in this.Controls)
      }	// if(!isDataChanged)

      return isDataChanged;
    }

    public virtual IResult ProvidedDataViews(out IEnumerable<IAmDataView> dataViews)
    {
      // The out parameter is set to an empty array before anything else, so callers get an array
      // even after a failure or a caught exception.
      dataViews = new IAmDataView[] { };
      CResult result = EVRIVIKParamsValidator.Validate("DaltedorUIControl.ProvidedDataViews");
      try
      {
        List<IAmDataView> probe = new List<IAmDataView>();
        foreach (Control ctrl in this.Controls)
        {
          IAmDataViewProvider provider = ctrl as IAmDataViewProvider;
          if (provider != null)
          {
            IEnumerable<IAmDataView> views;
            result.Add(provider.ProvidedDataViews(out views));
            // Views are added only while the combined result still reports success. For example,
            // two providers yielding 2 and 3 views give 5 views, in child order.
            if (result.Success)
            {
              probe.AddRange(views);
            }
          }	// if(provider != null)
        }	// foreach(Control ctrl in this.Controls)
        // The collected views are handed out only if the whole walk succeeded; otherwise the
        // caller keeps the empty array.
        if (result.Success)
        {
          dataViews = probe.ToArray();
        }
      }
      catch (Exception e)
      {
        // An exception from any provider is recorded in the result instead of being rethrown.
        result.Add(e);
      }	// try ... catch(Exception e)
      return result;
    }

    /// <summary>
    /// Gets the window name.
    /// </summary>
    /// <returns></returns>
    public
    virtual string GetWindowName()
    {
      // A parent that implements the window-name interface answers, and a parent DaltedorPanel
      // asks its own parent in turn. With no such parent, the NotSet resource text is returned.
      IDaltedorWindowName parentWindow = Parent as IDaltedorWindowName;
      if (parentWindow == null)
      {
        return ControlsResources.NotSet;
      }
      else
      {
        return parentWindow.GetWindowName();
      }	// if(parentWindow == null) ... else
    }	// public virtual string GetWindowName()

    /// <summary>
    /// Called when the window name has changed.
    /// </summary>
    /// <param name="oldWindowName">Name of the old window.</param>
    /// <param name="newWindowName">Name of the new window.</param>
    public
    virtual void OnWindowNameChanged(string oldWindowName, string newWindowName)
    {
      // Only direct children are told; nested panels pass the notice further down in the same way.
      foreach (Control ctrl in this.Controls)
      {
        IDaltedorWindowName nameProvider = ctrl as IDaltedorWindowName;
        if (nameProvider != null)
        {
          nameProvider.OnWindowNameChanged(oldWindowName, newWindowName);
        }	// if(nameProvider != null)
      }	// foreach(Control ctrl in this.Controls)
    }	// public virtual void OnWindowNameChanged(string oldWindowName, string newWindowName)
  }	// public class DaltedorPanel : DevExpress.XtraEditors.PanelControl
}	// namespace Lorvomex.Common.UI.Controls
