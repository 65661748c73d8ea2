/*
 * Implements a master control (list, tree and similar) that serves a tool strip and keeps client
 * controls in step with its current row. Setting CurrentRow first asks MayLeaveCurrentRow and
 * MayEnterRow, then stores the row and restarts a WinForms timer. When the timer ticks,
 * OnCurrentRowChangedDelayed refreshes button states and calls SynchronizeClients, so a burst of
 * quick row changes ends in one synchronization. The filter button opens a DaltedorFilterPopup
 * over the data supplier's FilterItems and re-reads data unless the popup is cancelled. In
 * selection-window mode the Use and Close buttons move to the external tool strip, and Enter,
 * Escape and double-click select a row or close the parent form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Defs;
using System.ComponentModel;


namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Kontrolka master (lista, drzewo, etc) dołączona do Tool Stripa (np. na Formie) 
    /// dostarcza metody obslugujące zdarzenia UI wyzwalane przez Toolstrip.
    /// Synchoronizuje stan UI między kontrolkami-klientami.
    /// </summary>
    [DaltedorParametrized(ConfigEntryScope.Global, ParametrizationLevel.PerClass, new string[] { "FilterItems" })]
    public class DaltedorMasterControl : DaltedorManagedControl, IDaltedorMasterControl
    {
        // Set only by the two-argument SetupFilterPopup; while it stays null the filter popup gets
        // no help wiring.
        private string helpKeyword = null;

        public DaltedorMasterControl()
        {
            InitializeComponent();
           
            IsMasterControl = true;
            // The timer must stay idle until OnCurrentRowChanged starts it, because only a real
            // row change should lead to a delayed synchronization.
            m_Timer.Stop();

            // Enter and Escape act only in selection-window mode; see
            // DaltedorMasterControl_KeyDown.
            KeyDown += new KeyEventHandler(DaltedorMasterControl_KeyDown);
            CopyToClipboardAllowed = true;
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilterItems FilterItems
        {
            get
            {
                // This is null when there is no data supplier or it is not an DaltedorDataSupplier.
                // Callers such as SetFilterToolTipText must allow for that.
                FilterItems filterItems = null;
                // Any supplier that is not a DaltedorDataSupplier yields null, as does no supplier
                // at all.
                if (DataSupplier != null && DataSupplier is DaltedorDataSupplier)
                {
                    filterItems = ((DaltedorDataSupplier)DataSupplier).FilterItems;
                }
                return filterItems;
            }
            set
            {
                // The supplier's list is never replaced. Operator and values are copied onto its
                // existing entries. With no DaltedorDataSupplier the assigned value is ignored
                // entirely, and a null value only refreshes the tooltip.
                if (DataSupplier != null && DataSupplier is DaltedorDataSupplier)
                {
                    // Zachowujemy ustawienia filtrów pozostałe po zapamiętaniu:
                    if (value != null)
                    {
                        // This removes entries from the caller's own list, in place, before any
                        // matching is done.
                        value.RemoveAll(delegate(FilterItem f) { return f.Type == null; });
                        foreach (FilterItem fi in value)
                        {
                            // An entry matches only when Name, Type, ColumnName and DisplayName
                            // are all equal. For example, a saved entry with Name "Status" copies
                            // its Operator, OperatorText, Value and Value2 onto the supplier's
                            // "Status" entry with the same three other keys. Entries that match
                            // nothing are dropped silently.
                            FilterItem item = (DataSupplier as DaltedorDataSupplier).FilterItems.Find(
                                delegate(FilterItem f)
                                {
                                    return f.Name == fi.Name &&
                                            f.Type == fi.Type &&
                                            f.ColumnName == fi.ColumnName &&
                                            f.DisplayName == fi.DisplayName;
                                });
                            if (item != null)
                            {
                                item.Operator = fi.Operator;
                                item.OperatorText = fi.OperatorText;
                                item.Value = fi.Value;
                                item.Value2 = fi.Value2;
                            }
                        }
                    }
                    SetFilterToolTipText();
                }
            }
        }


        /// <summary>
        /// Wywoływane po ustawieniu nowego filtra - ponownie wczytuje dane
        /// </summary>
        public virtual void OnNewFilterSet()
        {
            // Called after the filter popup closes with any result other than Cancel. It reloads
            // through ReadDataHR, so overrides that skip the base call also skip the reload.
            ReadDataHR();
        }

        /// <summary>
        /// Tworzy przycisk filtra, opcjonalnie dołącza go do paska narzędzi
        /// </summary>
        /// <param name="addFilterButton">czy dodac też button</param>
        public virtual DaltedorToolStripButton SetupFilterPopup(bool addFilterButton)
        {
            // Each call builds a new button and overwrites the field. Later handlers such as
            // SetFilterToolTipText and ManageToolStripState only see the newest button.
            m_ButtonFilterPopup = 
                CreateToolStripButton(
                    "&Filtr...",
                    DaltedorStandardIcons.Filter,
                    DaltedorToolStripItemLocation.Internal,
                    new EventHandler(ButtonFilterPopup_Click)
                  );

            // When false, the button is only returned, so the caller can place it on a tool strip
            // itself.
            if(addFilterButton)
                AddToolStripItems(m_ButtonFilterPopup);

            // Gives the new button a tooltip at once. It stays unset while FilterItems is null.
            SetFilterToolTipText();
                
            return m_ButtonFilterPopup;
        }

        /// <summary>
        /// Tworzy przycisk filtra, opcjonalnie dołącza go do paska narzędzi
        /// </summary>
        /// <param name="addFilterButton">czy dodac też button</param>
        /// <param name="helpKeyword">słowo kluczowe pomocy dla okna filtrów</param>
        public virtual DaltedorToolStripButton SetupFilterPopup(bool addFilterButton, string helpKeyword)
        {
            // Stored before delegating, so that ButtonFilterPopup_Click later wires help into the
            // popup.
            this.helpKeyword = helpKeyword;
            return SetupFilterPopup(addFilterButton);
        }

        /// <summary>
        /// Ustawia text filtra na button-ie
        /// </summary>
        public void SetFilterToolTipText()
        {
            // FilterItems is null whenever the supplier is not a DaltedorDataSupplier, so that
            // case leaves the tooltip unchanged.
            if (m_ButtonFilterPopup != null && FilterItems != null)
            {
                m_ButtonFilterPopup.ToolTipText = FilterItems.ToString();
            }
        }

        // Opens the filter popup. If the popup is cancelled nothing changes; otherwise data is
        // reloaded and the tooltip is updated.
        private void ButtonFilterPopup_Click(object sender, EventArgs e)
        {
            //jeżeli nie filtra, to return
            if (FilterItems == null)
            {
                // A non-null FilterItems also guarantees that the DaltedorDataSupplier cast below
                // succeeds.
                return;
            }

            // The popup gets the supplier's own FilterItems list, the same list the tooltip is
            // later built from.
            DaltedorFilterPopup frm = new DaltedorFilterPopup((DataSupplier as DaltedorDataSupplier).FilterItems);

            if (null != helpKeyword)
            {
                // The help namespace and navigator are copied from this control's HelpProvider;
                // only the keyword comes from SetupFilterPopup.
                frm.HelpProvider.HelpNamespace = HelpProvider.HelpNamespace;
                frm.HelpProvider.SetHelpNavigator(frm, HelpProvider.GetHelpNavigator(this));
                frm.HelpProvider.SetHelpKeyword(frm, helpKeyword);
                frm.HelpProvider.SetShowHelp(frm, true);
            }

            // Only Cancel returns early; OK or any other result falls through to the reload.
            if (frm.ShowDialog(this) == DialogResult.Cancel)
                return;

            OnNewFilterSet();

            // Runs after the reload so the tooltip describes the filter the data was read with.
            SetFilterToolTipText();
        }



        private WorkAsSelectionWindowMode m_WorkAsSelectionWindow;

        /// <summary>
        /// Kontrolka działa jako okno selekcyjne (przyciski Wybierz i Zamknij na pasku narzędzi).
        /// </summary>
        public virtual WorkAsSelectionWindowMode WorkAsSelectionWindow
        {
            get { return m_WorkAsSelectionWindow; }
            // Button locations are recomputed only on an actual change. No puts Use and Close back
            // to Internal, which hides them in GetToolbarItems; any other mode puts them External.
            // The two location setters notify listeners before the new mode is stored, so those
            // listeners still read the old WorkAsSelectionWindow.
            set
            {
                if (m_WorkAsSelectionWindow != value)
                {
                    UseButtonLocation = value == WorkAsSelectionWindowMode.No ? DaltedorToolStripItemLocation.Internal : DaltedorToolStripItemLocation.External;
                    CloseButtonLocation = value == WorkAsSelectionWindowMode.No ? DaltedorToolStripItemLocation.Internal : DaltedorToolStripItemLocation.External;
                }
                m_WorkAsSelectionWindow = value;
            }
        }


        /// <summary>
        /// Handler zdarzenia KeyDown - zależny od WorkAsSelectionWindow
        /// </summary>
        public void DaltedorMasterControl_KeyDown(object sender, KeyEventArgs e)
        {
            // In mode No both keys are ignored. Return selects through OnUse, and Escape closes
            // the form with DialogResult.Abort.
            if (WorkAsSelectionWindow != WorkAsSelectionWindowMode.No)
            {
                if (e.KeyCode == Keys.Return)
                {
                    OnUse();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    OnClose();
                }
            }
        }




        public event EventHandler RowDoubleClicked;

        /// <summary>
        /// Double-click wiersza w masterze
        /// </summary>
        public virtual void OnRowDoubleClicked()
        {
            // Subscribers are raised first. After that, in selection mode, the double-click also
            // selects, as the Use button does.
            if (RowDoubleClicked != null)
            {
                RowDoubleClicked(this, new EventArgs());
            }

            if (WorkAsSelectionWindow != WorkAsSelectionWindowMode.No)
            {
                OnUse();
            }
        }


        /// <summary>
        /// toolstrip items
        /// </summary>
        public override List<IDaltedorToolStripItem> GetToolbarItems()
        {
            // Builds the item list in a fixed order: Use, Close and Details (each only when its
            // location is not Internal), then a separator if at least one of them was added, then
            // the base items. For example, mode Single with Details left Internal gives [Use,
            // Close, separator, base items...]. Buttons are created lazily and reused with an
            // updated location. An Internal location nulls the field, so ManageToolStripState
            // skips that button and a later call creates a fresh one.
            List<IDaltedorToolStripItem> items = new List<IDaltedorToolStripItem>();

            if (UseButtonLocation != DaltedorToolStripItemLocation.Internal)
            {
                if (m_ButtonUse == null)
                {
                    m_ButtonUse =
                        CreateToolStripButton(
                            "&" + ControlsResources.Use,
                            DaltedorStandardIcons.Use,
                            UseButtonLocation,
                            OnButtonUse
                          );
                }
                else
                    m_ButtonUse.Location = UseButtonLocation;

                items.Add(m_ButtonUse);
            }
            else
                m_ButtonUse = null;

            if (CloseButtonLocation != DaltedorToolStripItemLocation.Internal)
            {
                if (m_ButtonClose == null)
                {
                    m_ButtonClose =
                        CreateToolStripButton(
                            "&" + ControlsResources.Close,
                            DaltedorStandardIcons.Cancel,
                            CloseButtonLocation,
                            OnButtonClose
                          );
                }
                else
                    m_ButtonClose.Location = CloseButtonLocation;

                items.Add(m_ButtonClose);
            }
            else
                m_ButtonClose = null;

          
            if (DetailsButtonLocation != DaltedorToolStripItemLocation.Internal)
            {
                if (m_ButtonDetails == null)
                {
                    m_ButtonDetails =
                        CreateToolStripButton(
                            "&" + ControlsResources.Details,
                            DaltedorStandardIcons.Details,
                            DetailsButtonLocation,
                            OnChangeMasterDetailLayout
                          );
                }
                else
                    m_ButtonDetails.Location = DetailsButtonLocation;

                // The Checked state mirrors detail visibility only when the parent is a
                // master-detail control; in every other case the button shows as checked.
                if (ParentUI != null)
                {
                    if (ParentUI is IMasterDetailControl)
                    {
                        m_ButtonDetails.Checked = (ParentUI as IMasterDetailControl).AreDetailsVisible;
                    }
                    else
                    {
                        m_ButtonDetails.Checked = true;
                    }
                }
                else
                {
                    m_ButtonDetails.Checked = true;
                }

                items.Add(m_ButtonDetails);
            }
            else
                m_ButtonDetails = null;
            
            if (items.Count > 0)
            {
                items.Add(new DaltedorToolStripSeparator());
            }

            items.AddRange(base.GetToolbarItems());

            return items;
        }

        protected DaltedorToolStripButton m_ButtonFilterPopup;

        protected DaltedorToolStripButton m_ButtonDetails;
        private DaltedorToolStripItemLocation m_DetailsButtonLocation;
        public DaltedorToolStripItemLocation DetailsButtonLocation
        {
            get
            {
                return m_DetailsButtonLocation;
            }
            set
            {
                m_DetailsButtonLocation = value;

                // Notifies on every assignment, even when the value is unchanged, so the tool
                // strip rebuilds through GetToolbarItems.
                InvokeToolStripItemsChanged();
            }
        }

        public event EventHandler ChangeMasterDetailLayout;

        public void OnChangeMasterDetailLayout(object sender, EventArgs e)
        {
            if (ChangeMasterDetailLayout != null)
            {
                // Subscribers change the layout first; SynchronizeClients then sends the current
                // row to the clients under the new layout.
                ChangeMasterDetailLayout(sender, e);
            }
            
            SynchronizeClients();
        }



        /// <summary>
        /// Dostajemy event w odpowiedzi na klikniecie buttona Add 
        /// </summary>
        public override bool OnAddNewRow()
        {
            // Details are shown before the base check. A blocked add therefore still leaves the
            // details visible.
            if (ParentUI != null)
            {
                IMasterDetailControl masterDetail = ParentUI as IMasterDetailControl;
                if (masterDetail != null && !masterDetail.AreDetailsVisible)
                {
                    masterDetail.ShowDetails();
                }
            }

            if (!base.OnAddNewRow()) // zablokowane
                return false;

            NewDataParameters paramythers = new NewDataParameters();
            // Supplier parameters are collected first and then passed in the _AddNewRow
            // synchronization. Verify receives each call's result.
            EVRIVIKUtility.Verify(AddParametersForDataSupplier(paramythers));
            EVRIVIKUtility.Verify(SynchronizeClients(GetDataName(ControlDataObject), DaltedorManagedControl._AddNewRow, paramythers));

            // Stops a pending delayed row change. Otherwise its tick would follow the add with a
            // _SelectRow synchronization of the previous selection.
            if (m_Timer.Enabled)
                m_Timer.Stop();

            ManageToolStripState();

            return true;
        }

        public DaltedorToolStripItemLocation UseButtonLocation
        {
            get
            {
                return m_UseButtonLocation;
            }
            set
            {
                // Like the other location setters, it notifies on every assignment so the tool
                // strip is rebuilt.
                m_UseButtonLocation = value;

                InvokeToolStripItemsChanged();
            }
        }

        /// <summary>
        /// Event "Wybierz" (zaznaczony obiekty i zakończ lub przełącz na edytor)
        /// </summary>
        public event EventHandler Use;

        /// <summary>
        /// Event handletr obsługi eventu Button Use z pasa narzędzi
        /// </summary>
        public void OnButtonUse(object sender, EventArgs e)
        {
            OnUse();
        }

      
        /// <summary>
        /// Wywolaj event - "wybierz" - wybierz obiekt
        /// </summary>
        public virtual void OnUse()
        {
            try
            {
                // When MayUse refuses, nothing happens and its message is not shown.
                if (!MayUse(out var message))
                    return;

                // Subscribers to Use take priority. Only when there are none, and the mode is
                // Single, does the form close with DialogResult.OK. In other modes without
                // subscribers the call does nothing.
                if (Use != null)
                {
                    Use(this, new EventArgs());
                }
                else if (WorkAsSelectionWindow == WorkAsSelectionWindowMode.Single)
                {
                    OnClose(DialogResult.OK);
                }
            }
            catch (Exception ex)
            {
                // Any exception from MayUse, the subscribers or the closing is shown to the user
                // instead of being thrown further.
                UserInteraction.ShowErrorMessage(ex.Message);
            }
        }

  
        /// <summary>
        /// Lokalizacja buttona "Close"
        /// </summary>
        public DaltedorToolStripItemLocation CloseButtonLocation
        {
            get { return m_CloseButtonLocation; }
            set
            {
                m_CloseButtonLocation = value;

                InvokeToolStripItemsChanged();
            }
        }

        /// <summary>
        /// Event "Wyjdź z listy (i zamknij okno)"
        /// </summary>
        public event EventHandler Close;

        /// <summary>
        /// Event handletr obsługi eventu Button Close z pasa narzędzi
        /// </summary>
        public virtual void OnButtonClose(object sender, EventArgs e)
        {
            OnClose();
        }

        public virtual void OnClose()
        {
            // Closing without a selection reports DialogResult.Abort to the parent form.
            OnClose(DialogResult.Abort);
        }

        public virtual void OnClose(DialogResult dialogResult)
        {
            try
            {
                // The Close event fires before the form closes, even when there is no parent form.
                if (Close != null)
                {
                    Close(this, new EventArgs());
                }

                // Without a live parent form only the event is raised; the DialogResult is set
                // just before Close, so ShowDialog callers receive it.
                if (ParentForm != null && !ParentForm.IsDisposed)
                {
                    ParentForm.DialogResult = dialogResult;
                    ParentForm.Close();
                }
            }
            catch (Exception e)
            {
                UserInteraction.ShowErrorMessage(e.Message);
            }
        }

        protected DaltedorToolStripButton m_ButtonUse;
        protected DaltedorToolStripButton m_ButtonClose;

        private DaltedorToolStripItemLocation m_UseButtonLocation;
        private DaltedorToolStripItemLocation m_CloseButtonLocation;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("12.0.39.0")]
        [Obsolete("Proszę dodawać edytory(detale) bezpośrednio do kontrolki zarządzającej układem master-detail (DaltedorMasterDetailControl2)")]
        public IDaltedorDetailControl[] Editors
        {
            get
            {
                // Returns a new array, so changing the array does not change the stored list.
                return editors.ToArray();
            }
            set
            {
                // The list is cleared before AddRange, so a null value throws only after the
                // existing editors are gone.
                editors.Clear();
                editors.AddRange(value);
            }
        }

        private List<IDaltedorDetailControl> editors = new List<IDaltedorDetailControl>();

        // Off by default: entering the control reloads data only when this is turned on.
        private bool loadOnEnter = false;

        public bool LoadOnEnter
        {
            get { return loadOnEnter; }
            set { loadOnEnter = value; }
        }



        /// <summary>
        /// Na wejście - wczytuje jeżeli przewidziane - LoadOnEnter
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            // The base call comes first, so Enter subscribers run before the reload.
            base.OnEnter(e);

            if (LoadOnEnter)
            {
                ReadDataHR();
            }
        }

        [Obsolete("Obecnie metoda jest juz nieużywana. Metoda była kiedyś wołana z DaltedorMasterContainer.")]
        [ObsoleteFrom("12.0.42.0")]
        public virtual void OnControlEntered()
        {
            if (LoadOnEnter)
            {
                ReadDataHR();
            }
        }

        [Obsolete("Obecnie metoda jest już nieużywana. Metoda była kiedyś wołana z DaltedorMasterContainer.")]
        [ObsoleteFrom("12.0.42.0")]
        public virtual DialogResult OnLeavingControl()
        {
            // Always allows leaving.
            return DialogResult.OK;
        }


        // On by default: data is read on the first Load unless this is turned off before the
        // control loads.
        private bool readOnLoad = true;



        /// <summary>
        /// Ladowanie - wczytuje jeżeli przewidziane - ReadOnLoad
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (ReadOnLoad)
            {
                ReadDataHR();
            }
        }


        public bool ReadOnLoad
        {
            get { return readOnLoad; }
            set { readOnLoad = value; }
        }

        protected bool RowChangeEventsLocked
        {
            // The counter nests: each LockRowChangeEvents needs its own UnlockRowChangeEvents
            // before row-change events and delayed synchronization resume.
            get { return lockRowChangeEvents > 0; }
        }

        private int lockRowChangeEvents = 0;

        protected void LockRowChangeEvents()
        {
            ++lockRowChangeEvents;
        }


        protected void UnlockRowChangeEvents()
        {
            // Extra unlock calls are absorbed, so the counter never goes below zero.
            if (lockRowChangeEvents > 0)
            {
                --lockRowChangeEvents;
            }
        }

        /// <summary>
        /// Opóźnienie (ms) reakcji na zmianę wybranego wiersza w masterze
        /// </summary>
        public int ItemSelectionDelay
        {
            // The default is 50 ms, set in InitializeComponent. The setter writes straight to
            // Timer.Interval, which rejects values below 1.
            get { return m_Timer.Interval; }
            set { m_Timer.Interval = value; }
        }

        /// <summary>
        /// Timer do wykrywania zmiany wiersza w masterze
        /// </summary>
        private Timer m_Timer;

        /// <summary>
        /// Reakcja na upływ określonego czasu po zmienie wybranego wierszu w masterze
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each burst of row changes produce exactly one tick.
            m_Timer.Stop();

            // Without a window handle the tick is dropped, and the pending synchronization with
            // it.
            if (IsHandleCreated)
                Invoke(new MethodInvoker(this.OnCurrentRowChangedDelayed));
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object CurrentRow
        {
            get
            {
                return m_CurrentRow;
            }
            set
            {
                // Detects a change in both directions, including null to row and row to null. Rows
                // that compare Equal are treated as no change and raise nothing.
                if ((m_CurrentRow != null && !m_CurrentRow.Equals(value)) ||
                    (value != null && !value.Equals(m_CurrentRow)))
                {
                    // For a change from row A to row B: LeavingMasterItem is asked about A,
                    // EnteringMasterItem about B, then B is stored and OnCurrentRowChanged gets A.
                    // If either check refuses, the row stays A.
                    if (MayLeaveCurrentRow() && MayEnterRow(value))
                    {
                        try
                        {
                            // The lock is held during OnCurrentRowChanged. A CurrentRow assignment
                            // made from inside it, for example in SetCurrentRowFocus, therefore
                            // skips the leaving and entering events.
                            LockRowChangeEvents();

                            object oldRow = m_CurrentRow;
                            m_CurrentRow = value;
                            // Called from another thread, the change is marshalled to the UI
                            // thread synchronously. The return still passes through finally, which
                            // releases the lock.
                            if (InvokeRequired && IsHandleCreated)
                            {
                                Invoke(() => { OnCurrentRowChanged(oldRow); });
                                return;
                            }

                            OnCurrentRowChanged(oldRow);
                        }
                        finally
                        {
                            UnlockRowChangeEvents();
                        }
                    }
                }
            }
        }

        private void OnCurrentRowChanged(object oldRow)
        {
            // Stop followed by Start restarts the countdown, so the delay is measured from the
            // last change in a burst.
            m_Timer.Stop();

            if (m_CurrentRow != null)
            {
                SetCurrentRowFocus();
            }

            // Counting from zero, the first two changes in a burst only restart the timer. The
            // third and each later change disable every toolbar item until the delayed handler's
            // ManageToolStripState enables them again. Exceptions while disabling are swallowed.
            if (currentRowChanges > 1)
            {
                try
                {
                    List<IDaltedorToolStripItem> list;
                    list = GetToolbarItems();
                    if (list != null)
                    {
                        foreach (IDaltedorToolStripItem btn in list)
                            btn.Enabled = false;
                    }
                }
                catch { }
            }
            ++currentRowChanges;
            m_Timer.Start();
        }
        // Reset only in OnCurrentRowChangedDelayed, and only when row-change events are not
        // locked.
        private int currentRowChanges;

        private object m_CurrentRow;

        public void OnCurrentRowChangedDelayed() //Ten fragment jest wołany przez Timer
        {
            // While locked, a tick neither synchronizes nor resets the burst counter, so toolbar
            // items disabled during the burst stay as they are.
            if (!RowChangeEventsLocked)
            {
                currentRowChanges = 0;

                ManageToolStripState();

                SynchronizeClients();
            }
        }

        /// <summary>
        /// Synchronizuje informacje pomiędzy UI-kami . Wołany jak zmienia się bieżący wiersz w masterze
        /// </summary>
        public virtual void SynchronizeClients()
        {
            // Sends _SelectRow for the control's data object, but only when master synchronization
            // is enabled. The result goes to HandleResult.
            if (IsMasterSynchronizationEnabled())
                HandleResult(SynchronizeClients(GetDataName(ControlDataObject), DaltedorManagedControl._SelectRow, PrepareDataSupplierParameters()));
        }

        // Empty hook, called only when the new current row is not null.
        protected virtual void SetCurrentRowFocus()
        { }

        public override bool MayDelete(out string outMsg)
        {
            // Deleting also requires a current row, on top of the base conditions.
            return base.MayDelete(out outMsg) && CurrentRow != null;
        }


        public override bool MayUse(out string outMsg)
        {
            // No message is given, so ManageToolStripState falls back to the Use button's caption
            // as its tooltip.
            outMsg = null;
            return CurrentRow != null;
        }

        /// <summary>
        /// Statusy przycisków uwzględniają obecność masterów
        /// </summary>
        public override void ManageToolStripState()
        {
            // The base states are set first, then the master's buttons. The filter and close
            // buttons are always enabled here.
            base.ManageToolStripState();

            if (m_ButtonFilterPopup != null)
            {
                m_ButtonFilterPopup.Enabled = true;
            }

            if (m_ButtonUse != null)
            {
                string msg;
                m_ButtonUse.Enabled = MayUse(out msg);
                // An empty message falls back to the caption without its accelerator mark, so "&X"
                // is shown as "X".
                m_ButtonUse.ToolTipText = string.IsNullOrEmpty(msg) ? m_ButtonUse.Caption.Replace("&", "") : msg;
            }

            if (m_ButtonClose != null)
            {
                m_ButtonClose.Enabled = true;
            }

            if (m_ButtonDetails != null)
            {
                m_ButtonDetails.Enabled = true;

                if (ParentUI != null)
                {
                    if (ParentUI is IMasterDetailControl)
                    {
                        m_ButtonDetails.Checked = (ParentUI as IMasterDetailControl).AreDetailsVisible;
                    }
                    else
                    {
                        m_ButtonDetails.Checked = true;
                    }

                }
                else
                {
                    m_ButtonDetails.Checked = true;
                }
            }
        }

        /// <summary>
        /// Event "Opuszczam Row"
        /// </summary>
        [Obsolete("Proszę nie używać. Ten event będzie w przyszłości usunięty")]
        [ObsoleteFrom("12.0.20.0")]
        public event AcceptActionHandler LeavingMasterItem;

        /// <summary>
        /// Event "Wchodzę do Row"
        /// </summary>
        [Obsolete("Proszę nie używać. Ten event będzie w przyszłości usunięty")]
        [ObsoleteFrom("12.0.20.0")]
        public event AcceptActionHandler EnteringMasterItem;
        /// <summary>
        /// Event "Usuwam Row"
        /// </summary>
        [Obsolete("Proszę nie używać. Ten event będzie w przyszłości usunięty")]
        [ObsoleteFrom("12.0.20.0")]
        public event AcceptActionHandler DeletingMasterItem;

        /// <summary>
        /// Wywołuje event opuszczania bieżącego wiersza
        /// </summary>
        /// <returns>If not OK/Yes - cancel leaving the current row</returns>
        protected virtual DialogResult InvokeLeavingMasterItem()
        {
            // The event is skipped, and OK returned, while events are locked, when there are no
            // subscribers, or when ValidatePropertyCurrentRow rejects the current row. Otherwise
            // the status the subscribers put in the event args is returned.
            if (!RowChangeEventsLocked && LeavingMasterItem != null && ValidatePropertyCurrentRow(CurrentRow))
            {
                AcceptActionEventArgs e = new AcceptActionEventArgs(CurrentRow, PrepareDataSupplierParameters());
                LeavingMasterItem(this, e);
                return e.Status;
            }
            return DialogResult.OK;
        }

        protected virtual bool ValidatePropertyCurrentRow(object p)
        {
            // Overridable check; by default any non-null row lets the leaving event fire.
            return p != null;
        }

        /// <summary>
        /// Wywołuje event wchodzenia do wiersza
        /// </summary>
        /// <returns>If not OK/Yes - cancel entering the row</returns>
        protected virtual DialogResult InvokeEnteringMasterItem(object masterItem)
        {
            // The event is skipped, and OK returned, while events are locked, without subscribers,
            // or for a null row.
            if (!RowChangeEventsLocked && EnteringMasterItem != null && masterItem != null)
            {
                AcceptActionEventArgs e = new AcceptActionEventArgs(masterItem, PrepareDataSupplierParameters());
                EnteringMasterItem(this, e);
                return e.Status;
            }
            return DialogResult.OK;
        }

        /// <summary>
        /// Wywołuje event usuwania bieżącego wiersza
        /// </summary>
        /// <returns>If not OK/Yes - cancel deleting the row</returns>
        protected virtual DialogResult InvokeDeletingMasterItem()
        {
            // Unlike the leaving and entering events, this one is not suppressed by the row-change
            // lock.
            if (DeletingMasterItem != null && CurrentRow != null)
            {
                AcceptActionEventArgs e = new AcceptActionEventArgs(CurrentRow, PrepareDataSupplierParameters());
                DeletingMasterItem(this, e);
                return e.Status;
            }
            return DialogResult.OK;
        }


        /// <summary>
        /// Event "Usunięto element z mastera"
        /// </summary>
        [Obsolete("Proszę nie używać. Ten event będzie w przyszłości usunięty")]
        [ObsoleteFrom("12.0.20.0")]
        public event NotifyActionHandler MasterItemDeleted;
        protected virtual void InvokeMasterItemDeleted(int id)
        {
            // Carries the deleted item's id together with the current supplier parameters.
            if (MasterItemDeleted != null)
            {
                NotifyActionEventArgs e = new NotifyActionEventArgs(id, PrepareDataSupplierParameters());
                MasterItemDeleted(this, e);
            }
        }

        /// <summary>
        /// Pytanie, czy mozna opuścić current row w masterze
        /// </summary>
        /// <returns>Pytanie, czy mozna opuścić current row w masterze</returns>
        protected virtual bool MayLeaveCurrentRow()
        {

            try
            {
                // With no current row there is nothing to leave, so leaving is allowed. Only OK
                // and Yes let the change go on.
                if (CurrentRow != null)
                {
                    switch (InvokeLeavingMasterItem())
                    {
                        case DialogResult.OK:
                        case DialogResult.Yes:
                            break;
                        default:
                            return false;
                    }
                }
            }
            catch
            {
            }
            // An exception from the leaving check is swallowed and leaving is still allowed.
            // MayEnterRow refuses on an exception instead.
            return true;
        }

        /// <summary>
        /// Pytanie, czy moze wejść do row w masterze
        /// </summary>
        /// <returns>Pytanie, czy mozna wejsc do row w masterze</returns>
        protected virtual bool MayEnterRow(object row)
        {
            try
            {
                // A null target row always passes; otherwise only OK and Yes from the entering
                // event allow entry.
                if (row != null)
                {
                    switch (InvokeEnteringMasterItem(row))
                    {
                        case DialogResult.OK:
                        case DialogResult.Yes:
                            break;
                        default:
                            return false;
                    }
                }
            }
            catch
            {
                // An exception from the entering check refuses the row change.
                return false;
            }
            return true;
        }

        [Obsolete("Proszę używać metody AskMayDelete()")]
        [ObsoleteFrom("12.0.20.0")]
        protected virtual bool MayDeleteCurrentRow()
        {
            // Delegates to AskMayDelete, so overriding AskMayDelete changes this method's result
            // as well.
            return AskMayDelete();
        }

        protected override bool AskMayDelete()
        {
            try
            {
                // With no current row this returns true without asking. An exception from the base
                // check counts as a refusal.
                if (CurrentRow != null)
                {
                    return base.AskMayDelete();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes m_Timer, which InitializeComponent registered
            // with it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 50;
            this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            // 
            // DaltedorMasterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "DaltedorMasterControl";
            this.Size = new System.Drawing.Size(234, 279);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
