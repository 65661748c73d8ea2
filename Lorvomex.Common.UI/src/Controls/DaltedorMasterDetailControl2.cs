using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Platform;

namespace Lorvomex.Common.UI.Controls
{
  /// <summary>
  /// Summary description for DaltedorMasterDetail.
  /// </summary>	
  public class DaltedorMasterDetailControl2 : DaltedorTabAndDockControl, IMasterDetailControl, IDisposable
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// List of the master controls.
    /// </summary>
    private List<DaltedorUIControl> m_MasterControls = new List<DaltedorUIControl>();
    /// <summary>
    /// List of the detail controls.
    /// </summary>
    private List<DaltedorUIControl> m_DetailControls = new List<DaltedorUIControl>();

    /// <summary>
    /// The layout style.
    /// </summary>
    private MasterDetailLayout m_MasterDetailLayout;

    /// <summary>
    /// Flag to indicate whether we're preparing the size of the controls or not.
    /// </summary>
    private bool m_bPreparingSize;

    /// <summary>
    /// Auto generated window name, the first time <see cref="GetWindowName"/> is called.
    /// </summary>
    protected string m_AutoWindowName;

    /// <summary>
    /// Guards RemoveAllDataTargets and AddAllDataTargets against re-entry, so a nested call made
    /// while targets are changing returns without doing anything.
    /// </summary>
    private Defs.BoolLock changingDataTargets = new Defs.BoolLock(false);

    /// <summary>
    /// True after RemoveAllDataTargets has detached the targets and false again after
    /// AddAllDataTargets has reattached them, so repeated calls of either one do nothing.
    /// </summary>
    private bool removedDataTargets = false;

    /// <summary>
    /// Constructor.
    /// </summary>
    public DaltedorMasterDetailControl2()
    {
      InitializeComponent();

      if (null == m_AutoWindowName)
      {
        // InitializeComponent runs first and sets AutoScroll, which calls PrepareSize; with no
        // controls added yet, PrepareSize returns without resizing.
        m_AutoWindowName = GenerateWindowName(this);
      }
    }
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="layout">Initial layout</param>
    public DaltedorMasterDetailControl2(MasterDetailLayout layout)
      : this()
    {
      m_MasterDetailLayout = layout;
    }


    #region Cleanup

    /// <summary>
    /// Hides the inherited Dispose so that the master control chosen for selection gets focus
    /// before disposal; Dispose(bool) below still releases the added controls.
    /// </summary>
    public void Dispose()
    {
      // Select the master control before finishing.
      if ((null != MasterControlForSelection) && (MasterControlForSelection.CanSelect))
        MasterControlForSelection.Select();

      // Now finish
      base.Dispose();
    }

    #endregion Cleanup

    #region Dynamic Help Implementation

    /// <summary>
    /// Collects the help settings of masters first, then details, then this control's own, and
    /// returns one array in that order.
    /// </summary>
    public override DaltedorHelpSettingsAttribute[] DynamicHelpSettings
    {
      get
      {
        List<DaltedorHelpSettingsAttribute> allChildSettings = new List<DaltedorHelpSettingsAttribute>();
        allChildSettings.AddRange(_GetDynamicHelpSettings(m_MasterControls));
        allChildSettings.AddRange(_GetDynamicHelpSettings(m_DetailControls));
        allChildSettings.AddRange(base.DynamicHelpSettings);
        return allChildSettings.ToArray();
      }
    }

    /// <summary>
    /// Objects that do not implement IDynamicHelpProvider are skipped, so an empty or mixed list
    /// gives an empty or partial result rather than failing.
    /// </summary>
    private IEnumerable<DaltedorHelpSettingsAttribute> _GetDynamicHelpSettings(IEnumerable objects)
    {
      List<DaltedorHelpSettingsAttribute> childSettings = new List<DaltedorHelpSettingsAttribute>();
      foreach (object o in objects)
      {
        IDynamicHelpProvider dynamicHelpProvider = o as IDynamicHelpProvider;
        if (dynamicHelpProvider != null)
        {
          childSettings.AddRange(dynamicHelpProvider.DynamicHelpSettings);
        }
      }
      return childSettings;
    }

    #endregion Dynamic Help Implementation

    #region PrepareSize

