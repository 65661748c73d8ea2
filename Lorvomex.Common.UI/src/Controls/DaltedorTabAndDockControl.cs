/*
 * Hosts UI controls either as tab pages in a tab control with headers on the right, or as panels
 * of a DevExpress dock manager placed around it, and keeps each docked panel's dock style and size
 * across a close and the next show. A lone tabbed control fills this control directly with the tab
 * strip hidden; adding a second one moves the first into page 0. Dock states are collected into a
 * dictionary keyed by panel name when the control closes, and reapplied the first time it becomes
 * visible. Tab switches, whether made by the user or requested by a hosted control's
 * ActivateRequired event, pass through one changing handler that asks the leaving control whether
 * it can deactivate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Docking;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
  /// <summary>
  /// Kontrolka pokazuje przypięte zakładki.
  /// </summary>
  [DaltedorParametrized( ConfigEntryScope.User, ParametrizationLevel.PerClass, "SelectedTabIndex", "DockStates" )]
  public class DaltedorTabAndDockControl : DaltedorManagedControl
  {
    /// <summary>
    /// Set on the first show, so that dock states are restored and initial focus is placed only
    /// once.
    /// </summary>
    bool firstVisible = false;
    /// <summary>
    /// Keyed by DockPanel.Name, which AddDockControl sets to the title; null means there is nothing
    /// to restore, and ApplyDockStates returns at once.
    /// </summary>
    Dictionary<string, DaltedorStoredDockState> dockStates = null;

    private IContainer components = null;
    private DockManager m_DockManager;
    private DaltedorTabControl m_TabControl;

    /// <summary>
    /// Dock style used by the AddDockControl overloads that take none; derived classes override it
    /// to change where new panels land.
    /// </summary>
    protected virtual DaltedorDockStyle DefaultDockState
    {
      get { return DaltedorDockStyle.DockLeft; }
    }

    public DaltedorTabAndDockControl()
      : base()
    {
      CResult result = CResult.New("DaltedorTabAndDockControl");
      InitializeComponent();
    }

    /// <summary>
    /// Besides the tab control, only the direct children of each dock panel's container that
    /// implement IDaltedorWindowName are notified; controls nested deeper inside a panel are not
    /// reached here.
    /// </summary>
    public override void OnWindowNameChanged( string oldWindowName, string newWindowName )
    {
      base.OnWindowNameChanged( oldWindowName, newWindowName );
      m_TabControl.OnWindowNameChanged(oldWindowName, newWindowName);

      foreach ( DockPanel panel in m_DockManager.Panels )
      {
        foreach ( Control control in panel.ControlContainer.Controls )
        {
          if ( control is IDaltedorWindowName )
            ( control as IDaltedorWindowName ).OnWindowNameChanged( oldWindowName, newWindowName );
        }
      }
    }

    protected override void Select( bool directed, bool forward )
    {
      base.Select( directed, forward );
      // The return inside the loop means only the first dock panel is selected; with no panels,
      // only the base selection happens.
      if ( m_DockManager != null )
        foreach ( DockPanel panel in m_DockManager.Panels )
        {
          panel.Select();
          return;
        }
    }

    protected override bool ProcessTabKey( bool forward )
    {
      // When focus sits on the tab strip, Tab handling is passed to the nearest enclosing
      // DaltedorTabAndDockControl so tabbing leaves the nested control as a whole.
      if ( ActiveControl == m_TabControl )
        for ( Control parent = this.Parent; parent != null; parent = parent.Parent )
          if ( parent is DaltedorTabAndDockControl )
            return ( parent as DaltedorTabAndDockControl ).ProcessTabKey( forward );

      return base.ProcessTabKey( forward );
    }

    protected override void OnVisibleChanged( EventArgs e )
    {
      base.OnVisibleChanged( e );
      if ( this.Visible && !firstVisible && !Disposing )
      {
        firstVisible = true;
        ApplyDockStates();

        // A nested instance leaves initial focus to the outermost DaltedorTabAndDockControl, so only
        // the top one moves focus into a panel.
        for ( Control parent = this.Parent; parent != null; parent = parent.Parent )
          if ( parent is DaltedorTabAndDockControl )
            return;

        if ( m_DockManager != null )
          foreach ( DockPanel panel in m_DockManager.Panels )
          {
            // Controls[0] relies on every panel hosting a control, which AddDockControl ensures by
            // adding exactly one; only the first panel's control receives focus.
            panel.ControlContainer.Controls[ 0 ].Select();
            panel.ControlContainer.Controls[ 0 ].Focus();
            return;
          }
      }
    }

    protected override void OnHandleCreated( EventArgs e )
    {
      base.OnHandleCreated( e );
    }

    public override bool OnClosing( CloseReason closeReason )
    {
      // States are captured before the base decides, so they are collected whether or not the
      // close then goes ahead.
      FetchDockStates();
      return base.OnClosing( closeReason );
    }

    /// <summary>
    /// Builds a fresh dictionary on each call; a duplicate panel name makes Add throw, and the
    /// catch swallows it, leaving only the entries added before that panel.
    /// </summary>
    protected void FetchDockStates()
    {
      try
      {
        dockStates = new Dictionary<string, DaltedorStoredDockState>();
        foreach ( DockPanel panel in m_DockManager.Panels )
        {
          dockStates.Add( panel.Name, new DaltedorStoredDockState( panel.Dock, panel.Size ) );
        }
      }
      catch { }
    }

    /// <summary>
    /// Panels are looked up by stored name and unknown names are skipped; any exception silently
    /// ends the loop, and the finally always resumes layout.
    /// </summary>
    protected void ApplyDockStates()
    {
      try
      {
        if ( dockStates == null )
          return;

        SuspendLayout();
        foreach ( KeyValuePair<string, DaltedorStoredDockState> storedDockState in dockStates )
        {
          DockPanel panel = m_DockManager.Panels[ storedDockState.Key ];
          if ( panel != null )
          {
            panel.Dock = storedDockState.Value.DockStyle;
            Size newSize = GetNewCheckedDockPanelSize( panel, storedDockState.Value.DisplaySize );
            // The panel's container is resized to the checked size first, then the panel itself.
            if ( panel.Parent != null )
              panel.Parent.Size = newSize;
            panel.Size = newSize;
          }
        }
      }
      catch { }
      finally { ResumeLayout(); }
    }

    /// <summary>
    /// Raises the stored size so no hosted control is squeezed below its minimum, with 15 extra
    /// pixels of width; e.g. stored 200x100 with a child minimum of 250x120 gives 265x120.
    /// </summary>
    private Size GetNewCheckedDockPanelSize( DockPanel dockPanel, Size newSize )
    {
      Size result = newSize;
      foreach ( Control control in dockPanel.ControlContainer.Controls )
      {
        if ( result.Height < control.MinimumSize.Height )
          result.Height = control.MinimumSize.Height;
        if ( result.Width < control.MinimumSize.Width + 15 )
          result.Width = control.MinimumSize.Width + 15;
      }
      return result;
    }

    protected Dictionary<string, DaltedorStoredDockState> DockStates
    {
      get { return dockStates; }
      set { dockStates = value; }
    }

    /// <summary>
    /// A master control lends its Label to this control when none is set or the label is "Label not
    /// set"; the visible argument is not used in the body.
    /// </summary>
    private void AddDockControl( DaltedorUIControl control, string title, string id, DaltedorDockStyle dockState, bool visible, Point location,
      Size size )
    {
      if ( control is IDaltedorMasterControl )
        if ( this.Label == null || Label == "Label not set" )
          this.Label = control.Label;

      DockPanel dp = m_DockManager.AddPanel( dockState );
      dp.MinimumSize = control.MinimumSize;
      dp.Text = title;
      // Name carries the title because FetchDockStates and ApplyDockStates key panels by Name,
      // while Tag keeps the id.
      dp.Name = title;
      dp.Tag = id;
      dp.Location = location;
      // padding
      dp.Size = size + new Size( 10, 10 );
      // --- padding

      dp.Options.AllowFloating = false;
      dp.ControlContainer.Controls.Add( control );
      control.Dock = DockStyle.Fill;
    }

    private void AddDockControl( DaltedorUIControl control, string title, string id, DaltedorDockStyle dockState, bool visible )
    {
      // Falls back to the control's own Location and PreferredSize.
      AddDockControl( control, title, id, dockState, visible, control.Location, control.PreferredSize );
    }

    public void AddDockControl( DaltedorUIControl control, Point location, Size size, DaltedorDockStyle dockState )
    {
      // Title and id are both the control's Label.
      AddDockControl( control, control.Label, control.Label, dockState, true, location, size );
    }

    public void AddDockControl( DaltedorUIControl control, Point location, Size size )
    {
      AddDockControl( control, location, size, DefaultDockState );
    }

    public void AddDockControl( DaltedorUIControl control, DaltedorDockStyle dockState )
    {
      AddDockControl( control, control.Label, control.Label, dockState, true );
    }

    public void AddDockControl( DaltedorUIControl control )
    {
      AddDockControl( control, DefaultDockState );
    }

    /// <summary>
    /// Detaches each hosted control from its panel before the manager is cleared; RemoveAt(0)
    /// expects every panel to still hold one.
    /// </summary>
    public void RemoveAllDockedControls()
    {
      foreach ( DockPanel panel in m_DockManager.Panels )
        panel.ControlContainer.Controls.RemoveAt( 0 );
      m_DockManager.Clear();
    }

    private void m_DockManager_Sizing( object sender, SizingEventArgs e )
    {
      // The minimum comes from the panel's first hosted control plus the same 10-pixel padding
      // used in AddDockControl.
      Size panelMinSize = e.Panel.ControlContainer.Controls[ 0 ].MinimumSize + new Size( 10, 10 );

      // sprawdź czy nowy rozmiar jest w porządku
      // panel ma być nie mniejszy niż min. zdefiniowany i nie większy niż maksymalny wyliczony
      var maxSize = new Size( Size.Width - m_TabControl.MinimumSize.Width, Size.Height - m_TabControl.MinimumSize.Height );

      // Example: child minimum 200x150 gives a lower bound of 210x160; with this control 615 wide
      // and the tab control's minimum width 300, the upper bound is 315, so a new width of 320 is
      // cancelled. Height is checked only against the lower bound.
      if ( e.NewSize.Width < panelMinSize.Width || e.NewSize.Height < panelMinSize.Height || e.NewSize.Width > maxSize.Width )
        e.Cancel = true;
    }

    private void m_DockManager_Docking( object sender, DockingEventArgs e )
    {
      // Panels may dock to edges but may never float.
      if ( e.Dock == DockingStyle.Float )
        e.Cancel = true;
    }

    private void m_DockManager_PopupMenuShowing( object sender, PopupMenuShowingEventArgs e )
    {
      // The dock manager's context menu is always suppressed.
      e.Cancel = true;
    }

    /// <summary>
    /// Get/Set current tab page index.
    /// </summary>
    public int SelectedTabIndex
    {
      get
      {
        return m_TabControl.SelectedTabPageIndex;
      }
      set
      {
        try
        {
          // Any exception the tab control throws while setting the index is swallowed.
          m_TabControl.SelectedTabPageIndex = value;
        }
        catch { }
      }
    }

    public void AddTabControl( DaltedorUIControl control )
    {
      AddTabControl( control, control.Label, control.Label, true );
    }

    /// <summary>
    /// An out-of-range index returns without changing anything; otherwise only the page at that
    /// index stays visible. With 3 pages, index 1 hides pages 0 and 2, while index 3 fails 3 &lt; 4
    /// and returns.
    /// </summary>
    public void ShowOneTabPage(int pageIndex)
    {
      lock (m_TabControl)
      {
        if ((pageIndex < 0) || (m_TabControl.TabPages.Count < pageIndex + 1))
          return;

        int i = 0;
        // i++ in the projection numbers pages in enumeration order, and it runs only while the
        // foreach enumerates.
        foreach (var el in from tabs in m_TabControl.TabPages
                           select new { Index = i++, Page = tabs })
        {
          el.Page.PageVisible = (el.Index == pageIndex);
        }
      }
    }

    /// <summary>
    /// Holds the single control hosted directly, without a tab page; it is non-null only while the
    /// tab control has no pages.
    /// </summary>
    DaltedorUIControl firstUIControl = null;

    /// <summary>
    /// Dodaj zakładkę z prezentowanym kontrolerem.
    /// </summary>
    /// <param name="control"></param>
    /// <param name="title"></param>
    /// <param name="id"></param>
    /// <param name="visible">Czy zakładka ma być widoczna</param>
    private void AddTabControl( DaltedorUIControl control, string title, string id, bool visible )
    {
      // With no pages and no direct control, the control fills this control directly and the tab
      // strip is hidden. On the next call it becomes page 0 (always visible, using its Label), the
      // strip is shown, and the new control follows as a tab.
      try
      {
        lock ( m_TabControl )
        {
          if ( m_TabControl.TabPages.Count == 0 )
          {
            if ( firstUIControl == null )
            {
              firstUIControl = control;

              m_TabControl.Visible = false;
              this.Controls.Add( control );
              control.Dock = DockStyle.Fill;
              int newWidth=m_TabControl.MinimumSize.Width;
              if (control.MinimumSize.Width>newWidth)
              {
                newWidth=control.MinimumSize.Width;
              }
              Size minSize = new Size(newWidth, m_TabControl.MinimumSize.Height);

              if (newWidth>0)
              {
                if(!m_TabControl.MinimumSize.Equals(minSize))
                {
                  m_TabControl.MinimumSize=minSize;
                }
              }
              return;
            }

            this.Controls.Remove( firstUIControl );
            m_TabControl.Visible = true;
            _AddTabControl(firstUIControl, firstUIControl.Label, firstUIControl.Label, true);
            firstUIControl = null;
          }
          _AddTabControl(control, control.Label, control.Label, visible);
        }
      }
      catch { }
    }

    /// <summary>
    /// Each call also reselects page 0, so the first page stays selected however many pages are
    /// added.
    /// </summary>
    private void _AddTabControl( DaltedorUIControl control, string title, string id, bool visible )
    {
      try
      {
        lock ( m_TabControl )
        {
          // Titles without an ampersand get one at the start, e.g. "Dane" becomes "&Dane".
          if ( !title.Contains( "&" ) )
            title = "&" + title;

          DaltedorTabPage page = new DaltedorTabPage();
          page.Text = title;
          page.Tag = id;
          page.PageVisible = visible;

          m_TabControl.TabPages.Add( page );
          page.Controls.Add( control );
          control.Dock = DockStyle.Fill;
          control.ActivateRequired += new EventHandler( Control_ActivateRequired );
          SelectedTabIndex = 0;

          // The tab control's minimum width grows to the widest hosted minimum while its minimum
          // height is kept; e.g. minimum 300 wide and a control needing 420 gives a width of 420.
          int newWidth = m_TabControl.MinimumSize.Width;

          if ( control.MinimumSize.Width > newWidth )
          {
            newWidth = control.MinimumSize.Width;
          }

          Size minSize = new Size( newWidth, m_TabControl.MinimumSize.Height );

          if ( newWidth > 0 )
          {
            if ( ! m_TabControl.MinimumSize.Equals( minSize ) )
            {
              m_TabControl.MinimumSize = minSize;
            }
          }
        }
      }
      catch { }
    }

    /// <summary>
    /// ActivateRequired is unhooked from each page's first control before pages are cleared, so
    /// removed controls no longer switch tabs here; a directly hosted control is dropped as well.
    /// </summary>
    public void RemoveAllTabbedControls()
    {
      try
      {
        lock ( m_TabControl )
        {
          if ( firstUIControl != null )
          {
            this.Controls.Remove( firstUIControl );
            firstUIControl = null;
          }
          foreach ( DaltedorTabPage tabPage in m_TabControl.TabPages )
          {
            if ( tabPage.Controls[ 0 ] is DaltedorUIControl )
              ( tabPage.Controls[ 0 ] as DaltedorUIControl ).ActivateRequired -= Control_ActivateRequired;
          }
          m_TabControl.TabPages.Clear();
        }
      }
      catch { }
    }

    // Obsługa wymuszania zmiany aktywnej zakładki wg wymagań kontrolki
    private void Control_ActivateRequired( object sender, EventArgs e )
    {
      // A sender not found as the first control of any page, such as a directly hosted control,
      // changes nothing.
      Control oCtrl = sender as Control;

      if ( oCtrl == null )
        return;

      try
      {
        foreach ( DaltedorTabPage tabPage in m_TabControl.TabPages )
        {
          if ( tabPage.Controls[ 0 ] == oCtrl )
          {
            TabPageChangingEventArgs args = new TabPageChangingEventArgs( m_TabControl.SelectedTabPage, tabPage );
            // The changing check is run explicitly so that a refusal can be rethrown to whoever
            // raised ActivateRequired as a DaltedorCanceledWarning; any other exception is
            // swallowed.
            m_TabControl_SelectedPageChanging( m_TabControl, args );
            if ( args.Cancel )
              throw new DaltedorCanceledWarning();

            if ( m_TabControl.SelectedTabPage != tabPage )
              m_TabControl.SelectedTabPage = tabPage;

            break;
          }
        }
      }
      catch ( DaltedorCanceledWarning ex )
      {
        throw ex;
      }
      catch { }

    }

    /// <summary>
    /// Metoda obsługuje dla kontrolek DALTEDOR, ich metodę CanDeactivate. Cały mechanizm służy do walidacji ekranu i poprawności danych
    /// na nim zawartych.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void m_TabControl_SelectedPageChanging( object sender, TabPageChangingEventArgs e )
    {
      // Pobierane są dane z kontrolki
      DaltedorUIControl oActCtrl = ( e.PrevPage == null ) ? null : e.PrevPage.Controls[ 0 ] as DaltedorUIControl;

      if ( oActCtrl != null )
      {
        // Jeśli nie udało się dezaktywować (metoda virtualna), to akcja jest przerywana
        if ( !oActCtrl.CanDeactivate() )
        {
          e.Cancel = true;
          return;
        }

        // Only a leaving managed control with no changes leaves edit mode; one with changes stays
        // in edit mode while the new page shows.
        if ( oActCtrl is DaltedorManagedControl oMngCtrl && !oMngCtrl.IsDataChanged( null ) )
          oMngCtrl.ExitEditMode();
      }
    }

    /// <summary>
    /// Wywołuj anulowanie wybranej zakładki.
    /// </summary>
    /// <returns></returns>
    public override bool CancelChanges()
    {
      // Only the selected tab's control, or the single directly hosted child, is cancelled, then
      // the base class cancels its own state.
      if ( m_TabControl.SelectedTabPage != null && m_TabControl.SelectedTabPage.Controls.Count > 0)
      {
        DaltedorUIControl oCtrl = m_TabControl.SelectedTabPage.Controls[ 0 ] as DaltedorUIControl;
        if ( oCtrl != null )
          oCtrl.CancelChanges();
      }
      else if ( firstUIControl != null )
        firstUIControl.CancelChanges();

      return base.CancelChanges();
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.m_DockManager = new DevExpress.XtraBars.Docking.DockManager( this.components );
      this.m_TabControl = new DaltedorTabControl();
      ( (System.ComponentModel.ISupportInitialize)( this.m_DockManager ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.m_TabControl ) ).BeginInit();
      this.SuspendLayout();
      // 
      // m_DockManager
      // 
      this.m_DockManager.DockingOptions.FloatOnDblClick = false;
      this.m_DockManager.DockingOptions.ShowCloseButton = false;
      this.m_DockManager.Form = this;
      this.m_DockManager.TopZIndexControls.AddRange( new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"} );
      this.m_DockManager.Docking += new DevExpress.XtraBars.Docking.DockingEventHandler( this.m_DockManager_Docking );
      this.m_DockManager.Sizing += new DevExpress.XtraBars.Docking.SizingEventHandler( this.m_DockManager_Sizing );
      this.m_DockManager.PopupMenuShowing += new DevExpress.XtraBars.Docking.PopupMenuShowingEventHandler( this.m_DockManager_PopupMenuShowing );
      // 
      // m_TabControl
      // 
      this.m_TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_TabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
      this.m_TabControl.Location = new System.Drawing.Point( 0, 0 );
      this.m_TabControl.Name = "m_TabControl";
      this.m_TabControl.Size = new System.Drawing.Size( 615, 566 );
      this.m_TabControl.TabIndex = 0;
      this.m_TabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler( this.m_TabControl_SelectedPageChanging );
      // 
      // DaltedorTabAndDockControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.Controls.Add( this.m_TabControl );
      this.Name = "DaltedorTabAndDockControl";
      this.Size = new System.Drawing.Size( 615, 566 );
      ( (System.ComponentModel.ISupportInitialize)( this.m_DockManager ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.m_TabControl ) ).EndInit();
      this.ResumeLayout( false );
    }
  }

  /// <summary>
  /// Stan panelu przyczepionego.
  /// </summary>
  [Serializable]
  public class DaltedorStoredDockState
  {
    /// <summary>
    /// The parameterless constructor leaves the style and size at their defaults.
    /// </summary>
    public DaltedorStoredDockState()
    { }

    public DaltedorStoredDockState( DaltedorDockStyle dockState, Size displaySize )
    {
      m_DockStyle = dockState;
      m_DisplaySize = displaySize;
    }

    DaltedorDockStyle m_DockStyle;
    Size m_DisplaySize;

    public DaltedorDockStyle DockStyle
    {
      get { return m_DockStyle; }
      set { m_DockStyle = value; }
    }

    public Size DisplaySize
    {
      get { return m_DisplaySize; }
      set { m_DisplaySize = value; }
    }
  }
}
