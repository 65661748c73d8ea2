namespace Lorvomex.Common.UI.OGS {
	using System;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Xml;
	using System.Collections.Generic;

	using Lorvomex.Common.Defs;
	using Lorvomex.Common.Defs.Tracing;
	using Lorvomex.Common.Resources;
	using Lorvomex.Common.UI.Controls;
	using Lorvomex.Common.UI.Controls.Interfaces;

    using System.Drawing;
	using System.Collections;
	using System.Text;
    using System.Diagnostics;
    using Lorvomex.Common.Application;
    using DevExpress.XtraBars;

    /// <summary>
    /// Przestrzeń nazw służąca do nawigacji po strukturze interfejsu użytkownika (menu, pasek stanu, itp.)
    /// </summary>
    public static class FOGS {

		/// <summary>
		/// [PRZESTARZAŁY - Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji] Identyfikator śladu bloku OGS, zgodny z konwencją określoną w opisie komponentu Lorvomex.Common.Defs.Trace.
		/// </summary>
		[ObsoleteFrom("15.0.508.0")]
        [Obsolete("Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji")]
        public const string TRACE_ID = "FOGS";
		#region Zmienne
		#region Stałe
		private const string const_Form = "Form";
		private const string const_OWNER = "OwnerForm";
        private const string const_RunState = "RunState";
        private const string const_Control = "Control";
		private const string const_Title = "Title";
		private const string const_Icon = "Icon";
        #endregion
        #endregion

        #region Konstruktory

        static FOGS()
        {
            FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
        }

        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            FApplication.MakeInformationSnapshot += FApplication_MakeInformationSnapshot;
        }

        private static string FApplication_MakeInformationSnapshot()
        {
            bool dndebugger = Debugger.IsAttached;

            StringBuilder ss = new StringBuilder();
            string nl = Environment.NewLine;
            System.Globalization.Calendar calendar = Application.CurrentCulture.Calendar;
            InputLanguage inputLanguage = Application.CurrentInputLanguage;
            System.Globalization.NumberFormatInfo numberFormat = Application.CurrentCulture.NumberFormat;
            System.Globalization.DateTimeFormatInfo dateFormat = Application.CurrentCulture.DateTimeFormat;
            PowerStatus pstatus = SystemInformation.PowerStatus;
            ss.Append(
                "CULTURE INFO: " +
                "Calendar: " + "alg. type = " + calendar.AlgorithmType + "; type name = " + calendar.GetType().Name + "; min date = " + calendar.MinSupportedDateTime + "; max date = " + calendar.MaxSupportedDateTime + nl +
                "Date separator: '" + dateFormat.DateSeparator + "'" + nl +
                "Time separator: '" + dateFormat.TimeSeparator + "'" + nl +
                "Full datetime pattern: '" + dateFormat.FullDateTimePattern + "'" + nl +
                "Short datetime pattern: '" + dateFormat.SortableDateTimePattern + "'" + nl +
                "First day of week: " + dateFormat.FirstDayOfWeek + nl +
                "Abbrev. day names: " + String.Join(", ", dateFormat.AbbreviatedDayNames) + nl +
                "Abbrev. month names: " + String.Join(", ", dateFormat.AbbreviatedMonthNames) + nl +
                "Week rule: " + dateFormat.CalendarWeekRule + nl +
                "Keyboard layout id: " + Application.CurrentCulture.KeyboardLayoutId + nl +
                "LCID: " + Application.CurrentCulture.LCID + nl +
                "Number format: " + "currency = '" + numberFormat.CurrencySymbol + "'; currency decimal separator = '" + numberFormat.CurrencyDecimalSeparator + "'; percent decimal separator = '" + numberFormat.PercentDecimalSeparator + "'" + nl +
                "Number format: " + "positive sign = '" + numberFormat.PositiveSign + "'; negative sign = '" + numberFormat.NegativeSign + "'" + nl +
                "Current input language: " + "layout = " + inputLanguage.LayoutName + "; culture = " + inputLanguage.Culture.Name + nl + nl +
                "SYSTEM INFORMATION CLASS: " + nl +
                "Boot Mode: " + SystemInformation.BootMode + nl +
                "Dbcs Enables: " + SystemInformation.DbcsEnabled + nl +
                "Debug OS: " + SystemInformation.DebugOS + nl +
                "Monitor count: " + SystemInformation.MonitorCount + nl +
                "Mouse buttons: " + SystemInformation.MouseButtons + nl +
                "Mouse buttons swapped: " + SystemInformation.MouseButtonsSwapped + nl +
                "Network connection: " + SystemInformation.Network + nl +
                "Power status: " + pstatus.PowerLineStatus + "; charge status = " + pstatus.BatteryChargeStatus + nl +
                "Primary monitor maximized window size: " + SystemInformation.PrimaryMonitorMaximizedWindowSize + nl +
                "Primary monitor size: " + SystemInformation.PrimaryMonitorSize + nl +
                "Screen orientation: " + SystemInformation.ScreenOrientation + nl +
                "Terminal server session: " + SystemInformation.TerminalServerSession + nl +
                "UI effects enabled: " + SystemInformation.UIEffectsEnabled + nl +
                "Virtual Screen" + SystemInformation.VirtualScreen + nl +
                "Working Area" + SystemInformation.WorkingArea + nl +
                "Visual style state: " + Application.VisualStyleState + nl + nl +
                "APPLICATION PATHS:" + nl +
                "Working Dir: " + Application.StartupPath + nl +
                "Executable Dir: " + Application.ExecutablePath + nl + nl
            );

            return ss.ToString();
        }


		#endregion

		#region Metody

        #region SessionData

        private class CSessionData
        {
            public ObjectLock<bool> Initialized = new BoolLock(false);
            public bool Initializing;
            public List<EventHandler> DeactivatedHandlersList = new List<EventHandler>();
            public List<EventHandler> ActivatedHandlersList = new List<EventHandler>();
            public List<EventHandler> FormShownHandlersList = new List<EventHandler>();
            public List<EventHandler> VisibleChangedHandlersList = new List<EventHandler>();
            public List<EventHandler<MainFormClosingEventArgs>> FormClosingHandlersList = new List<EventHandler<MainFormClosingEventArgs>>();
            public DaltedorForm MainForm;
            public DaltedorControlRunner ControlRunner;

            public IWin32Window MainFormHandle;

            #region Metody

            public void Initialize()
            {
            }

            public void Deinitialize()
            {
                Initialized.State = false;
            }
            #endregion
        }

        private static CSessionData SessionData
        {
            get
            {
                // Session data is keyed by the type's full name, so each open session keeps its
                // own main form, runner and handler lists.
                var key = typeof(FOGS).FullName;
                var sessionData = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (sessionData == null)
                {
                    sessionData = new CSessionData();
                    FCommonServer.CurrentSession[key] = sessionData;
                }
                return sessionData;
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Dostarcza formę głównego okna aplikacji (niezbędna do okienek dialogowych)
        /// </summary>
        internal static DaltedorForm MainForm
        {
            get
            {
                return SessionData.MainForm;
            }
        }

        /// <summary>
        /// Zamyka główne okno aplikacji
        /// </summary>
        public static void CloseMainForm()
        {
            if (UsingOGSMainForm)
                SessionData.MainForm.Close();
        }

        #region Konstruktory statyczne

		/// <summary>
		/// Inicjalizuje obiekt OGS
		/// </summary>
		/// <returns>Całk. wynik operacji</returns>
		public static IResult Initialize()
		{
			CResult result = new CResult("Initialize");
			try
			{
                // The lock on the session's Initialized object is reentrant on the same thread.
                // The Initializing flag is what makes nested calls return at once, for example
                // SetMainForm calling Initialize from inside Deinitialize.
                lock (SessionData.Initialized)
                {
                    // Repeated calls after a successful start return an empty, successful result.
                    if (SessionData.Initializing || SessionData.Initialized)
                        return result;

                    try
                    {
                        SessionData.Initializing = true;

                        SessionData.Initialize();

                        // Installs the built-in runner before the menu is loaded. RunControl
                        // reaches DefaultControlRunner only through this slot until
                        // ChangeControlRunner replaces it.
                        if (!result.Check(_ChangeControlRunner(DefaultControlRunner)))
                            return result;

                        Menu.Init();

                        // sygnalizujemy zakonczenie fazy boot'a
                        SessionData.Initialized.State = true;
                    }
                    finally
                    {
                        SessionData.Initializing = false;
                    }
                }
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}
        /// <summary>
        /// Deinicjalizuje obiekt OGS
        /// </summary>
        /// <returns>Całk. wynik operacji</returns>
        public static IResult Deinitialize()
        {
            CResult result = new CResult("Deinitialize");
            try
            {
                lock (SessionData.Initialized)
                {
                    if (SessionData.Initializing || !SessionData.Initialized)
                        return result;

                    try
                    {
                        SessionData.Initializing = true;

                        // Detaching the main form runs while Initializing is true, so the
                        // Initialize call inside SetMainForm returns early instead of starting the
                        // session again.
                        if (!result.Check(SetMainForm(null)))
                            return result;

                        SessionData.Initialized.State = false;

                        SessionData.Deinitialize();
                    }
                    finally
                    {
                        SessionData.Initializing = false;
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }
        #endregion

		#region Statyczne metody

		/// <summary>
		/// Ustala indywidualny dla aplikacji Lorvomex.Common.UI.Controls.DaltedorForm, który służy do tworzenia okienek poszczególnych kontroli z innej dll w sytocji gdy wskazany strumień danych i owner nie są nigdzie zastosowane (dzięki temu np. boczny pasek PCO jest widoczny)
		/// </summary>
		/// <param name="mainForm">Forma główna aplikacji</param>
		/// <returns>Całk. wynik operacji</returns>
		public static IResult SetMainForm(DaltedorForm mainForm)
		{
            var result = EVRIVIKParamsValidator.Validate("Inicjalizacja głównego okna aplikacji", new CParamValidator("mainForm", mainForm));
            if (!result.Check(Initialize()))
                return result;

			try
			{
                // The handlers are removed from the previous main form first, so that form stops
                // raising events into this session after it has been replaced.
                if (SessionData.MainForm != null)
                {
                    SessionData.MainForm.FormClosing -= MainForm_FormClosing;
                    SessionData.MainForm.Deactivate -= new EventHandler(MainForm_Deactivate);
                    SessionData.MainForm.Activated -= new EventHandler(MainForm_Activated);
                    SessionData.MainForm.VisibleChanged -= MainForm_VisibleChanged;
                    SessionData.MainForm.Shown -= new EventHandler(MainForm_Shown);
                }
                SessionData.MainForm = mainForm;

                if (SessionData.MainForm != null)
                {
                    SessionData.MainForm.Deactivate += new EventHandler(MainForm_Deactivate);
                    SessionData.MainForm.Activated += new EventHandler(MainForm_Activated);
                    SessionData.MainForm.VisibleChanged += new EventHandler(MainForm_VisibleChanged);
                    SessionData.MainForm.Shown += new EventHandler(MainForm_Shown);
                    SessionData.MainForm.FormClosing += MainForm_FormClosing;
                }
            }
			catch (Exception e)
			{
				result.Add(e);
			}

			return result;
		}

        private static void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (FCommonServer.CurrentSessionOpened)
            {
                // The incoming Cancel value is kept. A close that was already cancelled stays
                // cancelled, and any handler can only add a cancellation.
                bool cancel = e.Cancel;
                List<string> reasons = new List<string>();

                lock (SessionData.FormClosingHandlersList)
                {
                    foreach (EventHandler<MainFormClosingEventArgs> handler in SessionData.FormClosingHandlersList)
                    {
                        // Each handler gets its own arguments object, so one handler's Cancel or
                        // UserInfo cannot leak into the next.
                        MainFormClosingEventArgs params_ = new MainFormClosingEventArgs(e);
                        try
                        {
                            handler(sender, params_);
                        }
                        catch (Exception x)
                        {
                            FTrace.TraceEvent(EVRIVIKTraceEventType.Critical, "FormClosing.Failed", "Error invoking MainForm_FormClosing", x);
                            throw x;
                        }
                        // All handlers run even after one cancels, so the trace lists every reason
                        // that was given.
                        if (params_.Cancel)
                        {
                            cancel = true;
                            reasons.Add(params_.UserInfo);
                        }
                    }
                }

                if (!e.Cancel)
                    e.Cancel = cancel;

                if (e.Cancel)
                    FTrace.TraceEvent(EVRIVIKTraceEventType.Error, "FormClosing.Failed", "Zamykanie aplikacji przerwane. Powód (powody) przerwania w dodatkowych informacjach.", e.CloseReason, reasons);
            }
        }

        private static void MainForm_Deactivate(object sender, EventArgs e)
		{
            if (FCommonServer.CurrentSessionOpened)
            {
                foreach (EventHandler handler in SessionData.DeactivatedHandlersList)
                {
                    handler(sender, e);
                }
            }
		}

		private static void MainForm_Activated(object sender, EventArgs e)
		{
            if (FCommonServer.CurrentSessionOpened)
            {
                foreach (EventHandler handler in SessionData.ActivatedHandlersList)
                {
                    handler(sender, e);
                }
            }
		}

		private static void MainForm_Shown(object sender, EventArgs e)
		{
            if (FCommonServer.CurrentSessionOpened)
            {
                foreach (EventHandler handler in SessionData.FormShownHandlersList)
                {
                    handler(sender, e);
                }
            }
            if (SessionData.MainForm != null)
            {
                // Switching TopMost on and off again brings the newly shown main window to the
                // front of other applications without leaving it pinned on top.
                SessionData.MainForm.TopMost = true;
                SessionData.MainForm.BringToFront();
                SessionData.MainForm.Focus();
                SessionData.MainForm.TopMost = false;
            }
		}

        private static void MainForm_VisibleChanged(object sender, EventArgs e)
        {
            if (FCommonServer.CurrentSessionOpened)
            {
                foreach (EventHandler handler in SessionData.VisibleChangedHandlersList)
                {
                    handler(sender, e);
                }
            }
        }

        /// <summary>
        /// Zdarzenie wywoływane po deaktywowaniu głównego okna aplikacji.
        /// </summary>
        public static event EventHandler Deactivated
        {
            // Adding the same delegate twice has no effect, so each handler runs at most once per
            // event.
            add
            {
                lock (SessionData.DeactivatedHandlersList)
                {
                    if (!SessionData.DeactivatedHandlersList.Contains(value))
                        SessionData.DeactivatedHandlersList.Add(value);
                }
            }
            remove
            {
                lock (SessionData.DeactivatedHandlersList)
                {
                    if (SessionData.DeactivatedHandlersList.Contains(value))
                        SessionData.DeactivatedHandlersList.Remove(value);
                }
            }
        }

        /// <summary>
        /// Zdarzenie wywoływane po aktywowaniu głównego okna aplikacji.
        /// </summary>
        public static event EventHandler Activated
        {
            add
            {
                lock (SessionData.ActivatedHandlersList)
                {
                    if (!SessionData.ActivatedHandlersList.Contains(value))
                        SessionData.ActivatedHandlersList.Add(value);
                }
            }
            remove
            {
                lock (SessionData.ActivatedHandlersList)
                {
                    if (SessionData.ActivatedHandlersList.Contains(value))
                        SessionData.ActivatedHandlersList.Remove(value);
                }
            }
        }

        /// <summary>
        /// Zdarzenie wywoływane po uczynieniu widocznym głównego okna aplikacji.
        /// </summary>
        public static event EventHandler VisibleChanged
        {
            add
            {
                lock (SessionData.VisibleChangedHandlersList)
                {
                    if (!SessionData.VisibleChangedHandlersList.Contains(value))
                        SessionData.VisibleChangedHandlersList.Add(value);
                }
            }
            remove
            {
                lock (SessionData.VisibleChangedHandlersList)
                {
                    if (SessionData.VisibleChangedHandlersList.Contains(value))
                        SessionData.VisibleChangedHandlersList.Remove(value);
                }
            }
        }

        /// <summary>
        /// Zdarzenie wywoływane po wyświetleniu głównego okna aplikacji.
        /// </summary>
		public static event EventHandler FormShown
		{
			add
			{
                lock (SessionData.FormShownHandlersList)
                {
                    if (!SessionData.FormShownHandlersList.Contains(value))
                        SessionData.FormShownHandlersList.Add(value);
                }
			}
			remove
			{
                lock (SessionData.FormShownHandlersList)
                {
                    if (SessionData.FormShownHandlersList.Contains(value))
                        SessionData.FormShownHandlersList.Remove(value);
                }
            }
		}

        /// <summary>
        /// Sprawdza czy dodano obsługiwacz(e) zdarzenia 'FormClosing'
        /// </summary>
        public static bool FormClosingHandlersAttached
        {
            get
            {
                lock (SessionData.FormClosingHandlersList)
                {
                    return SessionData.FormClosingHandlersList.Count > 0;
                }
            }
        }

        /// <summary>
        /// Zdarzenie zamykania aplikacji
        /// </summary>
        public static event EventHandler<MainFormClosingEventArgs> FormClosing
        {
            add
            {
                lock (SessionData.FormShownHandlersList)
                {
                    if (!SessionData.FormClosingHandlersList.Contains(value))
                        SessionData.FormClosingHandlersList.Add(value);
                }
            }
            remove
            {
                lock (SessionData.FormShownHandlersList)
                {
                    if (SessionData.FormClosingHandlersList.Contains(value))
                        SessionData.FormClosingHandlersList.Remove(value);
                }
            }
        }

        /// <summary>
        /// Sprawdza czy korzysta z wbudowanego mechanizmu uruchamiania okien dialogowych (DaltedorForm), czy zdefiniowano zastępczy mechanizm uruchamiania kontrolek (DaltedorControlRunner).
		/// </summary>
		public static bool UsingOGSMainForm { get { return FCommonServer.CurrentSessionOpened && SessionData.MainForm != null; } }

		/// <summary>
		/// Dostarcza uchwyt okna, z którego uruchomiono aplikację.
		/// </summary>
		public static IWin32Window MainWindowHandle 
		{ 
			get 
			{ 
				// A handle set explicitly wins over the main form. null is returned when neither
				// exists or no session is open.
				if (SessionData.MainFormHandle != null)
					return SessionData.MainFormHandle;
				else if (UsingOGSMainForm)
					return SessionData.MainForm;
				else
					return null;
			}
			set { SessionData.MainFormHandle = value; }
		}

		/// <summary>
        /// Wyciąga informację, czy formatka z reżimem MDI (ustawionym poprzez właściwość DaltedorForm.MDISupport) posiada dzieci, a wśród nich Lorvomex.Common.UI.Controls.DaltedorDataControl okreslonego typu ('controlType') ukryty w ramach Lorvomex.Common.UI.Controls.DaltedorLayout'u
        /// </summary>
        /// <param name="controlType">Typ Symfonii.Common.UI.Controls.DaltedorDataControl</param>
        /// <returns>Zwraca prawdę, gdy tak się dzieje; fałsz - w przeciwnym przypadku.</returns>
        public static bool IsControlOnAnyMdiChild(Type controlType)
        {
            // Only DaltedorForm children are compared, by the exact type of their hosted main control,
            // so derived control types do not match.
            foreach (Form form in SessionData.MainForm.MdiChildren)
            {
                DaltedorForm daltedorForm = form as DaltedorForm;
                if (daltedorForm != null)
                {
                    if (controlType == daltedorForm.MainControlType())
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Próbuje wydelegować widoczność na wybrane okno MDI dziecko z osadzoną podaną 
		/// </summary>
		/// <param name="controlType"></param>
		/// <returns>Zwraca prawdę, gdy  spróbowano tego typu akcji; fałsz - w przeciwnym przypadku.</returns>
        public static bool ActivateMdiChildWithControlOfType(Type controlType)
        {
			if (SessionData.MainForm == null)
				return false;
			foreach (Form child in SessionData.MainForm.MdiChildren)
			{
				DaltedorForm childAsDaltedorForm = child as DaltedorForm;
				if(childAsDaltedorForm != null)
				{
					if (controlType == childAsDaltedorForm.MainControlType())
					{
						// Stops at the first matching child. Other children with the same control
						// type stay where they are.
						childAsDaltedorForm.Activate();
						return true;
					}
				}
			}
        	return false;
        }

		#region IRunControl

        private static IRunControlResult DefaultControlRunner(DaltedorUIControl control, string title, Dictionary<string, object> runParameters)
		{
			CRunControlResult result = new CRunControlResult("DefaultControlRunner");
            result.Append(EVRIVIKParamsValidator.Validate("DefaultControlRunner", new CParamValidator(const_Control, control), new CParamValidator(const_Title, title)));
            if (!result.Check(Initialize()))
                return result;

            try
			{
                RunState runState = RunState.NonModal;

                // A RunState entry of any other type is ignored, and the control opens
                // non-modally.
                if (runParameters.ContainsKey(const_RunState))
                    if (runParameters[const_RunState] is RunState)
                        runState = (RunState)runParameters[const_RunState];

                // poszukamy okienka z wystąpieniem danej klasy
                if (runState == RunState.NonModal && SessionData.MainForm != null)
                {
                    foreach (Form childForm in SessionData.MainForm.MdiChildren)
                    {
                        DaltedorForm daltedorForm = childForm as DaltedorForm;
                        if (daltedorForm != null)
                        {
                            if (control.GetType() == daltedorForm.MainControlType())
                            {
                                daltedorForm.Activate();
                                control.Dispose();
                                return result;
                            }
                        }
                    }
                }

                DaltedorForm form = null;
				IWin32Window ownerForm = null;
				bool dockable = false;

                // A form supplied by the caller is treated as dockable and keeps its own border
                // style. A missing or non-DaltedorForm entry falls back to the main form.
                if (runParameters.ContainsKey(const_Form))
                {
                    form = runParameters[const_Form] as DaltedorForm;
                    if (form == null)
                        form = SessionData.MainForm;
                    else
                        dockable = true;
                }
                else
                    form = SessionData.MainForm;

                //okreslenie parenta jako to co nam przekazali luby ewentualnie dc aplikacji, 
                if (runParameters.ContainsKey(const_OWNER))
                {
                    ownerForm = runParameters[const_OWNER] as IWin32Window;
                }
                
				// to oznacza, ze niestety nie zostala wykonana w Symfonii.Common.UI.Forms logika dzaiałania, 
				// co jest bardzo nieciekawe, bo wogóle pozbawia nas to roznicowania,
				// dlatego tworzymy tutaj formę, na potrzeby wejscia w Dialog 
				// zapewnia to chociaz rozroznianie z poza wywolania 
				if (form == SessionData.MainForm)
				{
					form = new DaltedorForm();
				}
                // Only non-modal windows become MDI children. Modal windows stay top-level so that
                // ShowDialog can run.
                if ( runState != RunState.Modal && runState != RunState.ModalFixed && SessionData.MainForm != null && SessionData.MainForm.IsMdiContainer)
                {
						//ustalamy w koncu rodzica - jeżeli naszą formę rodzica wskazywał ten, którego nam przekazano, to i tak ona się zastępuje,
                        //a w przeciwym razie nasz szablon się ustawia
                        //wazna jest też i modalnośc w tej sytuacji
                        form.MdiParent = SessionData.MainForm;		
                }

                if (!control.MinimumSize.IsEmpty)
                {
                    if (form.MinimumSize.IsEmpty)
                    {
                        // Setting ClientSize to the control's minimum and reading Size gives the
                        // minimum outer size, borders included. The previous client size is then
                        // restored.
                        Size prevSize = form.ClientSize;
                        form.ClientSize = control.MinimumSize;
                        form.MinimumSize = form.Size;
                        form.ClientSize = prevSize;
                    }
                }

                // The window only grows, so the control fits. It is never shrunk below its current
                // client area.
                if (form.ClientSize.Height < control.Height)
                    form.ClientSize = new Size(
                        form.ClientSize.Width, control.Height);

                if (form.ClientSize.Width < control.Width)
                    form.ClientSize = new Size(control.Width,
                        form.ClientSize.Height);

                if (!dockable)
                {
                    bool isMdiChild = form.MdiParent != null;
                    form.FormBorderStyle = isMdiChild ? FormBorderStyle.Sizable : FormBorderStyle.SizableToolWindow;
                    if (runState == RunState.ModalFixed)
                        form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                }

                form.Text = title;
                form.Name = const_Form + control.GetType().FullName;
                form.HostControl(control);
                form.AcceptButton = control.AcceptButton();
                form.CancelButton = control.CancelButton();

                if (runParameters.ContainsKey(const_Icon))
                {
                    ImageList fogsIL = FResources.GetImageList(typeof(DaltedorStandardIcons), 16);
                    String key = runParameters[const_Icon].ToString();
                    if (fogsIL != null && fogsIL.Images.ContainsKey(key) && fogsIL.Images[key] != null)
                    {
                        form.Icon = Icon.FromHandle(new Bitmap(fogsIL.Images[key]).GetHicon());
					    form.ShowIcon = true;
                    }
                }

                // True only when this form is the sole MDI child of its parent.
                bool isFirstMdiChild = 
                    form.IsMdiChild && form.MdiParent != null && form.MdiParent.MdiChildren != null ? 
                        form.MdiParent.MdiChildren.Length == 1 
                    : false;

                // The first MDI child is shown minimized and then maximized after showing.
                if (isFirstMdiChild)
                {
                    form.WindowState = FormWindowState.Minimized;
                }

                if (SessionData.MainForm != null)
				{
                    // Invoke runs ShowForm on the main form's UI thread, so calls coming from
                    // other threads create and show windows on the correct thread.
                    result.ModalResult = (DialogResult)SessionData.MainForm.Invoke(new ShowFormDelegate(ShowForm), new object[]{form, ownerForm, runState});
                }
                else
                {
                    result.ModalResult = ShowForm(form, ownerForm, runState);
                }
                if (isFirstMdiChild)
                {
                    form.WindowState = FormWindowState.Maximized;
                }
            }
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

        private delegate DialogResult ShowFormDelegate(DaltedorForm form, IWin32Window ownerForm, RunState runState);

        static DialogResult ShowForm(DaltedorForm form, IWin32Window ownerForm, RunState runState)
        {
            // Non-modal windows, and the main form itself, are only shown and return None.
            // Everything else blocks in ShowDialog and returns its result.
            if (runState == RunState.NonModal || form == SessionData.MainForm)
            {
                if (!form.Visible)
                {
                    // An MDI child belongs to its MDI parent and takes no owner: Show(owner) throws for it.
                    if (form.IsMdiChild)
                        form.Show();
                    else
                        form.Show(ownerForm);
                }
                return DialogResult.None;
            }
            else
            {
                return form.ShowDialog(ownerForm);
            }
        }

        /// <summary>
        /// Określa sposób uruchamiania kontrolek zdefiniowanych w Lorvomex.Common.UI.Controls.DaltedorUIControl
        /// </summary>
        /// <param name="runner">Delegat określający sposób uruchamiania Lorvomex.Common.UI.Controls.DaltedorUIControl</param>
        /// <returns>Całk. wynik operacji</returns>
        public static IResult ChangeControlRunner(DaltedorControlRunner runner)
        {
            var result = EVRIVIKParamsValidator.Validate("ChangeControlRunner", new CParamValidator("runner", runner));
			if (!result.Check(Initialize()))
				return result;

			return result.Check(_ChangeControlRunner(runner));
        }

        /// <summary>
        /// Metoda wewnetrzna - zmienia "none-bootable"
        /// </summary>
        /// <param name="runner"></param>
        /// <returns></returns>
        private static IResult _ChangeControlRunner(DaltedorControlRunner runner)
        {
			var result = EVRIVIKParamsValidator.Validate("_ChangeControlRunner");
            try
            {
                SessionData.ControlRunner = runner;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

		/// <summary>
		/// Metoda do uruchamiania kontrolek w trybie okna liniowego
		/// </summary>
		/// <param name="control">Kontrolka do uruchomienia</param>
		/// <param name="title">Tytuł, który zostanie wyświetlony w belce okienka, w którym zagnieżdżona jest kontrolka</param>
		/// <param name="runState">Typ uruchomienia kontrolki</param>
		/// <returns>Całk. wynik operacji</returns>
		public static IRunControlResult RunControl(DaltedorUIControl control, string title, RunState runState)
		{
            return RunControl(control, title, runState, DaltedorStandardIcons.NoIcon);
        }

        /// <summary>
        /// Metoda do uruchamiania kontrolek w trybie okna liniowego
        /// </summary>
        /// <param name="control">Kontrolka do uruchomienia</param>
        /// <param name="title">Tytuł, który zostanie wyświetlony w belce okienka, w którym zagnieżdżona jest kontrolka</param>
        /// <param name="runState">Typ uruchomienia kontrolki</param>
        /// <param name="icon">Ikona okienka</param>
        /// <returns>Całk. wynik operacji</returns>
        public static IRunControlResult RunControl(DaltedorUIControl control, string title, RunState runState, DaltedorStandardIcons icon)
        {
            return RunControl(control, title, new DaltedorForm(), runState, icon);
        }

        /// <summary>
		/// Metoda do uruchamiania kontrolek w trybie liniowym
		/// </summary>
		/// <param name="control">Kontrolka do uruchomienia</param>
		/// <param name="title">Tytuł, który zostanie wyświetlony w belce okienka, w którym zagnieżdżona jest kontrolka</param>
		/// <returns>Całk. wynik operacji</returns>
		public static IRunControlResult RunControl(DaltedorUIControl control, string title)
		{
            return RunControl(control, title, new DaltedorForm(), RunState.NonModal, DaltedorStandardIcons.NoIcon);
		}

		/// <summary>
		/// Metoda do uruchamiania kontrolek w trybie liniowym
		/// </summary>
		/// <param name="control">Kontrolka do uruchomienia</param>
		/// <param name="title">Tytuł, który zostanie wyświetlony w belce okienka, w którym zagnieżdżona jest kontrolka</param>
		/// <param name="form">Wskazane okienko, które zostanie użyte do uruchomienia kontrolki</param>
		/// <returns>Całk. wynik operacji</returns>
		public static IRunControlResult RunControl(DaltedorUIControl control, string title, DaltedorForm form)
		{
            return RunControl(control, title, form, RunState.NonModal, DaltedorStandardIcons.NoIcon);
		}

        /// <summary>
        /// Metoda do uruchamiania kontrolek w trybie dialog-modal-okna
        /// </summary>
        /// <param name="control">Kontrolka do uruchomienia</param>
        /// <param name="title">Tytuł, który zostanie wyświetlony w belce okienka, w którym zagnieżdżona jest kontrolka</param>
        /// <param name="autoDispose">Automatyczne zwolnienie kontrolki po wykonaniu operacji</param>
        /// <returns>Całk. wynik operacji</returns>
        public static IRunControlResult RunControl(bool autoDispose, DaltedorUIControl control, string title)
        {
            return RunControl(autoDispose, control, title, new DaltedorForm());
        }

        /// <summary>
        /// Metoda do uruchamiania kontrolek w trybie dialog-modal-okna
        /// </summary>
        /// <param name="control">Kontrolka do uruchomienia</param>
        /// <param name="title">Tytuł, który zostanie wyświetlony w belce okienka, w którym zagnieżdżona jest kontrolka</param>
        /// <param name="autoDispose">Automatyczne zwolnienie kontrolki po wykonaniu operacji</param>
        /// <param name="form">Wskazane okienko, które zostanie użyte do uruchomienia kontrolki</param>
        /// <returns>Całk. wynik operacji</returns>
        public static IRunControlResult RunControl(bool autoDispose, DaltedorUIControl control, string title, DaltedorForm form)
        {
            // The control is disposed in finally when autoDispose is set, even if the run fails.
            // Errors thrown here are added to the result instead of propagating.
            var result = new CRunControlResult(FOGSResource.RunControl);
            try
            {
                try
                {
                    result = (CRunControlResult)RunControl(control, title, form, RunState.Modal, DaltedorStandardIcons.NoIcon);
                }
                finally
                {
                    IDisposable disp = control;
                    if(autoDispose && disp != null)
                        disp.Dispose();
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
		/// Metoda do uruchamiania kontrolek we wskazanym trybie okna
		/// </summary>
		/// <param name="control">Kontrolka do uruchomienia</param>
		/// <param name="title">Tytuł, który zostanie wyświetlony w belce okienka, w którym zagnieżdżona jest kontrolka</param>
		/// <param name="form">Wskazane okienko, które zostanie użyte do uruchomienia kontrolki</param>
		/// <param name="runState">Typ uruchomienia kontrolki</param>
		/// <returns>Całk. wynik operacji</returns>
		public static IRunControlResult RunControl(DaltedorUIControl control, string title, DaltedorForm form, RunState runState)
		{
            return RunControl(control, title, form, null, runState, DaltedorStandardIcons.NoIcon);
		}


		/// <summary>
		/// Metoda do uruchamiania kontrolek we wskazanym trybie okna
		/// </summary>
		/// <param name="control">Kontrolka do uruchomienia</param>
		/// <param name="title">Tytuł, który zostanie wyświetlony w belce okienka, w którym zagnieżdżona jest kontrolka</param>
		/// <param name="form">Wskazane okienko, które zostanie użyte do uruchomienia kontrolki</param>
		/// <param name="runState">Typ uruchomienia kontrolki</param>
        /// <param name="icon">Ikona głównego okna aplikacji</param>
		/// <returns>Całk. wynik operacji</returns>
		public static IRunControlResult RunControl(DaltedorUIControl control, string title, DaltedorForm form, RunState runState, DaltedorStandardIcons icon)
		{
            return RunControl(control, title, form, null, runState, icon);
		}


        /// <summary>
        /// Metoda do uruchamiania kontrolek we wskazanym trybie okna
        /// </summary>
        /// <param name="control">Kontrolka do uruchomienia</param>
        /// <param name="title">Tytuł, który zostanie wyświetlony w belce okienka, w którym zagnieżdżona jest kontrolka</param>
        /// <param name="form">Wskazane okienko, które zostanie użyte do uruchomienia kontrolki</param>
        /// <param name="owner">Okno właściel</param>
        /// <param name="runState">Typ uruchomienia kontrolki</param>
        /// <returns>Całk. wynik operacji</returns>
        public static IRunControlResult RunControl(DaltedorUIControl control, string title, DaltedorForm form, IWin32Window owner, RunState runState)
        {
            return RunControl(control, title, form, owner, runState, DaltedorStandardIcons.NoIcon);
        }

        /// <summary>
        /// Metoda do uruchamiania kontrolek w oknie dialogowym (modalnie) o wskazanym właścicielu: wraca po zamknięciu okna,
        /// tak że wołający czyta wybór z kontrolki.
        /// </summary>
        /// <param name="control">Kontrolka do uruchomienia</param>
        /// <param name="title">Tytuł, który zostanie wyświetlony w belce okienka, w którym zagnieżdżona jest kontrolka</param>
        /// <param name="form">Wskazane okienko, które zostanie użyte do uruchomienia kontrolki</param>
        /// <param name="owner">Okno właściel</param>
        /// <returns>Całk. wynik operacji</returns>
        public static IRunControlResult RunControl(DaltedorUIControl control, string title, DaltedorForm form, IWin32Window owner)
        {
            return RunControl(control, title, form, owner, RunState.Modal, DaltedorStandardIcons.NoIcon);
        }


        /// <summary>
		/// Metoda do uruchamiania kontrolek we wskazanym trybie okna
		/// </summary>
		/// <param name="control">Kontrolka do uruchomienia</param>
		/// <param name="title">Tytuł, który zostanie wyświetlony w belce okienka, w którym zagnieżdżona jest kontrolka</param>
		/// <param name="form">Wskazane okienko, które zostanie użyte do uruchomienia kontrolki</param>
        /// <param name="owner">Okno właściel</param>
		/// <param name="runState">Typ uruchomienia kontrolki</param>
        /// <param name="icon">Ikona głównego okna aplikacji</param>
		/// <returns>Całk. wynik operacji</returns>
		public static IRunControlResult RunControl(DaltedorUIControl control, string title, DaltedorForm form, IWin32Window owner, RunState runState, DaltedorStandardIcons icon)
		{
            var result = new CRunControlResult(FOGSResource.RunControl);

            result.Append(EVRIVIKParamsValidator.Validate(FOGSResource.RunControl, new CParamValidator(const_Control, control)));
            if (!result.Check(Initialize()))
                return result;

            try
			{
                var runParameters = new Dictionary<string, object>();
                runParameters.Add(const_Form, form);
                runParameters.Add(const_RunState, runState);
                runParameters.Add(const_OWNER, _DetermineOwner(owner));

                // The default icon is not passed on, so the runner leaves the form's icon
                // unchanged.
                if (icon != DaltedorStandardIcons.NoIcon)
                    runParameters.Add(const_Icon, icon);

				// With no runner or no control, the result is returned with only the validation
				// and initialization outcome.
				if (SessionData.ControlRunner != null && control != null)
					return SessionData.ControlRunner(control, title, runParameters);
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

        /// <summary>
        /// Metoda prywatna wynajdująca forme rodzica
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        private static object _DetermineOwner(IWin32Window owner)
        {
            // Priority is the explicit owner, then the active form, then the topmost open form,
            // and finally the main form.
            if (owner != null)
                return owner;

            // jeżeli mamy otwarte okienko modalne, to przemycamy informację o nim do nizej uruchamianych okienek
            if (Form.ActiveForm != null)
                return Form.ActiveForm;

            // SuperToolTipWindow z blahowych powodow uzurpuje sobie prawo do bycia aktywnym :]
            // bedziemy to wiec eliminowac gdy mamy OpenForms z powodu winy !FormActive
            if (Application.OpenForms.Count > 0)
            {
                // A tooltip window at the top of OpenForms is skipped in favour of the form below
                // it. If that form is a tooltip too, or none exists, the main form is used.
                if (Application.OpenForms[Application.OpenForms.Count - 1] is DevExpress.Utils.SuperToolTipWindow)
                {
                    if (Application.OpenForms.Count - 1 > 0 && (!(Application.OpenForms[Application.OpenForms.Count - 2] is DevExpress.Utils.SuperToolTipWindow)))
                    {
                        return Application.OpenForms[Application.OpenForms.Count - 2];
                    }
                }
                else
                {
                    return Application.OpenForms[Application.OpenForms.Count - 1];
                }

            }

            return SessionData.MainForm;
        }

        /// <summary>
		/// [PRZESTARZAŁE - metoda nie obsługuje dokowania] Metoda do uruchamiania kontrolek we wskazanym trybie okna
		/// </summary>
		/// <param name="control">Kontrolka do uruchomienia</param>
		/// <param name="title">Tytuł, który zostanie wyświetlony w belce okienka, w którym zagnieżdżona jest kontrolka</param>
		/// <param name="form">Wskazane okienko, które zostanie użyte do uruchomienia kontrolki</param>
		/// <param name="dockable">Flaga dokowania</param>
		/// <returns>Całk. wynik operacji</returns>
		[Obsolete("Ta metoda nie obsługuje dokowania")]
		public static IRunControlResult RunControl(DaltedorUIControl control, string title, DaltedorForm form, bool dockable)
		{
			return RunControl(control, title, form, RunState.NonModal);
		}

		/// <summary>
		/// Obsługa wyniku operacji w kontekście głównego okna aplikacji
		/// </summary>
		/// <param name="result">Wynik operacji</param>
		public static void HandleResult(IResult result)
		{
			_ = SessionData.MainForm;
		}
		#endregion
		#endregion Statyczne metody

		/// <summary>
		/// Sposób uruchomienia kontrolki
		/// </summary>
		public enum RunState
		{
			/// <summary>
			/// Okno niemodalne
			/// </summary>
			NonModal = 0,
			/// <summary>
			/// Okno modalne
			/// </summary>
			Modal = 1,
			/// <summary>
			/// Okno modalne o stałym rozmiarze
			/// </summary>
			ModalFixed = 2
		}

		/// <summary>
		/// Klasa służąca do nawigacji po pasku stanu
		/// </summary>
		/// <remarks>
		/// Elementy dodawane za pomocą #AddItem.
		/// 
		/// 
		/// Dostęp do danych: #GetLeftCollection, #GetRightCollection
		/// </remarks>
		public static class FStatusStrip
		{
            #region Kolejność w statusbarze

            /// <summary>
            /// Pozycja w statusbarze
            /// </summary>
            public enum Sequence
            {
                /// <summary>
                /// Położenie elementu statusbara
                /// </summary>
                /// <remarks>Określa kierunek "sortowania" elementów w statusbarze: od  FStatusStrip.Sequence.First do FStatusStrip.Sequence.Last</remarks>
                First = 2,
                /// <summary>
                /// Położenie elementu statusbara
                /// </summary>
                /// <remarks>Określa kierunek "sortowania" elementów w statusbarze: od  FStatusStrip.Sequence.First do FStatusStrip.Sequence.Last</remarks>
                None = 1,
                /// <summary>
                /// Położenie elementu statusbara
                /// </summary>
                /// <remarks>Określa kierunek "sortowania" elementów w statusbarze: od  FStatusStrip.Sequence.First do FStatusStrip.Sequence.Last</remarks>
                Last = 0 
            }

            /// <summary>
            /// Komparator do sortowania elementów w pasku stanu
            /// </summary>
            private class StatusStripItemComparer : IComparer
            {
                /// <summary>
                /// Orders items first by their Sequence and then by Name. The item's Sequence is
                /// taken from the table filled by AddItem. The cast fails for an item that is not
                /// in that table.
                /// </summary>
                int IComparer.Compare(object x, object y)
                {
                    var fx = (Sequence)SessionData.SequenceTable[x];
                    var fy = (Sequence)SessionData.SequenceTable[y];
                    // A higher Sequence value sorts earlier. For example, First (2) against Last
                    // (0) gives 0 - 2 = -2, so the First item comes before the Last item. Items
                    // with equal Sequence fall through to an ordinal-culture name comparison.
                    if (fx != fy)
                        return (int)fy - (int)fx;

                    var itemx = (IDaltedorToolStripItem)x;
                    var itemy = (IDaltedorToolStripItem)y;
                    var namex = itemx.Name;
                    var namey = itemy.Name;

                    return String.Compare(namex, namey);
                }
            }
            #endregion

            #region Położenie elementu statusbara
            /// <summary>
            /// Wskazuje położenie elementu statusbara
            /// </summary>
            public enum Alignment
            {
                /// <summary>
                /// Element umieszczony z prawej strony statusbara
                /// </summary>
                Right = 0,
                /// <summary>
                /// Element umieszczony z lewej strony statusbara
                /// </summary>
                Left = 1
	        }
            #endregion // Alignment


            #region Zmienne
            /// <summary>
            /// Sesja dla tej klasy
            /// </summary>
            private class CSessionData
            {
                /// <summary>
                /// Lista elementów po lewej stronie statusbara
                /// </summary>
                public  ArrayList      LeftCollection      = new ArrayList();

                /// <summary>
                /// Lista elementów po prawej stronie statusbara
                /// </summary>
                public ArrayList       RightCollection     = new ArrayList();

                /// <summary>
                /// Tabele wartości sekwencji
                /// </summary>
                public Hashtable       SequenceTable       = new Hashtable();

                /// <summary>
                /// Komparator statusbar'a
                /// </summary>
                public StatusStripItemComparer StatusStripItemComparer=new StatusStripItemComparer();
            }
            #endregion

            /// <summary>
            /// Zwraca aktualną sesję
            /// </summary>
            private static CSessionData SessionData
            {
                get
                {
                    // The key uses the short type name, unlike the outer class, which uses the
                    // full name.
                    var key = typeof(FStatusStrip).Name;
                    var sessionData = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                    if (sessionData == null)
                    {
                        sessionData = new CSessionData();
                        FCommonServer.CurrentSession[key] = sessionData;
                    }
                    return sessionData;
                }
            }
            #region Metody

            /// <summary>
			/// Zwraca tablicę elementów z lewej strony StatusBara
			/// </summary>
			/// <param name="array">Tablica elementów dla StatusBara</param>
			/// <returns>Całk. wynik operacji</returns>
			[ObsoleteFrom("14.3.103.0")]
			[Obsolete("Zalecane jest korzystanie z metody: 'GetLeftCollection(out IDaltedorToolStripItem[] array)'")]
			public static IResult getLeftCollection(out ToolStripItem[] array)
			{
				CResult result = EVRIVIKParamsValidator.Validate("FOGS.FStatusStrip.getLeftCollection");
				array = null;
				return result;
			}

			/// <summary>
			/// Zwraca tablicę elementów z lewej strony StatusBara
			/// </summary>
			/// <param name="array">Tablica elementów dla StatusBara</param>
			/// <returns>Całk. wynik operacji</returns>
			public static IResult GetLeftCollection(out IDaltedorToolStripItem[] array)
			{
                var result = EVRIVIKParamsValidator.Validate("FOGS.FStatusStrip.GetLeftCollection");
                var collection = SessionData.LeftCollection;
                // Sorting happens in place on the stored list, so every read also keeps the
                // session's collection in display order.
                result.Add(GetCollection(out array, ref collection));
                if (result.Success)
                    SessionData.LeftCollection = collection;
                return result;
			}

			/// <summary>
			/// Zwraca tablicę elementów z prawej strony StatusBara
			/// </summary>
			/// <param name="array">Tablica elementów dla StatusBara</param>
			/// <returns>Całk. wynik operacji</returns>
			[ObsoleteFrom("14.3.103.0")]
			[Obsolete("Zalecane jest korzystanie z metody: 'GetRightCollection(out IDaltedorToolStripItem[] array)'")]
			public static IResult getRightCollection(out ToolStripItem[] array)
			{
				var result = EVRIVIKParamsValidator.Validate("FOGS.FStatusStrip.getRightCollection");
				array = null;
				return result;
			}

			/// <summary>
			/// Zwraca tablicę elementów z prawej strony StatusBara
			/// </summary>
			/// <param name="array">Tablica elementów dla StatusBara</param>
			/// <returns>Całk. wynik operacji</returns>
			public static IResult GetRightCollection(out IDaltedorToolStripItem[] array)
			{
                var result = EVRIVIKParamsValidator.Validate("FOGS.FStatusStrip.GetRightCollection");
                var collection = SessionData.RightCollection;
                result.Add(GetCollection(out array, ref collection));
                if (result.Success)
                    SessionData.RightCollection = collection;
                return result;
			}

			/// <summary>
			/// Wytwarza z przekazanej kolekcji elementów tablicę
			/// </summary>
			/// <param name="array">Tablica elementów dla StatusBara</param>
			/// <param name="collection">Kolekcja z której ma być wyprodukowana tablica</param>
			/// <returns>Całk. wynik operacji</returns>
			private static IResult GetCollection(out IDaltedorToolStripItem[] array, ref ArrayList collection)
            {
                var result = EVRIVIKParamsValidator.Validate("FOGS.FStatusStrip.GetCollection");
				array = null;
                try
                {
                    collection.Sort(SessionData.StatusStripItemComparer);
                    array = new IDaltedorToolStripItem[collection.Count];
                    for (int i = 0; i < collection.Count; ++i)
                    {
                        array[i] = (IDaltedorToolStripItem)collection[i];
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                    array = null;
                }
                return result;
            }


			/// <summary>
			/// Dodaje element do FStatusStrip
			/// </summary>
			/// <param name="item">Element do dodania</param>
			/// <param name="sequence">Pozycuja elementu w pasku. Dostępne opcje FStatusStrip.Sequence.First, #FStatusStrip.Sequence.None, #FStatusStrip.Sequence.Last. Dodaj.</param>
			/// <param name="align">Wyrównanie elementu do #FStatusStrip.Alignment.Left lub FStatusStrip.Alignment.Right</param>
			/// <returns>Całk. wynik operacji</returns>
			[ObsoleteFrom("14.3.103.0")]
			[Obsolete("Zalecane jest korzystanie z metody: 'AddItem(IDaltedorToolStripItem item, Sequence sequence, Alignment align)'")]
			public static IResult AddItem(ToolStripItem item, Sequence sequence, Alignment align)
			{
                return EVRIVIKParamsValidator.Validate("FOGS.FStatusStrip.AddItem");
			}

			/// <summary>
			/// Dodaje element do FStatusStrip
			/// </summary>
			/// <param name="item">Element do dodania</param>
			/// <param name="sequence">Pozycuja elementu w pasku. Dostępne opcje FStatusStrip.Sequence.First, #FStatusStrip.Sequence.None, #FStatusStrip.Sequence.Last. Dodaj.</param>
			/// <param name="align">Wyrównanie elementu do FStatusStrip.Alignment.Left lub #FStatusStrip.Alignment.Right</param>
			/// <returns>Całk. wynik operacji</returns>
			public static IResult AddItem(IDaltedorToolStripItem item, Sequence sequence, Alignment align)
			{
                var result = EVRIVIKParamsValidator.Validate("FOGS.FStatusStrip.AddItem");
                try
				{
					// Only an exact DaltedorToolStripLabel is checked, so derived label types are not
					// checked for Spring. The error is recorded, but the item is still added.
					if (item.GetType().Equals(typeof(DaltedorToolStripLabel)) && ((DaltedorToolStripLabel)item).Spring)
						result.Add(new Exception("atrybut 'Spring' musi być równy false"));

					if (align == Alignment.Left)
                        SessionData.LeftCollection.Add(item);
					else if (align == Alignment.Right)
                        SessionData.RightCollection.Add(item);

                    // Hashtable.Add throws for an item that is already registered. The exception
                    // goes into the result after the item has already been added to a side list.
                    SessionData.SequenceTable.Add(item, sequence);
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Usuwa element z FStatusStrip
			/// </summary>
			/// <param name="item">Element do usunięcia</param>
			/// <returns>Całk. wynik operacji</returns>
			[ObsoleteFrom("14.3.103.0")]
			[Obsolete("Zalecane jest korzystanie z metody: ' RemoveItem(IDaltedorToolStripItem item)'")]
			public static IResult removeItem(ToolStripItem item)
			{
                return EVRIVIKParamsValidator.Validate("FOGS.FStatusStrip.removeItem");
			}

			/// <summary>
			/// Usuwa element z FStatusStrip
			/// </summary>
			/// <param name="item">Element do usunięcia</param>
			/// <returns>Całk. wynik operacji</returns>
			public static IResult RemoveItem(IDaltedorToolStripItem item)
			{
                var result = EVRIVIKParamsValidator.Validate("FOGS.FStatusStrip.RemoveItem");
				try
				{
					int nRemovedItem = 0;
                    // The item is removed from both sides, including any duplicates.
                    while (SessionData.LeftCollection.Contains(item))
                    {
                        SessionData.LeftCollection.Remove(item);
                        ++nRemovedItem;
                    }

					while (SessionData.RightCollection.Contains(item))
					{
                        SessionData.RightCollection.Remove(item);
                        ++nRemovedItem;
                    }

					// An item that was never registered through AddItem is reported as not found,
					// even if it was removed from a list.
					if (!SessionData.SequenceTable.Contains(item))
						nRemovedItem = 0;

					while (SessionData.SequenceTable.Contains(item))
                        SessionData.SequenceTable.Remove(item);

					if (nRemovedItem == 0)
						result.Add(new Exception("nie znaleziono wskazanego obiektu w kolekcjach"));
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Dodaje separator w pasku stanu
			/// </summary>
			/// <param name="itemName"></param>
			/// <returns></returns>
			public static CResult AddStatusStripSeparator(string itemName)
			{
				CResult result = new CResult("FormOGS_AddStatusStripSeparator");
				IDaltedorToolStripItem item = null;
				GetStatusStripItem(itemName, out item);

				if (item != null)
				{
					return result.Add(new Exception(EVRIVIKUtility.FormatString("Element o nazwie '{0}' już istnieje w FStatusStrip", itemName)));
				}

				AddItem((IDaltedorToolStripItem)new DaltedorToolStripSeparator() { Name = itemName }, Sequence.First, Alignment.Left);

			    return result;
			}

			/// <summary>
			/// Dodaje etykietę na pasku stanu
			/// </summary>
			/// <param name="itemName">Nazwa dodawanego elementu</param>
			/// <param name="itemText">Tekst wyświetlany</param>
			/// <param name="visibility">Widoczność</param>
			/// <returns></returns>
			public static CResult AddStatusStripLabel(string itemName, string itemText, bool visibility)
			{
				CResult result = new CResult("FormOGS_AddStatusStripItem");

				if (string.IsNullOrEmpty(itemName) || string.IsNullOrEmpty(itemText))
				{
					result.Add(new Exception("Nazwa elementu oraz wyświetlany tekst w elemencie nie mogą być wartościami pustymi"));
				}

				IDaltedorToolStripItem item = null;
				GetStatusStripItem(itemName, out item);

				if (item != null)
				{
					return result.Add(new Exception(EVRIVIKUtility.FormatString("Element o nazwie '{0}' już istnieje w FStatusStrip", itemName)));
				}

				AddItem(new DaltedorToolStripLabel() {Name = itemName, Text = itemText, Visible = visibility}, Sequence.First,
				        Alignment.Left);

				return result;
			}

			/// <summary>
			/// Updatuje etykietę na pasku stanu
			/// </summary>
			/// <param name="itemName">Nazwa elementu</param>
			/// <param name="itemText">Tekst do ustawienia</param>
			/// <param name="visibility">Widoczność elementu</param>
			/// <returns></returns>
			public static CResult UpdateStatusStripLabel(string itemName, string itemText, bool visibility)
			{
				CResult result = new CResult("FormOGS_UpdateStatusStripLabel");

				IDaltedorToolStripItem item = null;
				GetStatusStripItem(itemName, out item);

				if(item == null)
				{
					return result.Add(new Exception(EVRIVIKUtility.FormatString("Nie można znaleźć elementu o nazwie '{0}'", itemName)));
				}

				if (!(item is DaltedorToolStripLabel))
				{
					return result.Add(new Exception(EVRIVIKUtility.FormatString("Element o nazwie '{0}' jest nieprawidłowego typu", itemName)));
				}

				DaltedorToolStripLabel label = item as DaltedorToolStripLabel;

				if (itemText != null)
				{
					label.Text = itemText;
				}

				label.Visible = visibility;

				return result;
			}

			/// <summary>
			/// Usuwa element z pasa stanu
			/// </summary>
			/// <param name="itemName"></param>
			/// <returns></returns>
			public static CResult RemoveStatusStripItem(string itemName)
			{
				CResult result = new CResult("FormOGS_RemoveStatusStripItem");
				
				IDaltedorToolStripItem item = null;
				result.Check(GetStatusStripItem(itemName, out item));

				if (result.Error)
					return result;

				RemoveItem(item);

				return result;
			}

			/// <summary>
			/// Zwraca element z pasa stany
			/// </summary>
			/// <param name="itemName">Nazwa elementu</param>
			/// <returns></returns>
			private static CResult GetStatusStripItem(string itemName, out IDaltedorToolStripItem statusStripItem)
			{
				CResult result = new CResult("FormOGS_GetStatusStripItem");
				statusStripItem = null;
				IDaltedorToolStripItem[] statusStripCollection = null;

				// Only left-side items are searched, so names of right-side items are never found
				// here. The read also re-sorts the left list.
				GetLeftCollection(out statusStripCollection);

				if (statusStripCollection != null)
				{
					foreach (IDaltedorToolStripItem item in statusStripCollection)
					{
						// Names are compared ordinally and case-sensitively. The first match in
						// sorted order wins.
						if (item.Name.Equals(itemName))
						{
							statusStripItem = item;
							return result;
						}
					}
				}
				return result.Add(new Exception("Element o podanej nazwie nie istnieje w FStatusStrip"));
			}
		#endregion
		}

		/// <summary>
		/// Klasa dostarczająca elementy do nawigowania po menu w DaltedorForm
		/// </summary>
		/// <remarks>Mapa menu (menumap.xml) jest wczytywana z zasobów aplikacji startowej.
		/// 
		/// Dostęp do danych: #AddMenuItemToMenuTree, #AddMenuItemsToMenuTree, #RemoveMenuItemFromMenuTree, #RemoveMenuItemsFromMenuTree, #ContainsMenuItem, #ContainsMenuItems, #BuildMenuTreeAccordingToMap, #AttachHandler, #DetachHandler, #ShowMenu, #IsMenuVisible, #CheckMenu, #IsMenuChecked, #EnableMenu, #IsMenuEnabled.
		/// 
		/// Informacje zarządcze: #RemoveMenuItemFromMenuTree, #RemoveMenuItemsFromMenuTree, #ContainsMenuItem, #ContainsMenuItems, #BuildMenuTreeAccordingToMap 
		/// </remarks>
		public static class Menu
		{
			#region Zmienna
            /// <summary>
            /// Sesja dla tej klasy
            /// </summary>
            private class CSessionData
            {
                /// <summary>
                /// Flaga wykonania inicjalizacji
                /// </summary>
                public bool Initialized;
                /// <summary>
                /// Obiekt pełniący rolę zamka dla inicjalizacji klasy
                /// </summary>
                public object LockObject = new object();
                public XTree Menu = new XTree();

                #region Zdarzenia
                public List<MenuNeedRefreshHandler> MenuNeedRefreshHandlersList = new List<MenuNeedRefreshHandler>();
                #endregion
            }

            /// <summary>
            /// Zwraca aktualną sesję
            /// </summary>
            private static CSessionData SessionData
            {
                get
                {
                    string key = typeof(Menu).Name;
                    var sessionData = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                    if (sessionData == null)
                    {
                        sessionData = new CSessionData();
                        FCommonServer.CurrentSession[key] = sessionData;
                    }
                    return sessionData;
                }
            }
            #endregion Zmienna

            #region Zdarzenia
            /// <summary>
            /// Zdarzenie wywoływane po przebudowaniu menu
            /// </summary>
            public static event MenuNeedRefreshHandler MenuNeedRefresh
            {
                add
                {
                    if (!SessionData.MenuNeedRefreshHandlersList.Contains(value))
                        SessionData.MenuNeedRefreshHandlersList.Add(value);
                }
                remove
                {
                    if (SessionData.MenuNeedRefreshHandlersList.Contains(value))
                        SessionData.MenuNeedRefreshHandlersList.Remove(value);
                }
            }
            #endregion

			#region Konstruktory
			/// <summary>
			/// Loading the menu map on first use of the class means lookups never see an empty
			/// session map even before FOGS.Initialize runs.
			/// </summary>
			static Menu()
			{
				Init();
			}
			#endregion

			#region Metody dostępowe
			/// <summary>
			/// Dodanie elementu menu do mapy
			/// </summary>
			/// <param name="item">Dodawany element</param>
			/// <returns></returns>
			public static IResult AddMenuItemToMenuTree(IModuleMenuItem item)
			{
                CResult result = EVRIVIKParamsValidator.Validate("FOGS.Menu.AddMenuItemToMenuTree", new CParamValidator("item", item));
                if (!result.Success)
                    return result;
				
				try
                {
                    List<IModuleMenuItem> modules = new List<IModuleMenuItem>();
                    modules.Add(item);
                    result.Add(AddMenuItemsToMenuTree(modules));
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Dodanie elementów menu do mapy menu.
			/// </summary>
			/// <param name="items">Dodawane elementy</param>
			/// <returns></returns>
			public static IResult AddMenuItemsToMenuTree(IEnumerable<IModuleMenuItem> items)
			{
				CResult result = EVRIVIKParamsValidator.Validate("FOGS.Menu.AddMenuItemsToMenuTree", new CParamValidator("rawItems", new CEnumerableParam(items, items != null)));
				if (!result.Success)
					return result;

				try
				{
                    foreach (IModuleMenuItem item in items)
                    {
						// Items already present in the map keep their position, and only their
						// instance is replaced. Only unknown ids are placed by their location.
						XNode node = SessionData.Menu.GetNodeWithAttribute(FOGSResource.MENU_ATTR_ID, item.PathId);
						if (node == null)
						{
							string parentLoc = "";

							if (item.Location == MenuItemPredefinedLocation.Custom)
								parentLoc = item.CustomLocation.LocationPath;
							else
								parentLoc = CL2ID(item.Location);

							// A separator is added only when the location is non-empty and does
							// not already end with one. For example, "PMI_TOOLS" plus "X" gives
							// "PMI_TOOLS\X", while an empty location gives just "X" at the root.
							if (!parentLoc.EndsWith("\\") && (parentLoc != string.Empty)) 
								parentLoc += "\\";
							parentLoc += item.PathId;

							node = CreateNodeFromPath(parentLoc);
						}

						node[FOGSResource.MENU_ATTR_ITEM_INSTANCE] = item.MenuItem;
                    }
					// The whole bar menu is rebuilt after each batch, and every refresh subscriber
					// receives the new links and items.
					result.Add(BuildMenuList(SessionData.Menu, out BarItemLinkCollection builtMenu, out List<BarItem> barItems));

					foreach (MenuNeedRefreshHandler handler in SessionData.MenuNeedRefreshHandlersList)
					    handler(builtMenu, barItems);
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Usunięcie elementu menu z mapy
			/// </summary>
			/// <param name="id">Identyfikatorelementu po ścieżce</param>
			/// <returns></returns>
			public static IResult RemoveMenuItemFromMenuTree(string id)
			{
				CResult result = EVRIVIKParamsValidator.Validate("FOGS.Menu.RemoveMenuItemsFromMenuTree", new CParamValidator("id", id));
				if (!result.Success)
					return result;

				try
				{
					List<String> items = new List<string>();
					items.Add(id);
					result.Add(RemoveMenuItemsFromMenuTree(items));
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Usuwa elementy menu z mapy
			/// </summary>
			/// <param name="items">Lista elementów do usunięcia identyfikowanych po ścieżce</param>
			/// <returns></returns>
			public static IResult RemoveMenuItemsFromMenuTree(IEnumerable<string> items)
			{
				CResult result = EVRIVIKParamsValidator.Validate("FOGS.Menu.RemoveMenuItemsFromMenuTree", new CParamValidator("items", new CEnumerableParam(items, items != null)));
				if (!result.Success)
					return result;

				try
				{
					foreach (string id in items)
					{
						XNode node = SessionData.Menu.GetNodeWithAttribute(FOGSResource.MENU_ATTR_ID, id);
						if (node == null)
							throw new Exception(FOGSResource.ItemNotFoundException);

						SessionData.Menu.RemoveNodeWithAttribute(FOGSResource.MENU_ATTR_ID, id);
					}
					result.Add(BuildMenuList(SessionData.Menu, out BarItemLinkCollection builtMenu, out List<BarItem> barItems));

					foreach (MenuNeedRefreshHandler handler in SessionData.MenuNeedRefreshHandlersList)
					    handler(builtMenu, barItems);
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Sprawdza, czy mapa zawiera już element menu opisywany ścieżką
			/// </summary>
			/// <param name="id">Identyfikator elementu</param>
			/// <param name="bContains">Zwracana wartość</param>
			/// <returns></returns>
			public static IResult ContainsMenuItem(string id, out bool bContains)
			{
				CResult result = EVRIVIKParamsValidator.Validate("FOGS.Menu.ContainsMenuItem", new CParamValidator("id", id));
				bContains = true;

				if (!result.Success)
					return result;

				try
				{
					if (SessionData.Menu.GetNodeWithAttribute(FOGSResource.MENU_ATTR_ID, id) == null)
						bContains = false;
				}
				catch (Exception e)
				{
					result.Add(e);
				}

				return result;
			}

			/// <summary>
			/// Sprawdza, czy mapa zawiera już wszystkie elementy menu opisywane ścieżkami
			/// </summary>
			/// <param name="items">Lista elementów</param>
			/// <param name="bContains">Zwracana wartość</param>
			/// <returns></returns>
			public static IResult ContainsMenuItems(IEnumerable<string> items, out bool bContains)
			{
				CResult result = EVRIVIKParamsValidator.Validate("FOGS.Menu.ContainsMenuItems", new CParamValidator("items", new CEnumerableParam(items, items != null)));
				bContains = true;

				if (!result.Success)
					return result;

				try
				{
					foreach (string id in items)
					{
						if (SessionData.Menu.GetNodeWithAttribute(FOGSResource.MENU_ATTR_ID, id) == null)
						{
							bContains = false;
							return result;
						}
					}
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Buduje menu z elementami, których lokalizacja jest opisana już w mapie
			/// </summary>
			/// <param name="items">Lista elementów strony</param>
			/// <param name="builtMenu">Tworzone menu (bez nazwy) z atach list poziomów pojedynczych elementów</param>
			/// <returns></returns>
			public static IResult BuildMenuTreeAccordingToMap(System.Xml.XmlTextReader xmlMenu, IEnumerable<IModuleMenu> items, out List<ToolStripItem> builtMenu)
			{
				return BuildMenuTreeAccordingToMap(new XTree(xmlMenu), items, out builtMenu);
			}

			/// <summary>
			/// Buduje menu z elementami, których lokalizacja jest opisana już w mapie
			/// </summary>
			/// <param name="items">Lista elementów strony</param>
			/// <param name="builtMenu">Tworzone menu (bez nazwy) z atach list poziomów pojedynczych elementów</param>
			/// <returns></returns>
			public static IResult BuildMenuTreeAccordingToMap(IEnumerable<IModuleMenu> items, out List<ToolStripItem> builtMenu)
			{
				return BuildMenuTreeAccordingToMap(SessionData.Menu, items, out builtMenu);
			}

			/// <summary>
			/// Buduje menu z elementami, których lokalizacja jest opisana już w mapie
			/// </summary>
			/// <param name="items">Lista elementów strony</param>
			/// <param name="builtMenu">Tworzone menu (bez nazwy) z atach list poziomów pojedynczych elementów</param>
			/// <returns></returns>
			public static IResult BuildMenuTreeAccordingToMap(XTree menuXTree, IEnumerable<IModuleMenu> items, out List<ToolStripItem> builtMenu)
			{
				builtMenu = null;

				CResult result = EVRIVIKParamsValidator.Validate("Building menu according to map", new CParamValidator("rawItems", new CEnumerableParam(items, items != null)));
				if (!result.Success)
					return result;

				try
				{
					// The given tree becomes the session map before items are merged, so later
					// lookups by id and later rebuilds use this tree.
					SessionData.Menu = menuXTree;

					foreach (IModuleMenu mod in items)
					{
                        foreach (IModuleMenuItem itemMenu in mod)
                        {
                            XNode node = menuXTree.GetNodeWithAttribute(FOGSResource.MENU_ATTR_ID, itemMenu.PathId);
						    if (node == null)
						    {
							    string parentLoc = "";

							    if (itemMenu.Location == MenuItemPredefinedLocation.Custom)
								    parentLoc = itemMenu.CustomLocation.LocationPath;
							    else
								    parentLoc = CL2ID(itemMenu.Location);

							    if (!parentLoc.EndsWith("\\") && (parentLoc != string.Empty)) 
								    parentLoc += "\\";
							    parentLoc += itemMenu.PathId;

							    node = CreateNodeFromPath(parentLoc);
						    }
    						  
						    node[FOGSResource.MENU_ATTR_ITEM_INSTANCE] = itemMenu.MenuItem;
						    node[FOGSResource.MENU_ATTR_HIDDEN] = itemMenu.Hidden;

						    // An item with no menu instance turns its node into a MenuGroup. It
						    // then contributes separators and its children instead of its own
						    // entry.
						    if (itemMenu.MenuItem == null)
							    node.XmlTagName = FOGSResource.MENU_TAG_MenuGroup;
                        }
					}

					// An empty tree is not built, and builtMenu stays null.
					if (!menuXTree.Empty)
						result.Add(BuildMenuList(menuXTree, out builtMenu));
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Złożenie elementów menu, poprzez tworzenie grup GroupItem, MenuItem i odpowiednie grupowanie ich
			/// </summary>
			/// <param name="menuTree">Drzewo składające się z obiektów rodzaju XNode</param>
			/// <param name="builtMenu">Tworzone menu z atach list poziomów pojedynczych elementów</param>
			/// <returns></returns>
			private static IResult BuildMenuList(XTree menuTree, out List<ToolStripItem> builtMenu)
			{
				builtMenu = null;

				CResult result = EVRIVIKParamsValidator.Validate(FOGSResource.CompilingMenu, 
					new CParamValidator("menuTree", menuTree, menuTree != null && (!menuTree.Empty)));

				if (!result.Success)
					return result;

				try
				{
					result.CheckAndVerify(BuildMenuListRecursive(menuTree.Root, out List<ToolStripItem> menu));

					ToolStripMenuItem rootItem = menu != null && menu.Count > 0 ? menu[0] as DaltedorToolStripMenuItem : null;

					if (rootItem == null)
						throw new OGSMenuException(null, "FOGS.Menu.BuildMenu: Internal");

					// Removing separators before the list is copied means leading, trailing and
					// doubled separators never reach the built menu.
					RemoveUnwanted(rootItem);

					// poniższy fragment kodu pozwala wstawić element tuż PRZED menu help lub jako ostatni jeśli to ono
					// jest ostatnim elementem menu
					ToolStripDropDownItem helpItem = null;
					XNode helpNode = menuTree.GetNodeWithAttribute(FOGSResource.MENU_ATTR_ID, "PMI_HELP");
					if (helpNode != null && helpNode.HasAttribute(FOGSResource.MENU_ATTR_ITEM_INSTANCE))
					{
						helpItem = helpNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] as ToolStripDropDownItem;
					}

					// Each top-level item is placed before the first already-built item whose text
					// matches the Help item. If no Help item exists, or it has not been added yet,
					// the item is appended.
					builtMenu = new List<ToolStripItem>(rootItem.DropDownItems.Count);
					foreach (ToolStripDropDownItem item in rootItem.DropDownItems)
					{
						int insertAt = -1;
						if (helpItem != null)
						{
							insertAt = builtMenu.FindIndex(delegate(ToolStripItem v)
							{
								return v.Text == helpItem.Text;
							});
						}
						if (insertAt >= 0)
							builtMenu.Insert(insertAt, item);
						else
							builtMenu.Add(item);
					}
				}
				catch (Exception e)
				{
					result.Add(e);
				}

				return result;
			}



			/// <summary>
			/// Usuwa dodane puste pozycje i separatory z Menu.
			/// </summary>
			/// <param name="mitem">Menu do wyczyszczenia</param>
			private static void RemoveUnwanted(ToolStripItem mitem)
			{
				// Walks the drop-down items in place and removes a separator when it directly
				// follows another separator, or when it stands first or last. The index does not
				// advance after a removal, so the item that slides into that slot is checked
				// again. Non-separators are cleaned recursively.
				if (mitem is ToolStripMenuItem)
				{
					ToolStripMenuItem menu = (ToolStripMenuItem)mitem;
					int index = 0;
					bool previousSeparator = false;
					bool remove = false;
					while (index < menu.DropDownItems.Count)
					{
						ToolStripItem menuObj = menu.DropDownItems[index];
						if (menuObj is ToolStripSeparator)
						{
							if (previousSeparator)
								remove = true;
							else
								previousSeparator = true;
						}
						else
							previousSeparator = false;

						if (menuObj is ToolStripSeparator)
						{
							// The last-position test uses the current count, so a separator that
							// becomes last after earlier removals is removed as well.
							if ((index == 0) || (index == (menu.DropDownItems.Count - 1)))
							{
								previousSeparator = false;
								remove = true;
							}
						}

						if (remove)
						{
							remove = false;
							menu.DropDownItems.RemoveAt(index);
							continue;
						}

						RemoveUnwanted(menuObj);
						index++;
					}
				}
			}

			/// <summary>
			/// Rekurencyjnie składa elementy menu, poprzez tworzenie grup GroupItem, MenuItem i odpowiednie grupowanie ich
			/// </summary>
			/// <param name="menuNode">Drzewo składające się z obiektów rodzaju XNode</param>
			/// <param name="levelItems">Tworzone menu z atach list poziomów pojedynczych elementów</param>
			/// <returns></returns>
			private static IResult BuildMenuListRecursive(XNode menuNode, out List<ToolStripItem> levelItems)
			{
				levelItems = null;

				CResult result = EVRIVIKParamsValidator.Validate(FOGSResource.ProcessingNode + (menuNode != null && menuNode.HasAttribute("id") ? menuNode["id"] : ""),
					new CParamValidator("menuNode", menuNode, menuNode != null));

				if (!result.Success)
					return result;

				try
				{
					levelItems = new List<ToolStripItem>();

					NodeMenuType ntype = GimmeNodeMenuTypeFromXNode(menuNode);

					if (ntype == NodeMenuType.Unknown)
					{
						result.Add(new OGSMenuWarning(menuNode, FOGSResource.WARN_UNKNOWN_NODE_IN_MAP));
						return result;
					}
					else if (!menuNode.HasAttribute(FOGSResource.MENU_ATTR_ID) && ntype != NodeMenuType.MainMenu)
						throw new OGSMenuElementIDMissingException(menuNode);
					else if (ntype == NodeMenuType.MenuGroup)
						menuNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] = new DaltedorToolStripSeparator((bool)menuNode[FOGSResource.MENU_ATTR_HIDDEN]);


					ToolStripItem item = menuNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] as ToolStripItem;
					if (item == null)
					{
						if (ntype == NodeMenuType.MainMenu)
						{
							item = new DaltedorToolStripMenuItem(FOGSResource.ROOT_MENU_TEXT);
							levelItems.Add(item);
						}
						else if (menuNode.HasAttribute(FOGSResource.MENU_ATTR_CREATOR))
						{
							// Core-created nodes take their caption from the resource whose name
							// equals the node id. A missing or empty resource stops the build of
							// that node with an exception.
							if (menuNode[FOGSResource.MENU_ATTR_CREATOR].ToString().ToLower() == "core")
							{
								#region Tworzenie tytułu elementu menu
								string title = FOGSResource.ResourceManager.GetString(menuNode[FOGSResource.MENU_ATTR_ID].ToString());
								if(string.IsNullOrEmpty(title))
									throw new OGSMenuTitleResourceMissingException(menuNode);
								else
								{
									try
									{
										item = new DaltedorToolStripMenuItem(title);

										// skoro ten element bez id jest grupą, to przypisujemy mu element, więcej nie potrzeba!
										if (menuNode.HasAttribute(FOGSResource.MENU_ATTR_ITEM_INSTANCE))
											menuNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] = item;
										else
											menuNode.AddAttribute(FOGSResource.MENU_ATTR_ITEM_INSTANCE, item);

										levelItems.Add(item);
									}
									catch
									{
										throw new OGSMenuTitleResourceMissingException(menuNode);
									}
								}
								#endregion
							}
						}
						else if (ntype == NodeMenuType.MenuItem)
						{
							if (menuNode.HasAttribute(FOGSResource.MENU_ATTR_REMOVE_UNHANDLED))
							{
								// With the remove-unhandled attribute set to true, a node without
								// an instance is left out entirely. When it is set to false, a
								// placeholder captioned "<id> - [!]" is shown instead.
								if (Convert.ToBoolean(menuNode[FOGSResource.MENU_ATTR_REMOVE_UNHANDLED]))
									return result;

								item = new DaltedorToolStripMenuItem(menuNode[FOGSResource.MENU_ATTR_ID] + " - [!]");
								levelItems.Add(item);
							}											                                
							else
							{
								// A node without an instance and without the attribute gets a
								// placeholder captioned with its id. Clicking it only writes a
								// trace warning.
								item = new DaltedorToolStripMenuItem(menuNode[FOGSResource.MENU_ATTR_ID] + "", null, NotImplementedMenuItemClick);
								levelItems.Add(item);
							}
						}
					}
					else
					{
						levelItems.Add(item);
					}

					if (menuNode.NodesCount > 0)
					{
						ToolStripMenuItem it = item as ToolStripMenuItem;
						// Only a ToolStripMenuItem can hold children. A MenuItem node that has
						// sub-nodes but whose instance is some other ToolStripItem is rejected.
						if (it == null && ntype == NodeMenuType.MenuItem)
						{
							throw new OGSMenuMapImplementationException(menuNode);
						}

						foreach (XNode subNode in menuNode.Nodes)
						{
							result.CheckAndVerify(BuildMenuListRecursive(subNode, out List<ToolStripItem> lItems));
							if (ntype == NodeMenuType.MenuItem || ntype == NodeMenuType.MainMenu)
							{
								it.DropDownItems.AddRange(lItems.ToArray());
							}
							else if (ntype == NodeMenuType.MenuGroup)
							{
								levelItems.AddRange(lItems.ToArray());
							}
						}
					}

					if (ntype == NodeMenuType.MenuGroup)
					{
						var separator = new DaltedorToolStripSeparator((bool)menuNode[FOGSResource.MENU_ATTR_HIDDEN]);
						menuNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE_2] = separator;

						levelItems.Add(separator);
					}
				}
				catch (Exception e)
				{
					result.Add(e);
				}

				return result;
			}

			/// <summary>
			/// Buduje menu z elementami, których lokalizacja jest opisana już w mapie
			/// </summary>
			/// <param name="xmlMenu">Mapa menu</param>
			/// <param name="items">Lista elementów strony</param>
			/// <param name="builtMenu">Tworzone menu</param>
			/// <param name="barItems">Lista utworzonych elementów menu</param>
			/// <returns></returns>
			internal static IResult BuildMenuTreeAccordingToMap(System.Xml.XmlTextReader xmlMenu, IEnumerable<IModuleMenu> items, out BarItemLinkCollection builtMenu, out List<BarItem> barItems)
			{
				return BuildMenuTreeAccordingToMap(new XTree(xmlMenu), items, out builtMenu, out barItems);
			}

			/// <summary>
			/// Buduje menu z elementami, których lokalizacja jest opisana już w mapie
			/// </summary>
			/// <param name="items">Lista elementów strony</param>
			/// <param name="builtMenu">Tworzone menu</param>
			/// <param name="barItems">Lista utworzonych elementów menu</param>
			/// <returns></returns>
			internal static IResult BuildMenuTreeAccordingToMap(IEnumerable<IModuleMenu> items, out BarItemLinkCollection builtMenu, out List<BarItem> barItems)
			{
				return BuildMenuTreeAccordingToMap(SessionData.Menu, items, out builtMenu, out barItems);
			}

			/// <summary>
			/// Buduje menu z elementami, których lokalizacja jest opisana już w mapie
			/// </summary>
			/// <param name="menuXTree">Drzewo mapy menu</param>
			/// <param name="items">Lista elementów strony</param>
			/// <param name="builtMenu">Tworzone menu</param>
			/// <param name="barItems">Lista utworzonych elementów menu</param>
			/// <returns></returns>
			internal static IResult BuildMenuTreeAccordingToMap(XTree menuXTree, IEnumerable<IModuleMenu> items, out BarItemLinkCollection builtMenu, out List<BarItem> barItems)
			{
				builtMenu = null;
				barItems = null;

				CResult result = EVRIVIKParamsValidator.Validate("Building menu according to map", new CParamValidator("rawItems", new CEnumerableParam(items, items != null)));
				if (!result.Success)
					return result;

				try
				{
					SessionData.Menu = menuXTree;

					foreach (IModuleMenu mod in items)
					{
                        foreach (IModuleMenuItem itemMenu in mod)
                        {
                            XNode node = menuXTree.GetNodeWithAttribute(FOGSResource.MENU_ATTR_ID, itemMenu.PathId);
						    if (node == null)
						    {
							    string parentLoc = "";

							    if (itemMenu.Location == MenuItemPredefinedLocation.Custom)
								    parentLoc = itemMenu.CustomLocation.LocationPath;
							    else
								    parentLoc = CL2ID(itemMenu.Location);

							    if (!parentLoc.EndsWith("\\") && (parentLoc != string.Empty)) 
								    parentLoc += "\\";
							    parentLoc += itemMenu.PathId;

							    node = CreateNodeFromPath(parentLoc);
						    }

						    node[FOGSResource.MENU_ATTR_ITEM_INSTANCE] = itemMenu.MenuItem;
						    node[FOGSResource.MENU_ATTR_HIDDEN] = itemMenu.Hidden;

						    if (itemMenu.MenuItem == null)
							    node.XmlTagName = FOGSResource.MENU_TAG_MenuGroup;
                        }
					}

					if (!menuXTree.Empty)
						result.Add(BuildMenuList(menuXTree, out builtMenu, out barItems));
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Zaznacza lub odznacza element menu
			/// </summary>
			/// <param name="id">Identyfikator elementu po ścieżce</param>
			/// <param name="checkFlag">Flaga zaznaczenia</param>
			/// <returns>Całk. wynik operacji</returns>
			public static IResult CheckMenu(string id, bool checkFlag)
			{
				CResult result = EVRIVIKParamsValidator.Validate("FOGS.Menu.CheckMenu", new CParamValidator("id", id, new object[] { null, string.Empty }));
				if (!result.Success)
					return result;

				try
				{
					BarItem item = GetMenuItem(id);
					if (item != null)
						SetCheckedWithSync(item, checkFlag);
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Sprawdza, czy element menu jest zaznaczony
			/// </summary>
			/// <param name="id">Identyfikator elementu po ścieżce</param>
			/// <param name="checkedFlag">Zwracana wartość</param>
			/// <returns>Całk. wynik operacji</returns>
			public static IResult IsMenuChecked(string id, out bool checkedFlag)
			{
				checkedFlag = false;
				CResult result = EVRIVIKParamsValidator.Validate("FOGS.Menu.IsMenuChecked", new CParamValidator("id", id, new object[] { null, string.Empty }));
				if (!result.Success)
					return result;

				try
				{
					// The direct cast throws when the item is a BarItem of another type. The
					// exception ends up in the result and checkedFlag stays false.
					DaltedorToolStripButton button = (DaltedorToolStripButton)GetMenuItem(id);
					checkedFlag = button != null && button.ButtonStyle == BarButtonStyle.Check && button.Down;
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Włącza lub wyłącza element menu
			/// </summary>
			/// <param name="id">Identyfikator elementu po ścieżce</param>
			/// <param name="enableFlag">Flaga dostępności</param>
			/// <returns>Całk. wynik operacji</returns>
			public static IResult EnableMenu(string id, bool enableFlag)
			{
				CResult result = EVRIVIKParamsValidator.Validate(FOGSResource.EnablingMenu, new CParamValidator("id", id, new object[] { null, string.Empty }));
				if (!result.Success)
					return result;

				try
				{
					BarItem item = GetMenuItem(id);
					if (item != null)
						SetEnabledWithSync(item, enableFlag);
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Sprawdza, czy element menu jest dostępny
			/// </summary>
			/// <param name="id">Identyfikator elementu po ścieżce</param>
			/// <param name="enabledFlag">Zwracana wartość</param>
			/// <returns>Całk. wynik operacji</returns>
			public static IResult IsMenuEnabled(string id, out bool enabledFlag)
			{
				enabledFlag = false;
				CResult result = EVRIVIKParamsValidator.Validate(FOGSResource.IsEnabledMenu, new CParamValidator("id", id, new object[] { null, string.Empty }));
				if (!result.Success)
					return result;

				try
				{
					BarItem item = GetMenuItem(id);
					enabledFlag = item != null ? item.Enabled : false;
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Pokazuje lub ukrywa element menu
			/// </summary>
			/// <param name="id">Identyfikator elementu po ścieżce</param>
			/// <param name="showFlag">Flaga widoczności</param>
			/// <returns>Całk. wynik operacji</returns>
			public static IResult ShowMenu(string id, bool showFlag)
			{
				CResult result = EVRIVIKParamsValidator.Validate(FOGSResource.ShowingMenu, new CParamValidator("id", id, new object[] { null, string.Empty }));
				if (!result.Success)
					return result;

				try
				{
					BarItem item = GetMenuItem(id);
					if (item != null)
					{
						SetVisibleWithSync(item, showFlag);
						_CheckParentChildVisibility(item, showFlag);
					}
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Sprawdza, czy element menu jest widoczny
			/// </summary>
			/// <param name="id">Identyfikator elementu po ścieżce</param>
			/// <param name="visibleFlag">Zwracana wartość</param>
			/// <returns>Całk. wynik operacji</returns>
			public static IResult IsMenuVisible(string id, out bool visibleFlag)
			{
				visibleFlag = false;
				CResult result = EVRIVIKParamsValidator.Validate(FOGSResource.IsVisibleMenu, new CParamValidator("id", id, new object[] { null, string.Empty }));
				if (!result.Success)
					return result;

				try
				{
					BarItem item = GetMenuItem(id);
					IDaltedorToolStripItem daltedorItem = item as IDaltedorToolStripItem;
					// Items exposing IDaltedorToolStripItem report their own Hidden flag. Any other bar
					// item counts as visible if it exists at all.
					visibleFlag = daltedorItem != null ? !daltedorItem.Hidden : item != null;
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				return result;
			}

			/// <summary>
			/// Podpina obsługę zdarzenia do elementu menu (nieobsługiwane)
			/// </summary>
			/// <param name="id">Identyfikator elementu po ścieżce</param>
			/// <param name="handler">Obsługa zdarzenia</param>
			/// <returns>Całk. wynik operacji</returns>
			public static IResult AttachHandler(string id, EventHandler handler)
			{
				CResult result = EVRIVIKParamsValidator.Validate(FOGSResource.AttachHandler, new CParamValidator("id", id, new object[] { null, string.Empty }));
				if (!result.Success)
					return result;

				result.Add(new EVRIVIKNotImplementedException());
				return result;
			}

			/// <summary>
			/// Odpina obsługę zdarzenia od elementu menu (nieobsługiwane)
			/// </summary>
			/// <param name="id">Identyfikator elementu po ścieżce</param>
			/// <param name="handler">Obsługa zdarzenia</param>
			/// <returns>Całk. wynik operacji</returns>
			public static IResult DetachHandler(string id, EventHandler handler)
			{
				CResult result = EVRIVIKParamsValidator.Validate(FOGSResource.DetachHandler, new CParamValidator("id", id, new object[] { null, string.Empty }));
				if (!result.Success)
					return result;

				result.Add(new EVRIVIKNotImplementedException());
				return result;
			}
			#endregion

			#region Metody Prywatne
			private enum NodeMenuType
			{
				Unknown,
				MainMenu,
				MenuGroup,
				MenuItem
			}

			private static void SetCheckedWithSyncInt(BarItem item, object obj)
			{
                var tsButton = item as DaltedorToolStripButton;
                if (tsButton != null && tsButton.ButtonStyle == BarButtonStyle.Check)
                    tsButton.Down = (bool)obj;
			}

			private static void SetCheckedWithSync(BarItem item, bool flag)
			{
				if (item != null)
				{
					// BeginUpdate and EndUpdate batch the change into one repaint. The finally
					// block makes sure EndUpdate runs even if the setter throws.
					item.BeginUpdate();
					try
					{
						SetCheckedWithSyncInt(item, flag);

					}
					finally
					{
						item.EndUpdate();
					}
				}
			}

            private static void SetEnabledWithSyncInt(BarItem item, bool flag)
            {
                item.Enabled = flag;
            }

			private static void SetEnabledWithSync(BarItem item, bool flag)
			{
				if (item != null)
				{
					item.BeginUpdate();
					try
					{
						SetEnabledWithSyncInt(item, flag);
					}
					finally
					{
						item.EndUpdate();
					}
				}
			}

			private static void SetVisibleWithSyncInt(BarItem item, bool flag)
			{
                IDaltedorToolStripItem customItem = item as IDaltedorToolStripItem;
                if (customItem != null)
                    customItem.Hidden = !flag;

                if (item != null)
                {
                    // Both the item and each of its existing links are updated, because a link can
                    // be visible on its own even when the item allows it.
                    item.Visibility = flag ? BarItemVisibility.Always : BarItemVisibility.Never;
                    foreach (BarItemLink link in item.Links)
                    {
                        link.Visible = flag;
                    }
                }
            }

			private static void SetVisibleWithSync(BarItem item, bool flag)
			{
				if (item != null)
				{
					item.BeginUpdate();
					try
					{
						SetVisibleWithSyncInt(item, flag);
					}
					finally
					{
						item.EndUpdate();
					}
				}
			}

			/// <summary>
			/// Uzgadnia widoczność elementów nadrzędnych z widocznością elementu menu
			/// </summary>
			/// <param name="barItem">Element menu</param>
			/// <param name="showFlag">Flaga widoczności</param>
			private static void _CheckParentChildVisibility(BarItem barItem, bool showFlag)
			{
				// Showing an item also unhides every owner up the chain. Hiding an item hides an
				// owner only when all of that owner's children are hidden DALTEDOR items, and then the
				// same check moves one level up.
				foreach (BarItemLink link in barItem.Links)
				{
					link.Visible = showFlag;
					IDaltedorToolStripItem ownerItem = link.OwnerItem as IDaltedorToolStripItem;
					if (ownerItem != null)
					{
						if (showFlag)
						{
							if (ownerItem.Hidden)
								ownerItem.Hidden = false;
							_CheckParentChildVisibility(link.OwnerItem, showFlag);
						}
						else if (link.OwnerItem is BarCustomContainerItem)
						{
							bool allChildrenHidden = true;
							foreach (BarItemLink childLink in (link.OwnerItem as BarCustomContainerItem).ItemLinks)
							{
								IDaltedorToolStripItem childItem = childLink.Item as IDaltedorToolStripItem;
								// A child that is not an IDaltedorToolStripItem counts as visible, so
								// it keeps its owner shown.
								if (childItem == null || !childItem.Hidden)
								{
									allChildrenHidden = false;
									break;
								}
							}
							if (allChildrenHidden)
							{
								ownerItem.Hidden = true;
								_CheckParentChildVisibility(link.OwnerItem, showFlag);
							}
						}
					}
				}
			}

			/// <summary>
			/// Zamienia predefiniowaną lokalizację elementu menu na identyfikator w mapie
			/// </summary>
			/// <param name="location">Predefiniowana lokalizacja</param>
			/// <returns>Identyfikator w mapie menu lub pusty łańcuch</returns>
			private static string CL2ID(MenuItemPredefinedLocation location)
			{
				switch (location)
				{
					case MenuItemPredefinedLocation.System:
						return "PMI_SYSTEM";
					case MenuItemPredefinedLocation.Edit:
						return "PMI_EDIT";
					case MenuItemPredefinedLocation.Tools:
						return "PMI_TOOLS";
					case MenuItemPredefinedLocation.Help:
						return "PMI_HELP";
					case MenuItemPredefinedLocation.Window:
						return "PMI_WINDOW";
					case MenuItemPredefinedLocation.Administration:
						return "PMI_ADMINISTRATION";
					case MenuItemPredefinedLocation.Company:
						return "PMI_COMPANY";
					case MenuItemPredefinedLocation.Folders:
						return "PMI_FOLDERS";
					case MenuItemPredefinedLocation.Activation:
						return "PMI_ACTIVATION";
					case MenuItemPredefinedLocation.VBA:
						return "PMI_VBA";
					case MenuItemPredefinedLocation.EBOK:
						return "PMI_EBOK";
					default:
						return "";
				}
			}

			/// <summary>
			/// Złożenie elementów menu w kolekcję łączy paska menu
			/// </summary>
			/// <param name="menuTree">Drzewo składające się z obiektów rodzaju XNode</param>
			/// <param name="builtMenu">Tworzone menu</param>
			/// <param name="barItems">Lista utworzonych elementów menu</param>
			/// <returns></returns>
			private static IResult BuildMenuList(XTree menuTree, out BarItemLinkCollection builtMenu, out List<BarItem> barItems)
			{
				builtMenu = null;
				barItems = null;

				CResult result = EVRIVIKParamsValidator.Validate(FOGSResource.CompilingMenu,
					new CParamValidator("menuTree", menuTree, menuTree != null && (!menuTree.Empty)));

				if (!result.Success)
					return result;

				try
				{
					builtMenu = new BarItemLinkCollection();
					barItems = new List<BarItem>();

					// The root MainMenu node yields a single container link. Its child links
					// become the top-level menu.
					result.CheckAndVerify(BuildMenuListRecursive(menuTree.Root, out BarItemLinkCollection menu, ref barItems));

					BarCustomContainerItem rootItem = menu != null && menu.Count > 0 ? menu[0].Item as BarCustomContainerItem : null;

					if (rootItem == null)
						throw new OGSMenuException(null, "FOGS.Menu.BuildMenu: Internal");

					RemoveUnwanted(rootItem);

					// elementy występujące po menu help są wstawiane przed nim
					BarCustomContainerItem helpItem = null;
					XNode helpNode = menuTree.GetNodeWithAttribute(FOGSResource.MENU_ATTR_ID, "PMI_HELP");
					if (helpNode != null && helpNode.HasAttribute(FOGSResource.MENU_ATTR_ITEM_INSTANCE))
					{
						helpItem = helpNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] as BarCustomContainerItem;
					}

					// Top-level items are copied in map order until the Help item has been added.
					// Every later item is then inserted at Count - 1, which is just before Help.
					// For example, A, Help, B, C ends up as A, B, C, Help, so Help always stays
					// last.
					bool helpFound = false;
					foreach (BarItemLink link in rootItem.ItemLinks)
					{
						// MostRecentlyUsed is cleared so the bar shows every link at once instead
						// of folding rarely used ones away.
						link.MostRecentlyUsed = false;
						if (helpFound)
							builtMenu.Insert(builtMenu.Count - 1, link.Item);
						else
							builtMenu.Add(link.Item);

						if (!helpFound && link.Item.Equals(helpItem))
							helpFound = true;
					}
				}
				catch (Exception e)
				{
					result.Add(e);
				}

				return result;
			}

			private static bool IsHelp(BarItem item)
			{
				return item.Caption.Equals("PMI_HELP");
			}

			private static void RemoveUnwanted(BarItem mitem)
			{
			}

			private static void NotImplementedMenuItemClick(object sender, EventArgs args)
			{
				string senderInfo = "";
				if (sender != null && sender.ToString() != string.Empty)
					senderInfo = " (" + sender.ToString() + ")";

				FTrace.TraceWarning("Odwołano się do elementu menu" + senderInfo + " bez podpiętego subskrybenta.", "Menu.NotImplemented");
			}

			private static bool GetNodeVisibility(XNode node)
			{
				if (node.HasAttribute(FOGSResource.MENU_ATTR_ITEM_INSTANCE))
				{
					if (node[FOGSResource.MENU_ATTR_ITEM_INSTANCE] is ToolStripItem)
					{
						IDaltedorToolStripItem toolStripItem = node[FOGSResource.MENU_ATTR_ITEM_INSTANCE] as IDaltedorToolStripItem;
						if (toolStripItem == null)
							return true;
						return !toolStripItem.Hidden;
					}
					if (node[FOGSResource.MENU_ATTR_ITEM_INSTANCE] is BarItem)
					{
						IDaltedorToolStripItem barItem = node[FOGSResource.MENU_ATTR_ITEM_INSTANCE] as IDaltedorToolStripItem;
						if (barItem == null)
							return true;
						return !barItem.Hidden;
					}
				}
				return false;
			}

			private static TType GetNodeAttribute<TType>(XNode node, TType defaultValue, string attributeName) where TType : new()
			{
				if (node.HasAttribute(attributeName))
				{
					TType instance = new TType();
					return (TType)Convert.ChangeType(node[attributeName], instance.GetType());
				}
				return defaultValue;
			}

			private static NodeMenuType GimmeNodeMenuTypeFromXNode(XNode menuNode)
			{
				NodeMenuType ntype = NodeMenuType.Unknown;
				switch (menuNode.XmlTagName)
				{
					case "MainMenu":
						ntype = NodeMenuType.MainMenu;
						break;
					case "MenuGroup":
						ntype = NodeMenuType.MenuGroup;
						break;
					case "MenuItem":
						ntype = NodeMenuType.MenuItem;
						break;
				}
				return ntype;
			}

			private static bool IsMenuItemVisible(XNode node)
			{
				if (node.HasAttribute(FOGSResource.MENU_ATTR_ITEM_INSTANCE))
				{
					if (node[FOGSResource.MENU_ATTR_ITEM_INSTANCE] is ToolStripMenuItem)
					{
						ToolStripMenuItem menuItem = node[FOGSResource.MENU_ATTR_ITEM_INSTANCE] as ToolStripMenuItem;
						if (menuItem != null)
						{
							IDaltedorToolStripItem daltedorItem = menuItem as IDaltedorToolStripItem;
							return daltedorItem == null || !daltedorItem.Hidden;
						}
					}
					else if (node[FOGSResource.MENU_ATTR_ITEM_INSTANCE] is BarItem)
					{
						BarItem barItem = node[FOGSResource.MENU_ATTR_ITEM_INSTANCE] as BarItem;
						if (barItem != null)
						{
							IDaltedorToolStripItem daltedorItem = barItem as IDaltedorToolStripItem;
							return daltedorItem == null || !daltedorItem.Hidden;
						}
					}
				}
				return false;
			}

			private static bool AreMenuItemChildrenNodesVisible(XNode node)
			{
				bool visible = false;
				foreach (XNode subNode in node.Nodes)
				{
					if (IsMenuItemVisible(subNode))
					{
						visible = true;
						break;
					}
				}
				return visible;
			}

			private static bool IsNodeMenuItemAndVisible(XNode node)
			{
				return node != null && GimmeNodeMenuTypeFromXNode(node) == NodeMenuType.MenuItem && IsMenuItemVisible(node);
			}

			private static bool IsNodeMenuGroupWithItems(XNode node)
			{
				return node != null && GimmeNodeMenuTypeFromXNode(node) == NodeMenuType.MenuGroup && node.Nodes.Length != 0;
			}

			/// <summary>
			/// Rekurencyjnie składa elementy menu paska, poprzez tworzenie grup GroupItem, MenuItem i odpowiednie grupowanie ich
			/// </summary>
			/// <param name="menuNode">Drzewo składające się z obiektów rodzaju XNode</param>
			/// <param name="levelItems">Łącza elementów danego poziomu</param>
			/// <param name="barItems">Lista utworzonych elementów menu</param>
			/// <returns></returns>
			private static IResult BuildMenuListRecursive(XNode menuNode, out BarItemLinkCollection levelItems, ref List<BarItem> barItems)
			{
				levelItems = null;

				CResult result = EVRIVIKParamsValidator.Validate(FOGSResource.ProcessingNode + (menuNode != null && menuNode.HasAttribute("id") ? menuNode["id"] : ""),
					new CParamValidator("menuNode", menuNode, menuNode != null));

				if (!result.Success)
					return result;

				try
				{
					levelItems = new BarItemLinkCollection();

					NodeMenuType ntype = GimmeNodeMenuTypeFromXNode(menuNode);

					if (ntype == NodeMenuType.Unknown)
					{
						result.Add(new OGSMenuWarning(menuNode, FOGSResource.WARN_UNKNOWN_NODE_IN_MAP));
						return result;
					}
					if (!menuNode.HasAttribute(FOGSResource.MENU_ATTR_ID) && ntype != NodeMenuType.MainMenu)
						throw new OGSMenuElementIDMissingException(menuNode);

					BarItem item = DaltedorToolStripItemExtensionMethods.ConvertItemToDaltedorToolStripItem(menuNode);
					// MenuGroup nodes never produce a bar item, so item stays whatever the
					// converter returned. Their children are handed up to the parent level
					// instead.
					if (ntype != NodeMenuType.MenuGroup)
					{
						if (item == null)
						{
							if (ntype == NodeMenuType.MainMenu)
							{
								item = new DaltedorToolStripDropDownButton(FOGSResource.ROOT_MENU_TEXT);
								levelItems.Add(item);
								levelItems[levelItems.Count - 1].MostRecentlyUsed = false;
								barItems.Add(item);
							}
							else if (menuNode.HasAttribute(FOGSResource.MENU_ATTR_CREATOR))
							{
								if (menuNode[FOGSResource.MENU_ATTR_CREATOR].ToString().ToLower() == "core")
								{
									string title = FOGSResource.ResourceManager.GetString(menuNode[FOGSResource.MENU_ATTR_ID].ToString());
									if (string.IsNullOrEmpty(title))
										throw new OGSMenuTitleResourceMissingException(menuNode);

									try
									{
										item = new DaltedorToolStripDropDownButton(title);

										if (menuNode.HasAttribute(FOGSResource.MENU_ATTR_ITEM_INSTANCE))
											menuNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] = item;
										else
											menuNode.AddAttribute(FOGSResource.MENU_ATTR_ITEM_INSTANCE, item);

										levelItems.Add(item);
										levelItems[levelItems.Count - 1].MostRecentlyUsed = false;
										barItems.Add(item);
									}
									catch
									{
										throw new OGSMenuTitleResourceMissingException(menuNode);
									}
								}
							}
							else if (ntype == NodeMenuType.MenuItem)
							{
								if (menuNode.HasAttribute(FOGSResource.MENU_ATTR_REMOVE_UNHANDLED))
								{
									if (Convert.ToBoolean(menuNode[FOGSResource.MENU_ATTR_REMOVE_UNHANDLED]))
										return result;

									item = new DaltedorToolStripDropDownButton(menuNode[FOGSResource.MENU_ATTR_ID] + " - [!]");
									levelItems.Add(item);
									levelItems[levelItems.Count - 1].MostRecentlyUsed = false;
									barItems.Add(item);
								}
								else
								{
									item = new DaltedorToolStripDropDownButton(menuNode[FOGSResource.MENU_ATTR_ID] + "", null, NotImplementedMenuItemClick);
									levelItems.Add(item);
									levelItems[levelItems.Count - 1].MostRecentlyUsed = false;
									barItems.Add(item);
								}
							}
						}
						else
						{
							// Links left from an earlier build are cleared before the item is
							// reused. Otherwise each rebuild would add the same item to its old
							// containers again.
							if (item.Links.Count > 0)
								item.Links.Clear();

							levelItems.Add(item);
							levelItems[levelItems.Count - 1].MostRecentlyUsed = false;
							barItems.Add(item);

							BarCustomContainerItem containerItem = item as BarCustomContainerItem;
							// A container item reused from an earlier build is emptied here. Its
							// children are added again below from the current map.
							if (containerItem != null)
								containerItem.ClearLinks();
						}
					}

					if (menuNode.NodesCount > 0)
					{
						BarCustomContainerItem parentContainer = item as BarCustomContainerItem;
						if (parentContainer == null && ntype == NodeMenuType.MenuItem)
						{
							throw new OGSMenuMapImplementationException(menuNode);
						}

						foreach (XNode subNode in menuNode.Nodes)
						{
							result.CheckAndVerify(BuildMenuListRecursive(subNode, out BarItemLinkCollection subItems, ref barItems));
							if (ntype == NodeMenuType.MenuItem || ntype == NodeMenuType.MainMenu)
							{
								foreach (BarItemLink subLink in subItems)
								{
									BarItemLink previousLink = null;
									if (parentContainer.ItemLinks.Count > 0)
										previousLink = parentContainer.ItemLinks[parentContainer.ItemLinks.Count - 1];

									// Links are added one at a time instead of copied from
									// subItems. This lets each new link be compared with the
									// previous last link of the container, so group boundaries can
									// be carried over.
									BarItemLink addedLink = parentContainer.AddItem(subLink.Item);
									addedLink.MostRecentlyUsed = false;

									// A link starts a new group when its own item begins a group,
									// or when the item before it ended one. For example, if a
									// group's last item has EndGroup set, the next sibling added
									// after it gets a separator line even though it has no
									// BeginGroup. This cast assumes every item implements
									// IDaltedorToolStripItemExt.
									if ((subLink.Item as IDaltedorToolStripItemExt).BeginGroup || previousLink != null && (previousLink.Item as IDaltedorToolStripItemExt).EndGroup)
									{
										// The BeginGroup flag is stored on the container's persist
										// info for the link, not on the item, so the same item can
										// start a group in one container and not in another.
										foreach (LinkPersistInfo persistInfo in parentContainer.LinksPersistInfo)
										{
											if (persistInfo.Link.Equals(addedLink))
												persistInfo.BeginGroup = true;
										}
									}
								}
								continue;
							}

							if (ntype == NodeMenuType.MenuGroup)
							{
								foreach (BarItemLink groupLink in subItems)
								{
									levelItems.Add(groupLink.Item);
									levelItems[levelItems.Count - 1].MostRecentlyUsed = false;
								}
							}
						}

						// A MenuGroup adds no item of its own in this bar version. It only marks
						// its first child as beginning a group and its last child as ending one,
						// and the parent turns those flags into separators.
						if (ntype == NodeMenuType.MenuGroup && levelItems.Count > 0)
						{
							(levelItems[0].Item as IDaltedorToolStripItemExt).BeginGroup = true;
							IDaltedorToolStripItemExt lastItem = levelItems[levelItems.Count - 1].Item as IDaltedorToolStripItemExt;
							if (lastItem != null)
								lastItem.EndGroup = true;
						}
					}
				}
				catch (Exception e)
				{
					result.Add(e);
				}

				return result;
			}

			/// <summary>
			/// Rozpoznaje identyfikator węzła XNode na podstawie ID
			/// </summary>
			/// <param name="id">Identyfikator węzła na podstawie ID</param>
			/// <returns>Węzeł mapy menu</returns>
			private static XNode GetMenuNode(string id)
			{
				XNode menuNode = SessionData.Menu.GetNodeWithAttribute(FOGSResource.MENU_ATTR_ID, id);
				if (menuNode == null)
				{
					throw new OGSMenuItemNotFoundException(id);
				}

				// A node marked with the shared attribute is reachable only when the attribute
				// parses as true. false denies access, and an unparsable value is reported as a
				// map error.
				if (menuNode.HasAttribute(FOGSResource.MENU_ATTR_SHARED))
				{
					bool isShared = false;
					try
					{
						isShared = Convert.ToBoolean(menuNode[FOGSResource.MENU_ATTR_SHARED]);
					}
					catch
					{
						throw new OGSMenuMapImplementationException(null);
					}
					if (!isShared)
					{
						throw new OGSMenuItemAccessDeniedException(menuNode);
					}
				}

				return menuNode;
			}

			/// <summary>
			/// Zwraca BarItem
			/// </summary>
			/// <param name="menuNode">Węzeł XNode mapy menu</param>
			/// <returns>Element menu</returns>
			private static BarItem GetMenuItem(XNode menuNode)
			{
				BarItem item = null;
				if (menuNode != null)
				{
					if (menuNode.HasAttribute(FOGSResource.MENU_ATTR_ITEM_INSTANCE))
					{
						item = menuNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] as BarItem;
						// A MenuGroup may carry a non-bar instance, such as a separator, and then
						// yields null instead of an error. Callers skip null items.
						if ((item == null) && (!(menuNode.XmlTagName.Equals(FOGSResource.MENU_TAG_MenuGroup))))
						{
							throw new OGSMenuItemObjectInvalidException(menuNode);
						}
					}
					else
					{
						throw new OGSMenuItemObjectInvalidException(menuNode);
					}
				}
				else
				{
					throw new ArgumentException("menuNode == null");
				}

				return item;
			}

			/// <summary>
			/// Zwraca BarItem na podstawie ID
			/// </summary>
			/// <param name="id">Identyfikatorelementu po ścieżce</param>
			/// <returns>Element menu</returns>
			private static BarItem GetMenuItem(string id)
			{
				return GetMenuItem(GetMenuNode(id));
			}

			/// <summary>
			/// Tworzenie elementu XNode
			/// </summary>
			/// <param name="path">Pozycja w strukturze</param>
			/// <returns>Gdy element istnieje zwraca dotychczasową referencję, gdy nie - następuje zbudowanie</returns>
			private static XNode CreateNodeFromPath(string path)
			{
				// The path is split on backslashes and the first segment is looked up under the
				// root. For example, "PMI_TOOLS\X" finds or creates PMI_TOOLS under the root and
				// then X under it. An empty location gives the single segment PathId.
				return CreateNodeRecursive(new List<String>(path.Split(new char[] { '\\' })), SessionData.Menu.Root);
			}

			/// <summary>
			/// Tworzenie elementu XNode
			/// </summary>
			/// <param name="path">Lista z kolejnymi węzłami (element główny najpierw)</param>
			/// <param name="parent">Element macierzysty</param>
			/// <returns>Gdy element istnieje zwraca dotychczasową referencję, gdy nie - następuje zbudowanie</returns>
			private static XNode CreateNodeRecursive(List<String> path, XNode parent)
			{
				// Consumes the first path segment. Matching is by id among the direct children of
				// the parent only, so the same id may exist at other depths.
				String curr = path[0];
				path.RemoveAt(0);

				XNode node = null;
				foreach (XNode subNode in parent.Nodes)
				{
					if (subNode.HasAttribute(FOGSResource.MENU_ATTR_ID) && subNode[FOGSResource.MENU_ATTR_ID].ToString() == curr)
					{
						node = subNode;
						break;
					}
				}
				

				if (node == null)
				{
					// Missing segments are created as MenuItem nodes carrying only an id.
					// Intermediate levels are therefore MenuItems unless the map already defines
					// them.
					node = new XNode(FOGSResource.MENU_TAG_MenuItem);
					node.AddAttribute(FOGSResource.MENU_ATTR_ID, curr);
					parent.AddNode(node);
				}

				if (path.Count == 0)
					return node;

				return CreateNodeRecursive(path, node);
			}


            /// <summary>
            /// Receives the rebuilt top-level links and every bar item created during the rebuild.
            /// </summary>
            public delegate void MenuNeedRefreshHandler(BarItemLinkCollection menu, List<BarItem> barItems);

            #endregion

            #region Inicjalizacja statyczna


            internal static void Init()
			{
				// The lock and the Initialized flag make loading run once per session. Both the
				// static constructor and FOGS.Initialize call this method.
				lock (SessionData.LockObject)
				{
					if (SessionData.Initialized)
					{
						return;
					}

					SessionData.Menu = new XTree();

					try
					{
                        try
                        {
                            Assembly asm = Assembly.GetEntryAssembly();
                            asm.GetManifestResourceNames();
                            // The map is read from the embedded resource "<entry assembly
                            // name>.menumap.xml". When that resource is missing or unreadable, an
                            // empty map with only a MainMenu root is used instead.
                            System.IO.Stream menuMapStream = asm.GetManifestResourceStream(asm.GetName().Name + ".menumap.xml");
                            if (menuMapStream != null)
                            {
                                using (System.Xml.XmlTextReader x = new System.Xml.XmlTextReader(new System.IO.StreamReader(menuMapStream)))
                                {
                                    SessionData.Menu = new XTree(x);
                                }
                            }
                            else
                            {
                                SessionData.Menu.Root = new XNode(FOGSResource.MENU_TAG_MainMenu);
                            }
                        }
                        catch (Exception)
                        {
                            SessionData.Menu.Root = new XNode(FOGSResource.MENU_TAG_MainMenu);
                        }
					}
					catch
					{
					}
                    SessionData.Initialized = true;
				}
			}
			#endregion
		}
    }
}