    /// <summary>
    /// Extend the size if necessary to fit the <paramref name="sizeToCheck"/>.
    /// </summary>
    /// <param name="sizeToExtend">Size to increase.</param>
    /// <param name="sizeToCheck">Size to check and possibly fit.</param>
    /// <returns></returns>
    private static Size ExtendSize(Size sizeToExtend, Size sizeToCheck)
    {
      // Each dimension is widened on its own, so the result is the per-axis maximum; for example,
      // 200x50 checked against 150x80 gives 200x80.
      if (sizeToExtend.Width < sizeToCheck.Width)
        sizeToExtend.Width = sizeToCheck.Width;
      if (sizeToExtend.Height < sizeToCheck.Height)
        sizeToExtend.Height = sizeToCheck.Height;

      return sizeToExtend;
    }

    /// <summary>
    /// Optimize the size of this control and all it's children based on the <see cref="MasterDetailLayout"/>.
    /// </summary>
    private void PrepareSize()
    {
      // PrepareSize sets sizes, and setting them can lead back here, so a call made during sizing
      // returns at once.
      if (m_bPreparingSize)
        return;
      try
      {
        // With no controls there is nothing to fit, and the finally block still resumes layout and
        // clears the flag.
        if ((0 == m_MasterControls.Count) && (0 == m_DetailControls.Count))
          return;

        m_bPreparingSize = true;
        this.SuspendLayout();

        Size masterSize = new Size();
        Size detailSize = new Size();
        Size masterMinSize = new Size();
        Size detailMinSize = new Size();

        #region Prepare master
        foreach (DaltedorUIControl c in m_MasterControls)
        {
          masterSize = ExtendSize(masterSize, c.Size);
          masterMinSize = ExtendSize(masterMinSize, c.MinimumSize);
        }
        #endregion Prepare master

        #region Prepare detail
        foreach (DaltedorUIControl c in m_DetailControls)
        {
          detailSize = ExtendSize(detailSize, c.Size);
          detailMinSize = ExtendSize(detailMinSize, c.MinimumSize);
        }
        // leave room for the tabs
        if (1 < m_DetailControls.Count)
        {
          // Several details are shown as tabs, so they get a tab strip allowance of 30; a single
          // detail gets 20.
          detailSize.Height += 30;
          detailMinSize.Height += 30;
        }
        else
        {
          detailSize.Height += 20;
          detailMinSize.Height += 20;
        }
        // Only the minimum detail width gets this margin, matching the 10 taken off when a default
        // MinimumSize is derived on add.
        detailMinSize.Width += 10;
        #endregion Prepare detail

        #region Prepare master width
        // leave room for the tabs
        masterSize.Height += 30;
        // The master height always gets the 30 tab allowance, whichever layout is active.
        masterMinSize.Height += 30;
        // leave room for the splitter.
        int splitterWidth = ((0 == m_MasterControls.Count) ? 0 : 27);
        #endregion Prepare master width

        // Check the size.
        Size = ExtendSize(Size, new Size(masterSize.Width + detailSize.Width + splitterWidth, (masterSize.Height > detailSize.Height ? masterSize.Height : detailSize.Height)));

        // The width is master plus detail plus splitter, and the height is the taller of the two;
        // for example, masters 300x200 and details 400x250 with a splitter of 27 give 727x250.
        Size minSize = new Size(masterMinSize.Width + detailMinSize.Width + splitterWidth, (masterMinSize.Height > detailMinSize.Height ? masterMinSize.Height : detailMinSize.Height));

        Size = ExtendSize(Size, minSize);
        if (AutoScroll)
        {
          // In scroll mode the control's own minimum moves into the scroll area and is replaced by
          // a small 100x100 minimum, so the control can shrink and scroll instead of being
          // clipped.
          AutoScrollMinSize = ExtendSize(AutoScrollMinSize, MinimumSize);
          MinimumSize = new Size(100, 100);
          AutoScrollMinSize = ExtendSize(AutoScrollMinSize, minSize);
        }
        else
        {
          // Without scrolling, the required size is put into MinimumSize, together with any
          // earlier scroll minimum.
          MinimumSize = ExtendSize(AutoScrollMinSize, MinimumSize);
          MinimumSize = ExtendSize(MinimumSize, minSize);
        }
      }
      finally
      {
        this.ResumeLayout();
        m_bPreparingSize = false;
      }
    }
    /// <summary>
    /// Overriden. Turns autoscroll on or off. (Creates Form of custom size)
    /// </summary>
    public override bool AutoScroll
    {
      get
      {
        return base.AutoScroll;
      }
      set
      {
        base.AutoScroll = value;
        
        // Scroll mode changes which of MinimumSize and AutoScrollMinSize holds the fitted size, so
        // sizing is redone.
        PrepareSize();
      }
    }

