/*
 * A Windows Forms base control that runs a data lifecycle (new, read, validate, write, cancel)
 * over its own data object and then over every direct child control implementing
 * IDaltedorCompositeDataControl2. Each operation wraps its parameters in a fresh instance, adds
 * values bound from this control's attributed members, calls the subscribed handlers in order, and
 * then cascades the same parameters to the children. m_CurrentOperation blocks a new, read, write
 * or cancel call from starting while another is marked as running. Change notifications that
 * arrive while busy, or before the handle exists, are queued in m_DataChangedParametersList, and a
 * full ReadData clears that queue. The "HR" wrappers run an operation and report its result to the
 * user through HandleResult. When the parent form changes, handlers are hooked onto its closing
 * events, and OnClosing decides from the unsaved-change state whether the form may close.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Reflection;
using Lorvomex.Common.UI.Platform;
using Lorvomex.Common.Resources;
using PrilaDex.Common.Styles.Generic;
using Lorvomex.Common.UI.Controls.Engine.Common;


namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// The help-provider container members below (Add, Remove, Components, Container) all act on
    /// the private components container, which also holds the help provider and any assigned data
    /// supplier.
    /// </summary>
    [ToolboxBitmap(typeof(UserControl))]
    [ToolboxItem(true)]
    public class DaltedorUIControl : DaltedorUIBaseControl, IDaltedorCompositeDataControl2, IDaltedorDataTarget, INestedContainer, IDaltedorParametrizedObject, IAmDataViewProvider, IDaltedorHelpTarget, IDaltedorWindowName, IDynamicHelpProvider
    {

        #region Logic members

        /// <summary>
        /// Czas utworzenia kontrolki
        /// </summary>
        private DateTime ConstructionDateTime = DateTime.Now;

        /// <summary>
        /// Flaga określa czy kontrolka znajduje się w trybie projektowania.
        /// </summary>
        protected bool DesignTime
        {
            get
            {
                // LicenseManager.UsageMode is used here rather than Component.DesignMode, because
                // DesignMode only becomes true once the control is sited, so it still reads false
                // inside constructors.
                return (LicenseManager.UsageMode == LicenseUsageMode.Designtime);
            }
        }

        /// <summary>
        /// Etykieta wykorzystywana przy wyświetlaniu błędów walidacji oraz pomoc kontekstowa
        /// </summary>
        public string Label
        {
            get { return m_label; }
            set
            {
                m_label = value;
            }
        }
        /// <summary>
        /// Hidden from designer serialization, so the default held in m_cccstyle
        /// (AskForSaveDataAndProceed) applies unless code sets it. AllowProceedWithDataChanges
        /// branches on this value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChangesCancelConfirmationStyle ChangesCancelStyle
        {
            get { return m_cccstyle; }
            set { m_cccstyle = value; }
        }


        /// <summary>
        /// Keeps the last operation that was started, even after it has finished. CancelChanges()
        /// reads it to decide whether to re-read after discarding a new record.
        /// </summary>
        protected OperationType m_LastOperation = OperationType.None;
        /// <summary>
        /// None when idle. NewData, ReadData, WriteData and CancelChanges return an empty result
        /// without doing any work while this is not None. DataChanged queues a notification instead
        /// of reading unless the value is None or ReadData.
        /// </summary>
        protected OperationType m_CurrentOperation = OperationType.None;

        /// <summary>
        /// Every HelpProviderFake setter has an empty body, so any help calls made through this
        /// field do nothing.
        /// </summary>
        [Obsolete("W kodzie Designera nie powinno być m_hp.SetShowHelp gdyż pomocą zarządza atrybut klasy DaltedorHelpSettings. W szczególnych przypadkach proszę używać property HelpProvider")]
        protected HelpProviderFake m_hp;
        /// <summary>
        /// HelpProvider dla Kontrolek obsługujący pomoc context-sentitive na kontrolkach.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public HelpProvider HelpProvider
        {
            get
            {
                // Returns the DaltedorHelpProvider created in the constructor. That provider is
                // also registered in components, so it is disposed together with them.
                return m_HelpProvider;
            }
        }

        /// <summary>
        /// Pending change notifications, accessed under a lock on the list itself. A notification
        /// that is already present according to Contains is not added a second time. A null entry
        /// can be queued.
        /// </summary>
        List<DataChangedParameters> m_DataChangedParametersList = new List<DataChangedParameters>();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ReadDataNeeded
        {
            // Stays true from the first queued notification until a ReadData whose parameters
            // carry no DataChangedParameters clears the list.
            get { return m_DataChangedParametersList.Count > 0; }
        }

        /// <summary>
        /// Counts asynchronous ReadData handler calls that are still in flight.
        /// ReadDataFromEventSubscribs increments it, and GetAsyncResult decrements it, never going
        /// below zero. It is volatile so that HasAnActiveSearch reads a current value.
        /// </summary>
        protected volatile int ReaderThreadsCounter = 0;
        /// <summary>
        /// Starts signalled. It is reset when the counter goes from 0 to 1 and set again once the
        /// last asynchronous call completes, or when that completion finds the control disposed.
        /// </summary>
        protected ManualResetEvent ReaderThreadsWaitHandle = new ManualResetEvent(true);



        /// <summary>
        /// Shown by ConfirmCancelDataChangesDlg, only when Verbose is true.
        /// </summary>
        protected string cancelConfirmationInfo = ControlsResources.RUSureCancelChanges;
        /// <summary>
        /// Pytanie zadawane przy anulowaniu zmian jeżeli istnieją nie zapamiętane zmiany w danych 
        /// </summary>
        public string CancelConfirmationInfo
        {
            get { return cancelConfirmationInfo; }
            set { cancelConfirmationInfo = value; }
        }

        protected string cancelConfirmationTitle = ControlsResources.DataWasChanged;
        /// <summary>
        /// Nagłówek okna dialogowego zawierającego pytanie zadawane przy anulowaniu zmian jeżeli istnieją nie zapamiętane zmiany w danych 
        /// </summary>
        public string CancelConfirmationTitle
        {
            get { return cancelConfirmationTitle; }
            set { cancelConfirmationTitle = value; }
        }

        /// <summary>
        /// Shown by ConfirmSaveDataAndProceedDlg, only when Verbose is true. That dialog offers
        /// Yes, No and Cancel.
        /// </summary>
        protected string saveDataConfirmationInfo = ControlsResources.WantSaveChanges;
        /// <summary>
        /// Pytanie zadawane przy operacji wymagającej przejścia do innego dokumentu w logice biznesowej
        /// (alternatywnie można wykorzystac cancelChangesStyle = AskForSaveDataAndProceed)
        /// </summary>
        public string SaveDataConfirmationInfo
        {
            get { return saveDataConfirmationInfo; }
            set { saveDataConfirmationInfo = value; }
        }

        protected string saveDataConfirmationTitle = ControlsResources.DataWasChanged;
        ///  <summary>
        /// Nagłówek okna dialogowego zawierającego pytanie zadawane przy operacji wymagającej 
        /// przejścia do innego dokumentu w logice biznesowej
        /// (alternatywnie można wykorzystac CancelChangesStyle = AskForSaveDataAndProceed)
        /// </summary>
        public string SaveDataConfirmationTitle
        {
            get { return saveDataConfirmationTitle; }
            set { saveDataConfirmationTitle = value; }
        }
        /// <summary>
        /// A result whose ResultData contains this key is never shown by _HandleResult, whatever
        /// its state.
        /// </summary>
        public const string ResultDataKey_Handled = "Handled";

        /// <summary>
        /// When this is false, no dialogs appear. Both confirm dialogs answer No, so under
        /// AskForSaveDataAndProceed the changes are silently cancelled. Under
        /// AskForLeaveEditableDataAndCancelOperation the operation is silently refused.
        /// _HandleResult also shows nothing.
        /// </summary>
        public bool Verbose
        {
            get { return verbose; }
            set { verbose = value; }
        }

        protected bool verbose = true;

        #region HelpProvider implementation
        public void Add(System.ComponentModel.IComponent component, string name)
        {
            // This is the same container that the DataSupplier setter adds to and that
            // Dispose(true) disposes, so a component added here is disposed with the control.
            components.Add(component, name);
        }
        public void Add(System.ComponentModel.IComponent component)
        {
            components.Add(component);
        }
        public System.ComponentModel.ComponentCollection Components
        {
            get
            {
                // Exposes the contained components, which include the help provider and any data
                // supplier. ProvidedDataViews scans this list.
                return components.Components;
            }
        }
        public void Remove(System.ComponentModel.IComponent component)
        {
            components.Remove(component);
        }


        #endregion
        #region Properties implementation
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [System.Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public bool InformAboutColorSchemeChange = false;
        #endregion
        #endregion

        #region Control infrastructure overrides

        /// <summary>
        /// Passes straight through to the base. The override only hides the property from
        /// serialization and the property grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public override ErrorProvider ErrorProvider
        {
            get
            {
                return base.ErrorProvider;
            }
        }

        /// <summary>
        /// Like ForeColor below, this passes through unchanged but is hidden from designer
        /// serialization, so designer code never stores colours for this control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        #endregion

        #region Desginer support

        public IContainer Container
        {
            // Implements INestedContainer by exposing the private components container created in
            // the constructor.
            get { return components; }
        }

        public Size PreferredSize
        {
            // This declaration hides the base Control.PreferredSize, which layout computes. This
            // one simply returns whatever value was last stored.
            get { return m_PreferredSize; }
            set { m_PreferredSize = value; }
        }

        /// <summary>
        /// True only while FParametersHelper.LoadObjectParameters runs inside OnLoadParameters.
        /// Derived setters can check it to tell restored values apart from edits.
        /// </summary>
        protected bool IsLoadingObjectParameters;

        /// <summary>
        /// Proxy do obiektu Komponent bieżącej kontrolki
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DaltedorUIControl ParentUI
        {
            // Plain storage. Nothing in this class reads ParentUI.
            get { return m_ParentUI; }
            set { m_ParentUI = value; }
        }

        private string ReadableLifetimeUniqueIdentifier
        {
            get
            {
                // Combines the type name, the long time string and the raw Millisecond value,
                // which is not zero-padded. For example, a millisecond value of 5 yields ".5", not
                // ".005".
                return string.Concat(GetType().Name, ", ", ConstructionDateTime.ToLongTimeString(), ".", ConstructionDateTime.Millisecond);
            }
        }

        public DaltedorUIControl()
        {
            // LicenseManager is checked directly because DesignMode is not yet valid inside a
            // constructor.
            bool dm = LicenseManager.UsageMode == LicenseUsageMode.Designtime;

            if (dm)
            {
                // Opens a server session only in the designer and only if none is open, so that
                // server-dependent constructor code still works there. A failure goes through
                // EVRIVIKUtility.Verify.
                if (!FCommonServer.CurrentSessionOpened)
                {
                    string dmsid;
                    EVRIVIKUtility.Verify(FCommonServer.OpenSession("DesignMode", true, false, out dmsid));
                }
            }

            // The matching ControlWaiter.Release calls happen at the end of each data operation
            // and in OnVisibleChanged when Visible becomes true.
            ControlWaiter.Wait();

            // The help provider exists before HelpHelper.ApplyHelpSettings receives this control.
            // components is still null at that point and only gets the provider on the lines
            // below.
            m_HelpProvider = new DaltedorHelpProvider();
            EVRIVIKUtility.Verify(HelpHelper.ApplyHelpSettings(this));

            // components must exist before InitializeComponent runs and before any DataSupplier is
            // assigned. The setter skips container registration when components is null.
            components = new System.ComponentModel.Container();
            components.Add(m_HelpProvider);
            InitializeComponent();
            // UserPaint together with AllPaintingInWmPaint and double buffering makes all painting
            // happen in WM_PAINT into an off-screen buffer, which reduces flicker on resize.
            SetStyle(ControlStyles.ContainerControl
            	| ControlStyles.UserPaint
            	| ControlStyles.ResizeRedraw
            	| ControlStyles.AllPaintingInWmPaint
            	| ControlStyles.DoubleBuffer
                | ControlStyles.OptimizedDoubleBuffer, true);

            this.DoubleBuffered = true;

            // Context subscriptions are made only at run time, so controls created in the designer
            // never subscribe.
            if (!dm)
            {
                BindToContext();
            }

            // At this point both Parent and m_WindowName are null, so GetWindowName returns
            // ControlsResources.NotSet. The first real name is reported through OnParentChanged.
            this.ParentChanged += OnParentChanged;
            m_LastWindowName = GetWindowName();
        }

        #endregion

        ~DaltedorUIControl()
        {
            // Dispose(false) skips OnStoreParameters and leaves components undisposed. Only base
            // cleanup runs on this path.
            Dispose(false);
        }

        public override string ToString()
        {
            // Calling IsDataChanged(null) walks the child controls and may call overrides, so
            // ToString is not a cheap call.
            return string.Join(", ", new string[]
            {
                this.GetType().Name,
                "Created=" + Created.ToString(),
                "IsDisposed=" + IsDisposed.ToString(),
                "WindowName=" + GetWindowName(),
                "IsHandleCreated=" + IsHandleCreated.ToString(),
                "Visible=" + Visible.ToString(),
                "IsDataChanged=" + IsDataChanged(null).ToString()
            });
        }

        #region Other routines

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // This runs on every change to visible. ParentChanged only fires for a direct parent
            // change, so rechecking here catches the case where an ancestor was moved onto a form
            // later.
            if (Visible)
            {
                ControlWaiter.Release();
                CheckIfParentFormChanged();
            }
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            // Adds nothing to the base validation.
            base.OnValidating(e);
        }

        #region Making It All Work
        // Summary:
        //     When overridden in a derived class, gets the control that is the accept button
        //     for the form.
        //
        // Returns:
        //     An System.Windows.Forms.IButtonControl that represents the control that is the
        //     accept button for the form.
        public virtual IButtonControl AcceptButton()
        {
            // Base returns null. Derived controls override this to nominate the button the hosting
            // form should treat as accept.
            return null;
        }
        //
        // Summary:
        //     When overridden in a derived class, gets the control that is the cancel button
        //     for the form.
        //
        // Returns:
        //     An System.Windows.Forms.IButtonControl that represents the control that is the
        //     cancel button for the form.
        public virtual IButtonControl CancelButton()
        {
            // Base returns null. Overrides nominate the hosting form's cancel button.
            return null;
        }

        public event EventHandler ActivateRequired;
        /// <summary>
        /// Raises ActivateRequired with EventArgs.Empty and does nothing when there are no
        /// subscribers.
        /// </summary>
        public void OnActivateRequired()
        {
            if (ActivateRequired != null)
            {ActivateRequired(this, EventArgs.Empty);}
        }
        //The basic idea is as follows: Before you deactivate a control,
        //you need to ensure that the information that the control contains is validated (ensuring it is correct)
        //and saved (committing it to the back-end store). There are three things that you can do:
        //commit, revert, or cancel.
        public virtual bool CanDeactivate()
        {
            // Refuses deactivation only when data is changed and the confirmation refuses. For
            // example, with AskForLeaveEditableDataAndCancelOperation and the answer No, this
            // returns false.
            if (IsDataChanged(null))
            {
                if (!AllowProceedWithDataChanges())
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        protected override void Select(bool directed, bool forward)
        {
            // Passes straight to the base.
            base.Select(directed, forward);
        }

        #endregion

        #region Context support

        private void BindToContext()
        {
            // Attributes on base types count because inherit is true. Every attribute subscribes
            // the same OnContextElementChanged handler.
            foreach (ContextClientAttribute attr in GetType().GetCustomAttributes(typeof(ContextClientAttribute), true))
            {
                EVRIVIKUtility.Verify(FContext.SubscribeForValueChanges(new ContextChangedEvHandler(OnContextElementChanged), attr.ContextKey, attr.ContextName, attr.DispatchDelay, attr.Priority, attr.FloodControl));
                // Keys have the form "ContextName->ContextKey". SortedDictionary.Add throws
                // ArgumentException on a duplicate, so two attributes with the same name and key
                // make the constructor throw.
                clients.Add(attr.ContextName + "->" + attr.ContextKey, attr);
            }
        }

        /// <summary>
        /// Context changes are routed to properties by name. Non-public instance properties count
        /// as well.
        /// </summary>
        protected virtual void OnContextElementChanged(object sender, ContextEventArgs args)
        {
            Type t = this.GetType();
            ContextClientAttribute attr;

            // The lookup key is built the same way BindToContext built it. Changes for a context
            // or key this type did not subscribe to are ignored.
            if (clients.TryGetValue(args.Context + "->" + args.Key, out attr))
            {
                PropertyInfo p = t.GetProperty(attr.ClientProperty,
                    BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

                // Sets the property only if it exists, is writable, the value is non-null and the
                // value's type fits the property. For example, a string sent to an int property is
                // silently skipped, and null is never propagated.
                if (p != null && p.CanWrite && args.Value != null && p.PropertyType.IsAssignableFrom(args.Value.GetType()))
                {
                    p.SetValue(this, args.Value, null);
                }
            }
        }

        /// <summary>
        /// Maps "ContextName-&gt;ContextKey" to the attribute that subscribed to it. BindToContext
        /// fills it, and OnContextElementChanged reads it.
        /// </summary>
        private SortedDictionary<string, ContextClientAttribute> clients = new SortedDictionary<string, ContextClientAttribute>();

        #endregion

        #region IDaltedorCompositeDataControl2 Members

        #region Generic data operations interface
        private IDaltedorDataSupplier dataSupplier = null;

        #region Server object events

        /// <summary>
        /// Each event's handlers are called one at a time in invocation order. In synchronous mode,
        /// a failing result stops the remaining NewData, ReadData, ValidateData and WriteData
        /// handlers, but every CancelChanges handler runs.
        /// </summary>
        public event NewDataEventHandler NewDataEvent;
        public event ReadDataEventHandler ReadDataEvent;
        public event WriteDataEventHandler WriteDataEvent;
        public event ValidateDataEventHandler ValidateDataEvent;
        public event CancelChangesEventHandler CancelChangesEvent;
        #endregion

        #region IsDataChanged to check if parent control is in closing
        public bool IsAnyParentInClosing()
        {
            // Checks this control's own state first, then a DaltedorForm parent's IsInClosing,
            // then the enclosing DaltedorUIControls.
            if (Closing || Disposing || IsDisposed)
            {
                return true;
            }
            if (ParentForm is DaltedorForm sf)
            {
                if (sf.IsInClosing)
                {
                    return true;
                }
            }
            // The own Disposing and IsDisposed checks already failed above, so inside this loop an
            // ancestor counts as closing only through its Closing flag.
            for (Control parent = Parent; parent != null; parent = parent.Parent)
            {
                if (parent is DaltedorUIControl pUI)
                {
                    // Once an enclosing DaltedorUIControl is found closing, this control is marked
                    // closing too, so later checks return true without walking the parents again.
                    if (pUI.Closing || Disposing || IsDisposed)
                    {
                        // The flag set here stays true until OnLoad or a refused OnClosing resets
                        // it.
                        Closing = true;
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region OnDataChanged
        /// <summary>
        /// Called by a data supplier when the underlying data of the data supplier has been changed and 
        /// this data needs to be refreshed.
        /// </summary>
        /// <param name="dataChangedParams"><see cref="Lorvomex.Common.Defs.DataChangedParameters">DataChangedParameters</see> that
        /// give some details about who noticed the change in the data into which neighborhood. Usually not used.</param>
        public IResult OnDataChanged(DataChangedParameters dataChangedParams)
        {
            // During closing, the notification is neither queued nor read. The caller gets back a
            // fresh result that records no error.
            CResult accResult = CResult.New(ControlsResources.OnDataChanged);

            if(IsAnyParentInClosing())
            {
                return accResult;
            }
            return DataChanged(dataChangedParams);
        }

        [Obsolete("Używaj metody DataChanged")]
        protected virtual IResult _OnDataChanged(DataChangedParameters dataChangedParams)
        {
            // Forwards to DataChanged.
            return DataChanged(dataChangedParams);
        }

        /// <summary>
        /// Either reads now or queues the notification for later, depending on the operation state
        /// and whether the handle exists.
        /// </summary>
        protected virtual IResult DataChanged(DataChangedParameters dataChangedParams)
        {
            CResult accResult = CResult.New(ControlsResources.OnDataChanged);
            try
            {
                // A read proceeds only when the handle exists and the control is idle or already
                // reading. For example, a notification that arrives during WriteData is queued and
                // ReadDataNeeded turns true.
                if ((((m_CurrentOperation == OperationType.None) || (m_CurrentOperation == OperationType.ReadData)) && IsHandleCreated)
                    == false)
                {
                    lock (m_DataChangedParametersList)
                    {
                        if (!m_DataChangedParametersList.Contains(dataChangedParams))
                        {
                            m_DataChangedParametersList.Add(dataChangedParams);
                        }
                    }
                    return accResult;
                }
                ReadDataParameters readParams = null;
                if (dataChangedParams != null)
                {
                    // While the user has unsaved edits, a remote notification is dropped rather
                    // than queued. Because of this a remote change never triggers the save or
                    // cancel prompt that ReadData would raise.
                    if (IsDataChanged(null) == true && dataChangedParams.DataChangedEventArgs != null && dataChangedParams.DataChangedEventArgs.RemoteNotification != null)
                    {
                        return accResult;
                    }
                    // Wraps the notification so that ReadData skips the queue clearing, which only
                    // happens for reads that carry no DataChangedParameters.
                    readParams = new ReadDataParameters();
                    readParams.DataChangedParameters = dataChangedParams;
                }
                // Marshals to the UI thread, because ReadData sets control properties. If the
                // current operation is ReadData, the nested ReadData returns without reading
                // because m_CurrentOperation is not None.
                if (InvokeRequired && (IsHandleCreated))
                {
                    accResult.Check((IResult)Invoke(new ReadDataDelegate(ReadData), readParams));
                }
                else
                {
                    accResult.Check(ReadData(readParams));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are recorded in the result rather than rethrown to the data supplier
                // that sent the notification.
                accResult.Add(ex);
            }
            return accResult;
        }
        #endregion
        #region Data supplier and data object

        /// <summary>
        /// Dostawca danych dla kontrolki, pośrednik wymiany danych pomiędzy kontrolką a serwisami biznesowymi
        /// </summary>
        [Category("Data"),
        Description("Dostawca danych dla kontrolki, pośrednik wymiany danych pomiędzy kontrolką a serwisami biznesowymi. Do niego trafiają operacje ReadData, WriteData itd.")]
        public IDaltedorDataSupplier DataSupplier
        {
            get
            {
                return dataSupplier;
            }
            set
            {
                // Detaches the previous supplier first: it unsubscribes the refresh handler,
                // unregisters this control as a target and removes the supplier from components.
                // Assigning the same supplier again therefore leaves exactly one subscription.
                if (dataSupplier != null)
                {
                    dataSupplier.RefreshDataEvent -= new RefreshDataEventHandler(OnAsyncReadDataRefreshGrid);
                    dataSupplier.RemoveDataTarget(this);
                    if (components != null)
                    {
                        // The cast to IComponent throws InvalidCastException for a supplier that
                        // does not implement IComponent.
                        components.Remove((IComponent)dataSupplier);
                    }
                }

                dataSupplier = value;

                if (dataSupplier != null)
                {
                    // After attaching, the new supplier is owned by components and is disposed
                    // when the control is disposed.
                    dataSupplier.AddDataTarget(this);
                    if (components != null)
                    {
                        components.Add((IComponent)dataSupplier);
                    }
                    dataSupplier.RefreshDataEvent += new RefreshDataEventHandler(OnAsyncReadDataRefreshGrid);

                }
            }
        }

        protected virtual IResult OnAsyncReadDataRefreshGrid()
        {
            // Base handler for the supplier's RefreshDataEvent. It does nothing and returns a
            // fresh result. Derived grids override it.
            return CResult.New("DaltedorUIControl.OnAsyncReadDataRefreshGrid");
        }

        /// <summary>
        /// Obiekt powiązany z kontrolką. Zazwyczaj jest to struktura dataset na której operuje kontrolka typu Grid.
        /// </summary>
        protected object ControlDataRefObject = null;

        /// <summary>
        /// Backing field for ControlDataObject. Assign through the property so that
        /// OnControlDataObjectChanged fires.
        /// </summary>
        private object m_ControlDataObject = null;

        protected virtual object ControlDataObject
        {
            get
            {
                return m_ControlDataObject;
            }
            set
            {
                // Compares references. Assigning the same instance again does not trigger the
                // hook.
                if (m_ControlDataObject != value)
                {
                    // The hook runs before the field is updated, so inside it ControlDataObject
                    // still returns the old value, and the new value arrives as newValue.
                    OnControlDataObjectChanged(m_ControlDataObject, value);
                    m_ControlDataObject = value;
                }
            }
        }

        protected virtual object PrepareDataObject()
        {
            // Base has no data object. NewData always replaces ControlDataObject with this value,
            // while ReadData uses it only when ControlDataObject is null.
            return null;
        }

        /// <summary>
        /// Called with the old and new objects just before the field changes. The base does
        /// nothing.
        /// </summary>
        protected virtual void OnControlDataObjectChanged(object oldValue, object newValue)
        {

        }
        #endregion

        #region NewData

        /// <summary>
        /// Creates a new record. The order is: prompt about unsaved data, busy check, prepare the
        /// object, run the handlers, prepare the child parameters, and then call NewData on every
        /// child.
        /// </summary>
        public virtual IResult NewData(NewDataParameters newDataParams)
        {
            CResult accResult = CResult.New(ControlsResources.NewData);

            try
            {
                ControlWaiter.Wait();
                if (IsDataChanged(null))
                {
                    // The unsaved-changes prompt runs before the busy check. A refusal returns a
                    // DaltedorCanceledException in the result.
                    if (!AllowProceedWithDataChanges())
                    {
                        return accResult.Add(new DaltedorCanceledException());
                    }
                }

                if (m_CurrentOperation != OperationType.None)
                {
                    return accResult;
                }
                m_CurrentOperation = m_LastOperation = OperationType.NewData;

                // The data object is always replaced here, even when one already exists.
                ControlDataObject = PrepareDataObject();

                // A new NewDataParameters is built from the caller's object, and that instance is
                // the one extended and passed to handlers and children.
                newDataParams = new NewDataParameters(newDataParams);
                accResult.Accept(AddParametersForDataSupplier(newDataParams));

                if (NewDataEvent != null)
                {
                    // Handlers receive the data object by ref and may swap it. The final value is
                    // stored back only after every handler succeeds. On a failure,
                    // ControlDataObject keeps the prepared object.
                    object rdo = ControlDataObject;

                    foreach (NewDataEventHandler h in NewDataEvent.GetInvocationList())
                    {
                        accResult.Accept(h(ref rdo, newDataParams));
                        if (((bool)accResult) == false)
                        {
                            return accResult;
                        }
                    }
                    ControlDataObject = rdo;
                }

                // A failing child-parameter preparation stops the cascade. Children then receive
                // nothing.
                if (!accResult.Check(PrepareDataSupplierParametersForChildControls(newDataParams)))
                {
                    return accResult;
                }

                // Every child is called and its result accumulated, without stopping on a failure.
                foreach (Control ctrl in Controls)
                {
                    IDaltedorCompositeDataControl2 daltedorCtrl = ctrl as IDaltedorCompositeDataControl2;
                    if (daltedorCtrl != null)
                    {
                        accResult.Accept(daltedorCtrl.NewData(newDataParams));
                    }
                }
            }
            catch (Exception ex)
            {
                accResult.Add(ex);
            }
            finally
            {
                ControlWaiter.Release();
                // The finally block always sets None rather than restoring a saved value, unlike
                // ReadData, WriteData and CancelChanges.
                m_CurrentOperation = OperationType.None;
            }
            return accResult;
        }

        public virtual IResult PrepareDataSupplierParametersForChildControls(DataSupplierParameters dataParams)
        {
            // Base returns a fresh result and changes nothing. Overrides can adjust dataParams
            // before children see them, and a failing result stops the cascade.
            return CResult.New("PrepareDataSupplierParametersForChildControls");
        }
        #endregion
        #region ReadData
        /// <summary>
        /// Lets ReadData and DataChanged marshal ReadData to the UI thread through Invoke.
        /// </summary>
        protected delegate IResult ReadDataDelegate(ReadDataParameters readParams);

        /// <summary>
        /// Flaga określającą czy ostatnio wykonana operacja ReadData zakończyła się sukcesem (return true)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ReadDataMade
        {
            get
            {
                // Set true in ReadData's finally block after every attempt that gets past the
                // thread check, whether the read succeeded or not.
                return m_ReadDataMade;
            }
            set
            {
                m_ReadDataMade = value;
            }
        }
        private bool m_ReadDataMade = false;

        /// <summary>
        /// Cleared when a read starts and stored again on success. CancelChanges() re-reads with it
        /// after discarding a new record.
        /// </summary>
        protected ReadDataParameters m_LastReadParams = null;

        public virtual IResult ReadData(ReadDataParameters readParams) 
        {
            CResult accResult = CResult.New(ControlsResources.ReadData); 

            // Marshals the whole call to the UI thread and returns its result.
            if (InvokeRequired && (IsHandleCreated))
            {
                //Ustawianie właściwości kontrolek powinno się odbywać w wątku głównym a nie w obcym
                return accResult.Check((IResult)Invoke(new ReadDataDelegate(ReadData), readParams));
            }

            // The operation in place on entry is restored in finally, so an early return during
            // another operation leaves that operation's flag untouched.
            OperationType lastOperation = m_CurrentOperation;
            try
            {
                ControlWaiter.Wait();

                using (new CursorScope(this, Cursors.WaitCursor))
                {
                    m_LastReadParams = null;

                    // Unlike NewData, the busy check comes before the unsaved-changes prompt. A
                    // refusal from the prompt returns DaltedorCanceledWarning instead of an
                    // exception.
                    if (m_CurrentOperation != OperationType.None)
                    {
                        return accResult;
                    }
                    if (IsDataChanged(null) == true)
                    {
                        if (!AllowProceedWithDataChanges())
                        {
                            return accResult.Add(new DaltedorCanceledWarning());
                        }
                    }
                    m_CurrentOperation = m_LastOperation = OperationType.ReadData;

                    // The base implementation replaces readParams with a new instance, so
                    // readParams is non-null below. ReadDataFromEventSubscribs depends on that,
                    // because it calls ContainsKey without a null check.
                    accResult.Check(PrepareParamsForReadData(ref readParams));

                    // Keeps an existing data object, such as a DataSet, so that handlers refill it
                    // instead of it being replaced.
                    if (ControlDataObject == null)
                    {
                        ControlDataObject = PrepareDataObject();
                    }

                    // In asynchronous mode this returns before the data arrives, and
                    // GetAsyncResult finishes the work later.
                    accResult.Check(ReadDataFromEventSubscribs(readParams));
                    if ((bool)accResult == false)
                    {
                        return accResult;
                    }


                    if (!accResult.Check(PrepareDataSupplierParametersForChildControls(readParams)))
                    {
                        return accResult;
                    }

                    accResult.Check(ReadData4ChildControlsCascade(readParams));

                    //Czyszczenie DataChangedParamList
                    if (readParams == null || readParams.DataChangedParameters == null)
                    {
                        lock (m_DataChangedParametersList)
                        {
                            if (m_DataChangedParametersList.Count > 0)
                            {
                                m_DataChangedParametersList.Clear();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                accResult.Add(ex);
            }
            finally
            {
                ControlWaiter.Release();
                // Restores the value saved on entry. When the read actually ran, that value was
                // None.
                m_CurrentOperation = lastOperation;
                if ((bool)accResult == true)
                {
                    // Stored only on success, using a new instance built from the prepared
                    // parameters.
                    m_LastReadParams = new ReadDataParameters(readParams);
                }
                ReadDataMade = true;
            }
            return accResult;
        }

        /// <summary>
        /// Dodaje do parametrów operacji ReadData wszystkie parametry ustawione w kontorlce wywołującej operację
        /// </summary>
        /// <returns></returns>
        protected virtual IResult PrepareParamsForReadData(ref ReadDataParameters readParams)
        {
            // Wraps the parameters in a new instance, even when the caller passed null, and adds
            // this control's attribute-bound values to it.
            CResult accResult = CResult.New(ControlsResources.PrepareParamsForReadData);
            readParams = new ReadDataParameters(readParams);
            accResult.Accept(AddParametersForDataSupplier(readParams));
            return accResult;
        }

        /// <summary>
        /// Wywołuje subskrybentów zdarzenia ReadData (synchronicznie lub asynchronicznie).
        /// </summary>
        /// <returns>Rezultat wykonania operacji.</returns>
        protected virtual IResult ReadDataFromEventSubscribs(ReadDataParameters readParams)
        {
            // For each handler, the mode is chosen by whether readParams contains the key "Async".
            CResult accResult = CResult.New(ControlsResources.ReadDataSubscrs);

            if (ReadDataEvent != null)
            {
                object rdo = ControlDataObject;

                foreach (ReadDataEventHandler h in ReadDataEvent.GetInvocationList())
                {
                    if (readParams.ContainsKey("Async") == false)
                    {
                        // Synchronous mode: a failing result stops the remaining handlers. A
                        // handler may swap rdo, but ControlDataObject itself is not reassigned on
                        // this path.
                        accResult.Accept(h(ref rdo, readParams));
                        if (((bool)accResult) == false)
                        {
                            return accResult;
                        }
                        // Records the swapped or null object in ControlDataRefObject, for example
                        // when a handler returns a new DataSet instead of filling the existing
                        // one.
                        if (ControlDataObject != rdo || rdo == null)
                        {
                            ControlDataRefObject = rdo;
                        }
                    }
                    else
                    {
                        // The first in-flight call (counter 0 to 1) resets the wait handle and
                        // calls BeginDataUpdate. Later concurrent calls only increment the
                        // counter.
                        if (Interlocked.Increment(ref ReaderThreadsCounter) == 1)
                        {
                            ReaderThreadsWaitHandle.Reset();
                            BeginDataUpdate();
                        }
                        object sio;
                        // A "SearchItem" entry of any type other than TextSearchItem throws
                        // InvalidCastException here. An empty search text selects readParams as
                        // the callback state, so completion runs a full ReadDataHR.
                        if (readParams != null && readParams.TryGetValue("SearchItem", out sio) && string.IsNullOrEmpty(((TextSearchItem)sio).TextToSearch))
                        {
                            // Obiektem stanu są parametry "readParams" - w GetAsyncResult wywołane zostanie ReadDataHR
                            h.BeginInvoke(ref rdo, readParams,
                                new AsyncCallback(this.GetAsyncResult), readParams);
                        }
                        else
                        {
                            // Obiektem stanu jest "rdo" - w GetAsyncResult zostanie przypisany do ControlDataObject
                            h.BeginInvoke(ref rdo, readParams,
                                    new AsyncCallback(this.GetAsyncResult), rdo);
                        }
                    }
                }
            }
            // Asynchronous calls add nothing to accResult here, so this path reports success as
            // soon as the calls have been queued.
            if ((bool)accResult == true)
            {
                m_LastReadParams = new ReadDataParameters(readParams);
            }
            return accResult;
        }

        protected bool HasAnActiveSearch()
        {
            // True while any asynchronous ReadData handler call has not yet completed.
            return ReaderThreadsCounter > 0;
        }

        protected volatile bool IsUpdated = false;

        /// <summary>
        /// Funkcja wywołana przed rozpoczęciem asynchronicznego pobierania danych.
        /// </summary>
        protected virtual void BeginDataUpdate()
        {
            // Runs when the first asynchronous read starts. Overrides can suspend painting or show
            // progress, and must keep IsUpdated in step.
            IsUpdated = true;
        }

        /// <summary>
        /// Funkcja wywołana po zakończeniu asynchronicznego pobierania danych.
        /// </summary>
        protected virtual void EndDataUpdate()
        {
            // Runs on the UI thread once the last asynchronous read has completed.
            IsUpdated = false;
        }

        private delegate void delGetAsyncResult(IAsyncResult ar);

        /// <summary>
        /// Async callback, called on a worker thread each time an asynchronous handler finishes.
        /// </summary>
        protected virtual void GetAsyncResult(IAsyncResult ar)
        {
            try
            {
                int left = 0;
                // Decrements only while the counter is positive, so a call that finds it at zero
                // sees left as zero. Example with two handlers: the first completion goes to 1 and
                // stops; the second goes to 0 and continues.
                if (ReaderThreadsCounter > 0)
                {
                    left = Interlocked.Decrement(ref ReaderThreadsCounter);
                }
                if (left == 0)
                {
                    if (base.InvokeRequired == true)
                    {
                        if (!IsDisposed)
                        {
                            // The marshalled call finds the counter already at zero, skips the
                            // decrement and therefore takes the UI-thread branch below.
                            base.Invoke(new delGetAsyncResult(GetAsyncResult), new object[] { ar });
                        }
                        else
                        {
                            // The control is disposed, so it only signals waiters and skips all
                            // data work.
                            ReaderThreadsWaitHandle.Set();
                        }
                    }
                    else
                    {
                        if (ar.AsyncState is ReadDataParameters)
                        {
                            // Clears a leftover ReadData flag so that the ReadDataHR below is not
                            // rejected by ReadData's busy check.
                            if (m_CurrentOperation == OperationType.ReadData)
                            {
                                m_CurrentOperation = OperationType.None;
                            }
                            ReadDataHR();
                            EndDataUpdate();
                        }
                        else
                        {
                            EndDataUpdate();
                            // Assigning the state object triggers OnControlDataObjectChanged only
                            // when it is a different instance.
                            if (ControlDataObject != ar.AsyncState)
                            {
                                ControlDataObject = ar.AsyncState;
                            }
                        }
                        ReaderThreadsWaitHandle.Set();
                    }
                }
            }
            catch (ObjectDisposedException ode)
            {
                // Covers a handle or control that was disposed between the checks and the Invoke.
                // The error is traced and the wait handle is left as it was.
                FTrace.TraceError(ode.Message, "DaltedorUIControl.GetAsyncResult");
            }
        }

        protected virtual IResult ReadData4ChildControlsCascade(ReadDataParameters readParams)
        {
            // Passes the same readParams instance to every child and accumulates the results
            // without stopping on a failure.
            CResult accResult = CResult.New(ControlsResources.ReadDataChildCascade);

            foreach (Control ctrl in Controls)
            {
                IDaltedorCompositeDataControl2 daltedorCtrl = ctrl as IDaltedorCompositeDataControl2;
                if (daltedorCtrl != null)
                {
                    accResult.Accept(daltedorCtrl.ReadData(readParams));
                }
            }
            return accResult;
        }
        #endregion
        #region Write data
        /// <summary>
        /// Writes data. The order is: busy check, wrap the parameters, handlers (stopping at the
        /// first failure), child preparation, and then WriteData on every child. No unsaved-changes
        /// prompt is made.
        /// </summary>
        public virtual IResult WriteData(WriteDataParameters writeParams)
        {
            CResult accResult = CResult.New(ControlsResources.WriteData);
            OperationType lastOperation = m_CurrentOperation; 
            try
            {
                ControlWaiter.Wait();
                using (new CursorScope(this, Cursors.WaitCursor))
                {
                    if (m_CurrentOperation != OperationType.None)
                    {
                        return accResult;
                    }

                    m_CurrentOperation = m_LastOperation = OperationType.WriteData;
                    writeParams = new WriteDataParameters(writeParams);

                    accResult.Accept(AddParametersForDataSupplier(writeParams));

                    accResult.Accept(InvokeWriteDataEvents(writeParams));
                    if ((bool)accResult == false)
                    {
                        return accResult;
                    }

                    // A failing child-parameter preparation returns before any child is written.
                    if (accResult.Check(PrepareDataSupplierParametersForChildControls(writeParams)) == false) return accResult;

                    foreach (Control ctrl in Controls)
                    {
                        IDaltedorCompositeDataControl2 daltedorCtrl = ctrl as IDaltedorCompositeDataControl2;
                        if (daltedorCtrl != null)
                        {
                            // Children are written even after an earlier child has failed, and
                            // each result is accumulated.
                            accResult.Accept(daltedorCtrl.WriteData(writeParams));

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                accResult.Add(ex);
            }
            finally
            {
                ControlWaiter.Release();
                m_CurrentOperation = lastOperation;
            }
            return accResult;
        }
        #endregion

        #region ValudateData
        /// <summary>
        /// Validates data. There is no busy check and m_CurrentOperation is never set, so
        /// validation can run during another operation; the finally block only restores the value
        /// captured on entry.
        /// </summary>
        public virtual IResult ValidateData(ValidateDataParameters validateParams)
        {
            CResult accResult = CResult.New(ControlsResources.ValidateData); 
            OperationType currentOperation = m_CurrentOperation;
            try
            {
               ControlWaiter.Wait();
                using (new CursorScope(this, Cursors.WaitCursor))
                {
                    validateParams = new ValidateDataParameters(validateParams);
                    accResult.Accept(AddParametersForDataSupplier(validateParams));

                    if (ValidateDataEvent != null)
                    {
                        foreach (ValidateDataEventHandler h in ValidateDataEvent.GetInvocationList())
                        {
                            // Handlers receive ControlDataObject by value, so they cannot swap it.
                            // The first failure stops the remaining handlers.
                            accResult.Accept(h(ControlDataObject, validateParams));
                            if ((bool)accResult == false)
                            {
                                return accResult;
                            }
                        }
                    }
                    
                    if (accResult.Check(PrepareDataSupplierParametersForChildControls(validateParams)) == false) return accResult;

                    foreach (Control ctrl in Controls)
                    {
                        IDaltedorCompositeDataControl2 daltedorCtrl = ctrl as IDaltedorCompositeDataControl2;
                        if (daltedorCtrl != null)
                        {
                            accResult.Accept(daltedorCtrl.ValidateData(validateParams));
                            // Unlike WriteData and CancelChanges, validation stops at the first
                            // child that fails.
                            if ((bool)accResult == false)
                            {
                                return accResult;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                accResult.Add(ex);
            }
            finally
            {
               ControlWaiter.Release();               
                m_CurrentOperation = currentOperation;
            }
            return accResult;
        }
        #endregion

        #region CancelChanges
        /// <summary>
        /// Cancels changes. Every CancelChangesEvent handler runs even after a failure, and the
        /// accumulated result goes on to the child preparation and the cascade.
        /// </summary>
        public virtual IResult CancelChanges(CancelChangesParameters cancelParams)
        {
            CResult accResult = CResult.New(ControlsResources.CancelChanges); 
            OperationType lastOperation = m_CurrentOperation;
            try
            {
               ControlWaiter.Wait();
                using (new CursorScope(this, Cursors.WaitCursor))
                {
                    if (m_CurrentOperation != OperationType.None)
                    {
                        return accResult;
                    }

                    // m_LastOperation becomes CancelChanges here, which is why CancelChanges()
                    // reads the previous value before calling this overload.
                    m_CurrentOperation = m_LastOperation = OperationType.CancelChanges;
                    cancelParams = new CancelChangesParameters(cancelParams);
                    accResult.Accept(AddParametersForDataSupplier(cancelParams));
                    //Blok wywołania zdarzeń
                    if (CancelChangesEvent != null)
                    {
                        foreach (CancelChangesEventHandler h in CancelChangesEvent.GetInvocationList())
                        {
                            accResult.Accept(h(ControlDataObject, cancelParams));
                        }
                    }

                    if (accResult.Check(PrepareDataSupplierParametersForChildControls(cancelParams)) == false) return accResult;

                    foreach (Control ctrl in Controls)
                    {
                        IDaltedorCompositeDataControl2 daltedorCtrl = ctrl as IDaltedorCompositeDataControl2;
                        if (daltedorCtrl != null)
                        {
                            accResult.Accept(daltedorCtrl.CancelChanges(cancelParams));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                accResult.Add(ex);
            }
            finally
            {
               ControlWaiter.Release();
                m_CurrentOperation = lastOperation;
            }
            return accResult;
        }
        #endregion

        #region IsDataNew
        /// <summary>
        /// Funkcja inspekcji użyta przy podejmowaniu decyzji o dalszym sposobie działania kontrolki
        /// </summary>
        public virtual bool IsDataNew()
        {
            // Recognises IControlData, DataSet and DataTable data objects. Any other type, or
            // null, counts as not new. Child controls are not consulted.
            bool res = false;
            if (ControlDataObject != null)
            {
                if (ControlDataObject is IControlData)
                {
                    res = ((IControlData)ControlDataObject).HasData(DataState.Added);
                }
                else if (ControlDataObject is DataSet)
                {
                    res = ((DataSet)ControlDataObject).HasChanges(DataRowState.Added);
                }
                else if (ControlDataObject is DataTable)
                {
                    // DataTable.GetChanges returns null when nothing matches, hence the null check
                    // before Rows.Count.
                    DataTable dt = ((DataTable)ControlDataObject).GetChanges(DataRowState.Added);
                    res = (dt != null && dt.Rows.Count > 0);
                }
            }
            return res;
        }
        #endregion

        #region IsDataChanged
        /// <summary>
        /// Funkcja inspekcji używana w procesie weryfikacji potrzeby zapamiętania lub cofnięcia zmian w danych
        /// </summary>
        public virtual bool IsDataChanged(IsDataChangedParameters isChangedParams)
        {
            // Checks this control's own data object first. Only when that reports no change are
            // the children asked, in order, stopping at the first that reports one.
            bool res = false;
            if (ControlDataObject != null)
            {
                if (ControlDataObject is IControlData)
                {
                    // IControlData counts only Added and Modified, while DataSet.HasChanges() and
                    // DataTable.GetChanges() also count deleted rows.
                    res = ((IControlData)ControlDataObject).HasData(DataState.Modified | DataState.Added);
                }
                else if (ControlDataObject is DataSet)
                {
                    res = ((DataSet)ControlDataObject).HasChanges();
                }
                else if (ControlDataObject is DataTable)
                {
                    DataTable dt = ((DataTable)ControlDataObject).GetChanges();
                    res = (dt != null && dt.Rows.Count > 0);
                }
            }
            // An unrecognised data object type counts as unchanged, but the children are still
            // checked.
            if (!res)
            {
                foreach (Control ctrl in Controls)
                {
                    IDaltedorCompositeDataControl2 daltedorCtrl = ctrl as IDaltedorCompositeDataControl2;
                    if (daltedorCtrl != null)
                    {
                        res |= daltedorCtrl.IsDataChanged(isChangedParams);
                    }
                    if (res)
                    {
                        break;
                    }
                }
            }
            return res;
        }
        #endregion


        /// <summary>
        /// Jeżeli kontrolka zawiera dodatkowe dane (lub inaczej informacje kontekstowe) które należy przekazadd do serwera danych
        /// </summary>

        //this control might have some local data
        //try to attach it to the parameters
        public virtual IResult AddParametersForDataSupplier(DataSupplierParameters supplierParams)
        {
            DataSupplierParameters dsp;
            // Collects values from this control's members marked with
            // DaltedorDataSupplierParametersAttribute through EVRIVIKPropertyBinder.
            IResult result = EVRIVIKPropertyBinder.TryGetValues<DataSupplierParameters, DaltedorDataSupplierParametersAttribute>(this, out dsp);
            // dsp is merged even if TryGetValues failed, and the failure is only reported through
            // the returned result. A null supplierParams would throw here, but every caller passes
            // a newly built instance.
            supplierParams.Add(dsp);
            return result;
        }

        #endregion

        #region Common operations

        protected virtual bool AllowProceedWithDataChanges()
        {
            // Only the two asking styles show a dialog. Any other style lets the operation proceed
            // and keeps the changes as they are.
            if (m_cccstyle == ChangesCancelConfirmationStyle.AskForSaveDataAndProceed)
            {
                return ConfirmSaveDataAndProceed();
            }
            else if (m_cccstyle == ChangesCancelConfirmationStyle.AskForLeaveEditableDataAndCancelOperation)
            {
                return ConfirmCancelDataChangesAndProceed();
            }

            return true;
        }

        protected virtual bool ConfirmSaveDataAndProceed()
        {
            // Yes or OK saves, meaning validate then write. No or Ignore discards through
            // CancelChanges(). Cancel or Abort refuses. Any other answer proceeds without saving
            // or discarding.
            InteractionResult result = ConfirmSaveDataAndProceedDlg();
            if ((result == InteractionResult.Yes) || (result == InteractionResult.OK))
            {
                return SaveChanges();
            }
            else if ((result == InteractionResult.No) || (result == InteractionResult.Ignore))
            {
                return CancelChanges();
            }
            else if ((result == InteractionResult.Cancel) || (result == InteractionResult.Abort))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        protected virtual InteractionResult ConfirmSaveDataAndProceedDlg()
        {                                                      
            if (Verbose == true)
            {
                return UserInteraction.ShowMessage(SaveDataConfirmationInfo, SaveDataConfirmationTitle, PossibleInteractions.YesNoCancel, InteractionType.Warning);
            }
            else
            {
                // Without Verbose this answers No, so ConfirmSaveDataAndProceed discards the
                // changes without asking.
                return InteractionResult.No;
            }
        }

        protected virtual bool ConfirmCancelDataChangesAndProceed()
        {
            // Only Yes or OK proceeds, and then only if CancelChanges() succeeds. Every other
            // answer, including the No returned when Verbose is false, refuses the operation.
            InteractionResult result = ConfirmCancelDataChangesDlg();
            if ((result == InteractionResult.Yes) || (result == InteractionResult.OK))
            {
                return CancelChanges();
            }
            return false;
        }
        protected virtual InteractionResult ConfirmCancelDataChangesDlg()
        {       
        	if(Verbose == true)
            {
                // Offers only Yes and No, so the user cannot save from this dialog.
                return UserInteraction.ShowMessage(CancelConfirmationInfo, CancelConfirmationTitle, PossibleInteractions.YesNo, InteractionType.Warning);
            }
            else
            {
                return InteractionResult.No;
            }
        }

        protected IResult InvokeWriteDataEvents(WriteDataParameters writeParams)
        {
            // Handlers receive ControlDataObject by value. The loop breaks at the first failing
            // result, and later handlers do not run.
            CResult accResult = new CResult("Wywołanie zdarzeń związanych z zapisem danych");
            if (WriteDataEvent != null)
            {
                foreach (WriteDataEventHandler h in WriteDataEvent.GetInvocationList())
                {
                    accResult.Accept(h(ControlDataObject, writeParams));
                    if ((bool)accResult == false)
                    {
                        break;
                    }
                }
            }
            return accResult;
        }
        #endregion
        #region High level operations:
        /// <summary>
        /// Lets HandleResult marshal _HandleResult to the UI thread through Invoke.
        /// </summary>
        private delegate bool HandleResultDelegate(IResult res, EResultStatus stateToHandle);

        protected virtual bool HandleResult(IResult res)
        {
            // Shows the result only when its state reaches EResultStatus.failure.
            return HandleResult(res, EResultStatus.failure);
        }

        protected virtual bool HandleResult(IResult res, EResultStatus stateToHandle)
        {
            // Marshals to the UI thread, because _HandleResult may show a dialog.
            if (IsHandleCreated && InvokeRequired)
            {
                return (bool)Invoke(new HandleResultDelegate(_HandleResult), new object[] { res, stateToHandle });
            }
            return _HandleResult(res, stateToHandle);
        }
        /// <summary>
        /// Use this function when your method executes few atomic operation withing single transaction (for example grid wth 
        /// several SUM fields). Igonoring messages from inner operations you use single information messgae to inform the usage
        /// about the sum result. So the usage get the single information about the success of two or more inner operatrions
        /// </summary>
        /// <param name="ires"></param>
        /// <param name="message">resulting message</param>
        /// <param name="title">window title</param>
        /// <returns></returns>
        public virtual bool HandleResult(IResult ires, string message, string title)
        {
          // This overload calls _HandleResult directly and does not marshal, unlike the
          // two-argument one. The HR wrappers use it with their own message and title.
          return  this._HandleResult(ires, EResultStatus.failure, message, title);
        }

        protected virtual bool _HandleResult(IResult res, EResultStatus stateToHandle)
        {
            return _HandleResult(res, stateToHandle, null, null);
        }

        protected virtual bool _HandleResult(IResult res, EResultStatus stateToHandle, string message, string title)
        {
            // Shows the result only when its state is at or above the threshold, Verbose is true
            // and the result lacks the Handled key.
            if (res.State >= stateToHandle && Verbose == true &&
                res.ResultData.ContainsKey(ResultDataKey_Handled) == false)
            {
                UserInteraction.ShowResult(this, message, title, res);
            }
            // The return value comes from EVRIVIKUtility.Verify(res, false), whether or not
            // anything was shown.
            return EVRIVIKUtility.Verify(res, false);
        }

        /// <summary>
        /// Wykonuje operację NewData
        /// </summary>
        /// <returns>True jeżeli operacja przebiegła prawidłowo, false jeżeli spowodowałą zgłoszenie błędu użytkownikowi.</returns>
        public virtual bool NewDataHR()
        {
            // Same as NewDataHR(null): NewData receives null and wraps it in fresh parameters.
            return NewDataHR(null);
        }

        protected delegate bool NewDataHRDelegate(NewDataParameters newParams);
        protected delegate IResult NewDataDelegate(NewDataParameters newParams);

        /// <summary>
        /// Wykonuje operację NewData
        /// </summary>
        /// <returns>True jeżeli operacja przebiegła prawidłowo, false jeżeli spowodowałą zgłoszenie błędu użytkownikowi.</returns>
        public virtual bool NewDataHR(NewDataParameters newParams)
        {
            // Exceptions thrown by NewData or its overrides are recorded and then shown through
            // HandleResult, instead of propagating to the caller.
            CResult accResult = CResult.New(ControlsResources.NewData); 
            try
            {
                accResult.Append(NewData(newParams));
            }
            catch (Exception ex)
            {
                accResult.Add(ex);
            }
            return HandleResult(accResult, ControlsResources.NewDataFailed, ControlsResources.NewData);
        }
        /// <summary>
        /// Wykonuje operację ReadData
        /// </summary>
        /// <returns>True jeżeli operacja przebiegła prawidłowo, false jeżeli spowodowałą zgłoszenie błędu użytkownikowi.</returns>
        public virtual bool ReadDataHR()
        {
            // Passes null, so the read counts as a full read and clears any queued change
            // notifications.
            return ReadDataHR(null);
        }
        protected delegate bool ReadDataHRDelegate(ReadDataParameters readParams);

        public virtual bool ReadDataHR(ReadDataParameters readParams)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                // Marshals the whole wrapper, so both ReadData and the result dialog run on the UI
                // thread.
                return (bool)Invoke(new ReadDataHRDelegate(ReadDataHR), readParams);
            }
            CResult accResult = CResult.New(ControlsResources.ReadData);
            try
            {
                accResult.Append(ReadData(readParams));
            }
            catch (Exception ex)
            {
                accResult.Add(ex);
            }
            return HandleResult(accResult, ControlsResources.ReadDataFailed, ControlsResources.ReadData);
        }
        /// <summary>
        /// Wykonuje operację WriteData
        /// </summary>
        /// <returns>True jeżeli operacja przebiegła prawidłowo, false jeżeli spowodowałą zgłoszenie błędu użytkownikowi.</returns>
        public virtual bool WriteDataHR(bool delete)
        {
            // delete only changes the messages shown. WriteData(null) is called the same way in
            // both cases.
            CResult accResult = CResult.New(delete ? ControlsResources.DeleteData : ControlsResources.WriteData);
            try
            {
                accResult.Check(WriteData(null));
            }
            catch (Exception ex)
            {
                accResult.Add(ex);
            }
            return HandleResult(accResult, delete ? ControlsResources.DeleteDataFailed : ControlsResources.WriteDataFailed, delete ? ControlsResources.DeleteData : ControlsResources.WriteData);
        }
        /// <summary>
        /// Wykonuje operację ValidateData
        /// </summary>
        /// <returns>True jeżeli operacja przebiegła prawidłowo, false jeżeli spowodowałą zgłoszenie błędu użytkownikowi.</returns>
        public virtual bool ValidateDataHR()
        {
            // Runs ValidateData with null parameters and reports any failure to the user.
            CResult accResult = CResult.New(ControlsResources.ValidateData);
            try
            {
                accResult.Append(ValidateData(null));
            }
            catch (Exception ex)
            {
                accResult.Add(ex);
            }
            return HandleResult(accResult, ControlsResources.ValidateDataFailed, ControlsResources.ValidateData);
        }
        /// <summary>
        /// Wykonuje operacje ValidateData oraz WriteData
        /// </summary>
        /// <param name="delete">Określa czy ma być wykonana operacja Write czy Delete</param>
        /// <returns>True jeżeli operacja przebiegła prawidłowo, false jeżeli spowodowałą zgłoszenie błędu użytkownikowi.</returns>
        public virtual bool SaveChanges(bool delete)
        {
            // Validation failures are shown to the user and the write is skipped. The write's own
            // result decides the final return value.
            if (!ValidateDataHR())
            {
                return false;
            }
            return WriteDataHR(delete);
        }
        /// <summary>
        /// Wykonuje operacje ValidateData oraz WriteData
        /// </summary>
        /// <returns>True jeżeli operacja przebiegła prawidłowo, false jeżeli spowodowałą zgłoszenie błędu użytkownikowi.</returns>
        public virtual bool SaveChanges()
        {
            // Same as SaveChanges(false), so the write-failure message is used rather than the
            // delete one.
            return SaveChanges(false);
        }
        /// <summary>
        /// Wykonuje operację CancelChanges
        /// </summary>
        /// <returns>True jeżeli operacja przebiegła prawidłowo, false jeżeli spowodowałą zgłoszenie błędu użytkownikowi.</returns>
        public virtual bool CancelChanges()
        {
            CResult accResult = CResult.New(ControlsResources.CancelChanges);
            try
            {
                // Read before calling CancelChanges(null), because that call overwrites
                // m_LastOperation with CancelChanges.
                bool wasNewData = (m_LastOperation == OperationType.NewData);
                accResult.Check(CancelChanges(null));
                // After discarding a new record, the last successful read is repeated, but only
                // when the cancel succeeded, parameters were saved and no changes remain.
                if ((bool)accResult && wasNewData && m_LastReadParams != null && !IsDataChanged(null))
                {
                    accResult.Check(ReadData(m_LastReadParams));
                }
            }
            catch (Exception ex)
            {
                accResult.Add(ex);
            }
            return HandleResult(accResult, ControlsResources.CancelChangesFailed, ControlsResources.CancelChanges);
        }

        #endregion

        #endregion

        #region INestedContainer Members

        public System.ComponentModel.IComponent Owner
        {
            get
            {
                // INestedContainer owner is simply the parent control, and it is null while the
                // control has no parent.
                return Parent;
            }
        }

        #endregion

        #region IDaltedorParametrizedObject Members

        public virtual string ObjectClassId
        {
            get
            {
                // Fully qualified runtime type name, so each derived type gets its own parameter
                // class.
                return GetType().FullName;
            }
        }

        public virtual string ObjectInstanceId
        {
            // Gives "parentName.controlName". For example, parent "panel1" and Name "grid" produce
            // "panel1.grid". With no parent the result is ".grid".
            get { return EVRIVIKUtility.FormatString("{0}.{1}", Parent != null ? Parent.Name : string.Empty, Name); }
        }

        public virtual ParametrizationLevel ParametrizationLevel
        {
            get
            {
                return ParametrizationLevel.DoesntMatter;
            }
        }

        protected virtual void OnLoadParameters()
        {
            // Loading requires an open server session. Without one, nothing is loaded.
            if (!FCommonServer.CurrentSessionOpened)
            {
                return;
            }
            if (DesignMode == false)
            {
                // Layout is suspended while stored values are applied. IsLoadingObjectParameters
                // and ResumeLayout are reset in finally, even if loading throws.
                SuspendLayout();
                try
                {
                    IsLoadingObjectParameters = true;
                    FParametersHelper.LoadObjectParameters(this);
                }
                finally
                {
                    ResumeLayout();
                    IsLoadingObjectParameters = false;
                }
            }
        }

        protected virtual void OnStoreParameters()
        {
            // Called from Dispose(true). Nothing is stored without an open session or in design
            // mode.
            if (FCommonServer.CurrentSessionOpened == false)
            {
                return;
            }
            if (DesignMode == false)
            {
                FParametersHelper.StoreObjectParameters(this);
            }
        }

        private bool autoLoadParameters = true;

        /// <summary>
        /// Only derived controls can turn automatic loading off. OnLoad checks it before calling
        /// OnLoadParameters.
        /// </summary>
        public bool AutoLoadParameters
        {
            get { return autoLoadParameters; }
            protected set { autoLoadParameters = value; }
        }

        #endregion

        #region Operations while control is loaded
        /// <summary>
        /// Operacje wykonywane w momencie ładowania się kontrolki.
        /// </summary>
        /// <param name="e">Informacja zawierająca szczegóły ładowania kontrolki.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Parameters are loaded after the base load. Closing is then reset, so a flag set
            // earlier by IsAnyParentInClosing is cleared.
            base.OnLoad(e);
            if(!DesignMode && AutoLoadParameters)
                OnLoadParameters();
            Closing = false;
        }

        protected virtual void OnParentChanged(object sender, EventArgs e)
        {
            // Reports the window name only when a parent is present and the inherited name differs
            // from the one last recorded.
            CheckIfParentFormChanged();
            if (Parent == null)
                return;
            string wName = GetWindowName();
            if (m_LastWindowName != wName)
                OnWindowNameChanged(m_LastWindowName, wName);
        }

        protected void CheckIfParentFormChanged()
        {
            // Compares references. The hook receives the previous form before m_LastParentForm is
            // updated, so closing handlers attach once per form.
            if (ParentForm != m_LastParentForm)
            {
                OnParentFormChanged(m_LastParentForm);
                m_LastParentForm = ParentForm;
            }
        }

        protected virtual void OnParentFormChanged(Form previousForm)
        {
            // Unsubscribes from the old form before subscribing to the new one. Overrides must
            // call the base, or closing checks stop for this control.
            if (previousForm != null)
            {
                previousForm.FormClosing -= ParentForm_FormClosing;
                previousForm.FormClosed -= ParentForm_FormClosed;
            }
            if (ParentForm != null)
            {
                ParentForm.FormClosing += ParentForm_FormClosing;
                ParentForm.FormClosed += ParentForm_FormClosed;
            }
        }

        private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Asks only if an earlier handler has not already cancelled. Any exception leaves
                // e.Cancel as it was and lets the close continue.
                if (!e.Cancel)
                {
                    if (!OnClosing(e.CloseReason))
                        e.Cancel = true;
                }
            }
            catch
            {
                //potential race condition
                return;
            }
        }

        private void ParentForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Passes the close reason to OnClosed, which returns true in the base.
            OnClosed(e.CloseReason);
        }

        public bool Closing
        {
            // Set by OnClosing and IsAnyParentInClosing, and cleared by OnLoad or a refused close.
            // OnDataChanged ignores notifications while it is true.
            get { return closing; }
            private set { closing = value; }
        }

        /// <summary>
        /// Akcja wywoływana przy próbie zamknięcia formy na której znajduje się kontrolka
        /// </summary>
        /// <returns>W wypadku odmowy zamknięcia formy zwraca false, w wypadku zamknięcia true</returns>
        public virtual bool OnClosing(CloseReason closeReason)
        {
            try
            {
                Closing = true;
                //brutalne wyjscie bez sprawdzania ilosci danych do zapisania
                if (closeReason == CloseReason.TaskManagerClosing)
                {
                    CancelChanges();
                    Closing = false;
                }
                else if (closeReason == CloseReason.WindowsShutDown)
                {
                    SaveChanges();
                }
                else
                {
                    if (IsDataChanged(null) == true)
                    {
                        bool result = AllowProceedWithDataChanges();
                        if (!result)
                        {
                            // A refused close resets Closing and makes ParentForm_FormClosing
                            // cancel the form's close.
                            Closing = false;
                            return false;
                        }
                    }
                }
            }
            catch
            {
                // An exception resets Closing but still allows the form to close.
                Closing = false;
            }
            return true;
        }

        private bool closing = false;

        protected virtual bool OnClosed(CloseReason closeReason)
        {
            // Base hook after the parent form has closed. It does nothing and returns true.
            return true;
        }

        private bool closeWindowOnUserLogOff = true;

        /// <summary>
        /// Like CloseWindowOnUserLogOn below, this is readable by anyone and settable only by
        /// derived controls. Nothing in this class acts on it.
        /// </summary>
        public bool CloseWindowOnUserLogOff
        {
            get { return closeWindowOnUserLogOff; }
            protected set { closeWindowOnUserLogOff = value; }
        }

        private bool closeWindowOnUserLogOn = true;

        public bool CloseWindowOnUserLogOn
        {
            get { return closeWindowOnUserLogOn; }
            protected set { closeWindowOnUserLogOn = value; }
        }
        #endregion

        #region IAmDataViewProvider Members

        public virtual IResult ProvidedDataViews(out IEnumerable<IAmDataView> dataViews)
        {
            // Starts with an empty array, so callers get an empty sequence when collection fails.
            dataViews = new IAmDataView[] { };
            CResult accResult = EVRIVIKParamsValidator.Validate("DaltedorUIControl.ProvidedDataViews");
            try
            {
                List<IAmDataView> dataViewsList = new List<IAmDataView>();

                foreach (Control ctrl in Controls)
                {
                    IAmDataViewProvider adp = ctrl as IAmDataViewProvider;
                    if (adp != null)
                    {
                        IEnumerable<IAmDataView> dvs;
                        accResult.Add(adp.ProvidedDataViews(out dvs));
                        // Views are added only while accResult.Success holds after each provider's
                        // result has been added. The output is replaced only if Success holds at
                        // the end.
                        if (accResult.Success)
                        {
                            dataViewsList.AddRange(dvs);
                        }
                    }
                }

                // Components such as the data supplier are scanned as well as child controls.
                foreach (IComponent cmp in Components)
                {
                    IAmDataViewProvider adp = cmp as IAmDataViewProvider;
                    if (adp != null)
                    {
                        IEnumerable<IAmDataView> dvs;
                        accResult.Add(adp.ProvidedDataViews(out dvs));
                        if (accResult.Success)
                        {
                            dataViewsList.AddRange(dvs);
                        }
                    }
                }

                if (accResult.Success)
                {
                    dataViews = dataViewsList.ToArray();
                }
            }
            catch (Exception e)
            {
                accResult.Add(e);
            }
            return accResult;

        }
        #endregion

        #region IDaltedorWindowName Members
        protected string WindowName
        {
            get
            {
                return m_WindowName;
            }
            set
            {
                // Notifies children on every assignment, even when the value has not changed.
                string oldValue = m_WindowName;
                m_WindowName = value;
                OnWindowNameChanged(oldValue, value);
            }
        }

        public virtual void OnWindowNameChanged(string oldWindowName, string newWindowName)
        {
            // Only direct children are notified. Child DaltedorUIControls pass the notification on
            // through their own override.
            foreach (Control ctrl in Controls)
            {
                IDaltedorWindowName sdccho = ctrl as IDaltedorWindowName;
                if (sdccho != null)
                {
                    sdccho.OnWindowNameChanged(oldWindowName, newWindowName);
                }
            }
            m_LastWindowName = newWindowName;
            // Records the new name and rechecks the parent form, so a move between forms is
            // noticed here as well.
            CheckIfParentFormChanged();
        }

        public virtual string GetWindowName()
        {
            // An explicit name wins. Otherwise the nearest ancestor implementing
            // IDaltedorWindowName answers. With neither, ControlsResources.NotSet is returned.
            if (m_WindowName != null)
            {
                return m_WindowName;
            }
            else
            {
                for (Control parent = Parent; parent != null; parent = parent.Parent)
                {
                    IDaltedorWindowName parentName = parent as IDaltedorWindowName;
                    if (parentName != null)
                    {
                        return parentName.GetWindowName();
                    }
                }
            }
            return ControlsResources.NotSet;
        }
        #endregion

        #region IDaltedorHelpTarget Members
        /// <summary>
        /// Gets attribute that are used to configure help provider for current type.
        /// </summary>
        /// <returns></returns>
        public virtual DaltedorHelpSettingsAttribute[] DynamicHelpSettings
        {
            get
            {
                // Inherited attributes are included, so a derived control inherits its base type's
                // help settings unless it adds its own.
                return (DaltedorHelpSettingsAttribute[])GetType().GetCustomAttributes(typeof(DaltedorHelpSettingsAttribute), true);
            }
        }
        #endregion

        #region Component designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Parameters are stored before components are disposed, while child controls and
                // the data supplier are still alive.
                OnStoreParameters();
            }

            if (disposing && (components != null))
            {
                // Disposes the help provider, the assigned data supplier and any component added
                // through Add.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DaltedorUIControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DaltedorUIControl";
            this.Size = new System.Drawing.Size(300, 300);
            this.MaximumSize = new System.Drawing.Size(2048, 2048);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Public and Printable Properties

        /// <summary>
        /// The designer attributes on this private field have no effect on the property grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        private HelpProvider m_HelpProvider;

        private Size m_PreferredSize;

        private Lorvomex.Common.UI.Controls.DaltedorUIControl m_ParentUI;

        private System.Windows.Forms.Form m_LastParentForm;

        protected string m_LastWindowName;

        private string m_WindowName = null;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Default label, used until a Label value is assigned.
        /// </summary>
        protected string m_label = "Label not set";

        /// <summary>
        /// Default style: unsaved changes trigger a save-or-discard question before proceeding.
        /// </summary>
        private ChangesCancelConfirmationStyle m_cccstyle = ChangesCancelConfirmationStyle.AskForSaveDataAndProceed;

        #endregion

        #region Nested types

        /// <summary>
        /// Every method has an empty body, so help settings applied through m_hp are discarded.
        /// </summary>
        public class HelpProviderFake
        {
            public void SetHelpKeyword(Control ctl, string keyword)
            {
            }

            public void SetHelpNavigator(Control ctl, HelpNavigator navigator)
            {
            }

            public void SetHelpString(Control ctl, string helpString)
            {
            }

            public void SetShowHelp(Control ctl, bool value)
            {
            }
        }

        /// <summary>
        /// None, the default 0, means idle. ValidateData has no member here and never changes
        /// m_CurrentOperation.
        /// </summary>
        protected enum OperationType
        {
            None = 0,
            NewData = 1,
            ReadData = 2,
            WriteData = 3,
            CancelChanges = 4,
        }

        #endregion
    }
}