    #endregion PrepareSize
    
    /// <summary>
    /// Switch from master control maximize to details maximize.
    /// </summary>
    public void ChangeMasterDetailLayout(object sender, EventArgs e)
    {
      // A placeholder stands in when the sender is not a toolbar button, so the Checked updates
      // below never work on null.
      DaltedorToolStripButton button = new DaltedorToolStripButton();

      if (sender is DaltedorToolStripButton)
      {
        button = (DaltedorToolStripButton)(sender);
      }

      if (MasterDetailLayout == MasterDetailLayout.MastersDockedDetailsTabbed)
      {
        MasterDetailLayout = MasterDetailLayout.MastersTabbed;
        // The button stays checked while details are docked and is cleared when masters are
        // tabbed.
        button.Checked = false;
      }
      else
      {
        MasterDetailLayout = MasterDetailLayout.MastersDockedDetailsTabbed;
        button.Checked = true;
      }
    }


    private DaltedorUIControl masterControlForSelection;
    /// <summary>
    /// The master control that should be selected when this control has to cancel.
    /// </summary>
    /// <value>The <see cref="DaltedorUIControl"/> that should be selected after cancel.</value>
    public DaltedorUIControl MasterControlForSelection
    {
      get
      {
        // When nothing is set explicitly, this falls back to the first master, or to null if no
        // master has been added.
        return null == masterControlForSelection ? (0 < m_MasterControls.Count ? m_MasterControls[0] : null) : masterControlForSelection;
      }
      set
      {
        masterControlForSelection = value;
      }
    }

    #region public List<DaltedorUIControl> DetailControls
    /// <summary>
    /// Read only items of controls.
    /// </summary>
    /// <seealso cref="AddMasterControl"/>
    /// <seealso cref="AddDetailControl"/>
    public List<DaltedorUIControl> DetailControls
    {
      // The live list is returned, so callers that change it bypass AddDetailControl and its
      // sizing and registration.
      get { return m_DetailControls; }
    }
    #endregion	

    /// <summary>
    /// Gets or sets the layout style for this user control.
    /// </summary>
    /// <value>The <see cref="MasterDetailLayout"/></value>
    public MasterDetailLayout MasterDetailLayout
    {
      get
      {
        return m_MasterDetailLayout;
      }
      set
      {
        if (m_MasterDetailLayout != value)
        {
          m_MasterDetailLayout = value;
          // The controls are rebuilt only on an actual change, since setting the same value again
          // would redo the layout.
          RepositionControls();
        }
      }
    }
    /// <summary>
    /// Reposition the master and detail controls based on the current <see cref="MasterDetailLayout"/>.
    /// </summary>
    private void RepositionControls()
    {
      try
      {
        this.SuspendLayout();

        // All tabs are cleared before the controls are re-added for the new layout. Docked masters
        // are cleared only when switching to tabbed.
        RemoveAllTabbedControls();

        if (MasterDetailLayout == MasterDetailLayout.MastersDockedDetailsTabbed)
        {
          foreach (DaltedorUIControl c in m_DetailControls)
          {
            // Each control is restored to its recorded preferred size before being placed again,
            // so earlier layouts do not carry over.
            c.Size = c.PreferredSize;
            AddTabControl(c);
          }
          foreach (DaltedorUIControl c in m_MasterControls)
          {
            c.Size = c.PreferredSize;
            AddDockControl(c);
          }

        }
        else if (MasterDetailLayout == MasterDetailLayout.MastersTabbed)
        {
          RemoveAllDockedControls();
          // In tabbed mode only the masters are shown; details are left out until the docked
          // layout is restored.
          foreach (DaltedorUIControl c in m_MasterControls)
          {
            AddTabControl(c);
          }
        }
        PrepareSize();
      }
      finally
      {
        this.ResumeLayout();
      }
    }
    /// <summary>
    /// Add a control to the master-detail layout.
    /// </summary>
    /// <param name="control">Control to add.</param>
    public void AddControl(DaltedorUIControl control)
    {
      // A master brings its own editors with it, and they are added as details right after the
      // master itself.
      if (control is IDaltedorMasterControl)
      {
        AddMasterControl(control);
        IDaltedorMasterControl masterControl = control as IDaltedorMasterControl;
        if (null != masterControl)
        {
          foreach (DaltedorUIControl c in masterControl.Editors)
            AddDetailControl(c);
        }
      }
      else
        AddDetailControl(control);

      // Pick up the attribute definitions for this control.
      HandleResult(HelpHelper.ApplyHelpSettings(this));
    }
    /// <summary>
    /// Add a control to the master-detail layout.
    /// </summary>
    /// <param name="control">Control to add.</param>
    /// <param name="size">Size of the control.</param>
    public void AddControl(DaltedorUIControl control, Size size)
    {
      AddControl(control, control.Location, size);
    }
    /// <summary>
    /// Add a control to the master-detail layout.
    /// </summary>
    /// <param name="control">Control to add.</param>
    /// <param name="location">Location of the control.</param>
    /// <param name="size">Size of the control.</param>
    public void AddControl(DaltedorUIControl control, Point location, Size size)
    {
      control.Location = location;
      control.Size = size;
      AddControl(control);
    }

    /// <summary>
    /// Add a master control.
    /// </summary>
    /// <param name="master">Master control.</param>
    public void AddMasterControl(DaltedorUIControl master)
    {
      m_MasterControls.Add(master);
      master.ParentUI = this;
      // Default preferred and minimum sizes are taken from the current size so PrepareSize has
      // values to work with; the minimum is 10 narrower.
      if (master.PreferredSize.IsEmpty)
        master.PreferredSize = master.Size;
      if (master.MinimumSize.IsEmpty)
        master.MinimumSize = new Size(master.Size.Width - 10, master.Height);
      
      // Sizing runs before the control is placed in the layout.
      PrepareSize();

      // Make sure it's component remover nicely later on.
      components.Add(master);

      if ((master as DaltedorMasterControl) != null)
        (master as DaltedorMasterControl).ChangeMasterDetailLayout += new EventHandler(ChangeMasterDetailLayout);

      // Layout the control
      if (MasterDetailLayout == MasterDetailLayout.MastersDockedDetailsTabbed)
        AddDockControl(master);
      else if (MasterDetailLayout == MasterDetailLayout.MastersTabbed)
        AddTabControl(master);
    }
    /// <summary>
    /// Add a detail control.
    /// </summary>
    /// <param name="detail">Detail control.</param>
    public void AddDetailControl(DaltedorUIControl detail)
    {
      // A nested master-detail control shown as a detail does not scroll, so scrolling is left to
      // the outer container.
      if ((detail as DaltedorMasterDetailControl2 != null) && detail.AutoScroll)
        detail.AutoScroll = false;

      m_DetailControls.Add(detail);
      detail.ParentUI = this;
      if (detail.PreferredSize.IsEmpty)
        detail.PreferredSize = detail.Size;
      if (detail.MinimumSize.IsEmpty)
        detail.MinimumSize = new Size(detail.Size.Width - 10, detail.Size.Height);

      PrepareSize();

      // Make sure it's component remover nicely later on.
      components.Add(detail);

      // DONT SET THE DATA SUPPLIER: this is a generic control and has no idea how or when to set a DataSupplier

      if (MasterDetailLayout == MasterDetailLayout.MastersDockedDetailsTabbed)
        AddTabControl(detail);
    }

    /// <summary>
    /// Generate a new name for this <paramref name="control"/>.
    /// </summary>
    /// <param name="control">Control to generate name for.</param>
    /// <returns>New name, based on the type and time.</returns>
    public static string GenerateWindowName(System.Windows.Forms.Control control)
    {
      // The name is made from the type name and the current time to the second, so two controls of
      // the same type created within the same second get the same name.
      return "Window_" + control.GetType().Name + "_" + EVRIVIKDateTime.Now.ToLongTimeString();
    }

    public override string GetWindowName()
    {
      string windowName = base.GetWindowName();

      // The name set on the base is used unless it is null or the not-set marker; otherwise the
      // name generated once is kept.
      if (windowName != null && windowName != ControlsResources.NotSet)
      {
        return windowName;
      }
      if (null == m_AutoWindowName)
        m_AutoWindowName = GenerateWindowName(this);
      return m_AutoWindowName;
    }


    public void RemoveAllDataTargets()
    {
      // The flag covers the whole recursive walk into nested master-detail details, and the
      // finally block always clears it again.
      if (!changingDataTargets)
      {
        try
        {
          changingDataTargets.State = true;

          if (!removedDataTargets)
          {
            foreach (DaltedorUIControl control in m_MasterControls)
            {
              if ((control != null) && (control.DataSupplier != null))
                control.DataSupplier.RemoveDataTarget(control);
            }

            foreach (DaltedorUIControl control in m_DetailControls)
            {
              if ((control != null) && (control.DataSupplier != null))
                control.DataSupplier.RemoveDataTarget(control);

              DaltedorMasterDetailControl2 childMasterDetail = control as DaltedorMasterDetailControl2;
              if (childMasterDetail != null)
              {
                childMasterDetail.RemoveAllDataTargets();
              }
            }

            removedDataTargets = true;
          }
        }
        finally
        {
          changingDataTargets.State = false;
        }
      }
    }

    public void AddAllDataTargets()
    {
      if (!changingDataTargets)
      {
        try
        {
          changingDataTargets.State = true;

          // Targets are reattached only if they were detached by RemoveAllDataTargets.
          if (removedDataTargets)
          {
            foreach (DaltedorUIControl control in m_MasterControls)
            {
              if ((control != null) && (control.DataSupplier != null))
                control.DataSupplier.AddDataTarget(control);
            }
            foreach (DaltedorUIControl control in m_DetailControls)
            {
              if ((control != null) && (control.DataSupplier != null))
                control.DataSupplier.AddDataTarget(control);

              DaltedorMasterDetailControl2 childMasterDetail = control as DaltedorMasterDetailControl2;
              if (childMasterDetail != null)
              {
                childMasterDetail.AddAllDataTargets();
              }
            }

            removedDataTargets = false;
          }
        }
        finally
        {
          changingDataTargets.State = false;
        }
      }
    }



    /// <summary>
    /// Main control deactivation process.
    /// </summary>
    /// <returns>Returns false if this control or any detail cannot deactivate.</returns>
    public override bool CanDeactivate()
    {
      // Each detail that can leave has its pending changes cancelled; the first one that cannot
      // leave stops the loop, but details before it have already been cancelled.
      if (!base.CanDeactivate())
        return false;

      //Will undo all chanes if possible and if the master deactivates

      foreach (DaltedorUIControl detail in m_DetailControls)
      {
        if (detail.CanDeactivate())
          detail.CancelChanges();
        else
          return false;
      }
      
      return true;
    }

    /// <summary>
    /// Show the details pane if it's not already showing.
    /// </summary>
    public void ShowDetails()
    {
      if (MasterDetailLayout != MasterDetailLayout.MastersDockedDetailsTabbed)
      {
        MasterDetailLayout = MasterDetailLayout.MastersDockedDetailsTabbed;
        // The toolbar state is refreshed only when the layout really changes here; HideDetails
        // does not refresh it.
        this.ManageToolStripState();
      }
    }
    /// <summary>
    /// Hide the details pane if it isn't already hidden.
    /// </summary>
    public void HideDetails()
    {
      MasterDetailLayout = MasterDetailLayout.MastersTabbed;
    }

    public bool AreDetailsVisible
    {
      get
      {
        return MasterDetailLayout.Equals(MasterDetailLayout.MastersDockedDetailsTabbed);
      }
    }

    #region Component Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }


    private void InitializeComponent()
    {
      this.SuspendLayout();
      components = new System.ComponentModel.Container();
      // 
      // DaltedorMasterDetailControl2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScroll = true;
      this.Name = "DaltedorMasterDetailControl2";
      this.Size = new System.Drawing.Size(367, 213);
      this.ResumeLayout(false);

    }
    #endregion
  }
  
}
