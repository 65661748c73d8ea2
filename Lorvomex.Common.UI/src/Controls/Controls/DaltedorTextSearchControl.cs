/*
 * Provides a search box that raises StartNewSearch once typing pauses for 1000 ms or Enter is
 * pressed, plus a popup checklist that picks which fields are searched. Typed text goes into
 * textSearchItem and restarts startSearchTimer; the tick stops the timer and hands textSearchItem
 * to each StartNewSearch handler. The checklist rows and TextSearchFields share one order, so
 * FillCheckListBox copies Active flags into check boxes and FetchSelectedFieldsToSearch copies
 * them back by index. Active flags are kept per ParentWindowId in ControlSettings: they are loaded
 * when ParentWindowId is set and stored when the handle is destroyed. An application-wide message
 * filter types ó and ę for left Alt with O or E.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Security;

using Lorvomex.Common.UI.Platform;

using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace Lorvomex.Common.UI.Controls.Controls
{
    [Serializable()]
    [DaltedorParametrizedAttribute(ConfigEntryScope.WindowsUser, ParametrizationLevel.PerClass, "ControlSettings")]
    public class DaltedorTextSearchControl : DevExpress.XtraEditors.XtraUserControl, System.Windows.Forms.IMessageFilter, IShortcutKeyPressed
    {
        /// <summary>
        /// Debounce timer: each keystroke stops and restarts it, so StartNewSearch fires only after
        /// 1000 ms without typing.
        /// </summary>
        Timer startSearchTimer;
        /// <summary>
        /// Holds the current search text and the field array; TextSearchFields reads and writes its
        /// FieldsToSearch.
        /// </summary>
        TextSearchItem textSearchItem;
        /// <summary>
        /// Null means no window id; ParentWindowId then reports "Search", and setActiveFields skips
        /// restoring saved flags for that key.
        /// </summary>
        string parentWindowId;
        /// <summary>
        /// Saved field arrays keyed by window id; it is created lazily by the ControlSettings
        /// getter.
        /// </summary>
        Dictionary<string, TextSearchField[]> controlSettings = null;
        /// <summary>
        /// Kontrolka nie progadnuje zmiany stylu kolorów do rodziców i dzieci (nie wywołuje w rodzicach funkcji <c>OnSchemeChanged</c>), jest kolorowana przez skórkę DevExpress.
        /// </summary>
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool InformAboutColorSchemeChange = false;

        ushort keyDown = 0x8001;   // Test high-order bit - if set, key is down
        ushort on = 0x0001;        // Test low-order bit - if set, key is toggled on
        ushort off = 0x0000;       // Test low order bit - if not set, key is toggled off
        ushort switchOn = 0xFF81;
        ushort switchOff = 0xFF80;

        public DaltedorTextSearchControl()
            : this(null)
        {
        }

        /// <summary>
        ///TextSearchControl2 - construct from set of fields to search
        /// </summary>
        public DaltedorTextSearchControl(TextSearchField[] searchFields)
            : this(searchFields, ControlsResources.SearchNullText)
        {
        }

        /// <summary>
        /// The order matters: InitializeComponent creates buttonSearchTextEdit, which every later
        /// step uses, and textSearchItem must exist before PrepareSearchFields (which does nothing
        /// while it is null) and SetInitialState (which writes its TextToSearch).
        /// </summary>
        public DaltedorTextSearchControl(TextSearchField[] searchFields, string nullText)
        {
            InitializeComponent();

            textSearchItem = new TextSearchItem();
            PrepareTimer();

            // A null array is skipped here because PrepareSearchFields reads searchFields.Length.
            if (searchFields != null)
            {
                PrepareSearchFields(searchFields);
            }

            NullText = nullText;

            SetInitialState();

            // Registers the process-wide message filter that is needed for the left-Alt Polish
            // letters; it is removed again in Dispose.
            System.Windows.Forms.Application.AddMessageFilter(this);

            buttonSearchTextEdit.Properties.Appearance.Options.UseForeColor = true;
            // Uses the skin's equivalent of the system gray text colour; OnLookAndFeelChanged
            // applies it again whenever the global DevExpress style changes.
            buttonSearchTextEdit.Properties.Appearance.ForeColor = SystemColors.GrayText.GetDevExpressSkinColorBySystemColor();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += new EventHandler(OnLookAndFeelChanged);
        }
        internal TextSearchItem TextSearchItem
        {
            get
            {
                // Returns a new TextSearchItem built from the current one, not the field itself,
                // or null when there is none.
                return textSearchItem == null ? null : new TextSearchItem(textSearchItem);
            }
        }

        void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            buttonSearchTextEdit.Properties.Appearance.ForeColor = SystemColors.GrayText.GetDevExpressSkinColorBySystemColor();
        }
        /// <see cref="Control"/>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <see cref="Control"/>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Flags are stored before SetInitialState clears the text, so the user's field
            // selection is saved and only the typed text is lost.
            OnStoreParameters();

            SetInitialState();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Does nothing without an open session or in the designer; layout is suspended while
        /// FParametersHelper applies the stored values and resumed even if loading throws.
        /// </summary>
        public virtual void OnLoadParameters()
        {
            if (!FCommonServer.CurrentSessionOpened)
            {
                return;
            }

            if (!DesignMode)
            {
                SuspendLayout();
                try
                {
                    FParametersHelper.LoadObjectParameters(this);
                }
                finally
                {
                    ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Copies the checklist into the Active flags and snapshots them. It then reloads the
        /// stored parameters, which may overwrite the fields, and puts the snapshot back by index.
        /// Example: with fields [Name, Code] and Code unchecked, the snapshot is [true, false], and
        /// after the reload the flags are [true, false] again. Last, it rebuilds the checklist,
        /// records the fields under ParentWindowId and stores everything. Any result from the load
        /// is passed through CResult.Check together with the result of the store.
        /// </summary>
        protected virtual void OnStoreParameters()
        {
            if (!FCommonServer.CurrentSessionOpened)
            {
                return;
            }

            if (!DesignMode)
            {
                FetchSelectedFieldsToSearch();
                TextSearchField[] currentFields = TextSearchFields;
                bool[] activeFlags = new bool[currentFields == null ? 0 : currentFields.Length];
                for (int i = 0; i < activeFlags.Length; i++)
                {
                    activeFlags[i] = currentFields[i].Active;
                }
                CResult result = new CResult(FParametersHelper.LoadObjectParameters(this));
                for (int i = 0; i < activeFlags.Length; i++)
                {
                    currentFields[i].Active = activeFlags[i];
                }
                FillCheckListBox();
                //zapamiętuję
                if (ControlSettings.ContainsKey(ParentWindowId))
                {
                    ControlSettings[ParentWindowId] = TextSearchFields;
                }
                result.Check(FParametersHelper.StoreObjectParameters(this));
            }
        }

        /// <summary>
        /// On each read it creates the dictionary if needed and adds an entry for the current
        /// window id with the current field array, the same array object. On a write,
        /// setActiveFields runs at once so the assigned flags reach the checklist.
        /// </summary>
        private Dictionary<string, TextSearchField[]> ControlSettings
        {
            get
            {
                if (controlSettings == null)
                {
                    controlSettings = new Dictionary<string, TextSearchField[]>();
                }
                if (!controlSettings.ContainsKey(ParentWindowId))
                {
                    controlSettings.Add(ParentWindowId, TextSearchFields);
                }

                return controlSettings;
            }
            set
            {
                controlSettings = value;
                setActiveFields();
            }
        }
        public string NullText
        {
            get
            {
                return buttonSearchTextEdit.Properties.NullText;
            }
            set
            {
                SuspendLayout();
                buttonSearchTextEdit.Properties.NullText = value;
                ResumeLayout(true);
            }
        }
        /// <summary>
        /// Setting it loads the stored parameters first and then applies the flags saved for the
        /// new id, so the order of these two calls matters.
        /// </summary>
        public string ParentWindowId
        {
            get
            {
                return parentWindowId == null ? "Search" : parentWindowId;
            }
            set
            {
                parentWindowId = value;
                OnLoadParameters();
                setActiveFields();
            }
        }

        /// <summary>
        /// For every saved field, the first current field whose Field equals it by == takes its
        /// Active flag. Current fields with no saved entry keep their flag, and saved fields with
        /// no match are ignored. Example: with current [Name, Code] and saved [Code inactive], Code
        /// becomes unchecked and Name stays as it was. The checklist is rebuilt in every case,
        /// including the "Search" id and null fields.
        /// </summary>
        private void setActiveFields()
        {
            TextSearchField[] tsf;
            if (!ParentWindowId.Equals("Search") && TextSearchFields != null)
            {
                if (ControlSettings.TryGetValue(ParentWindowId, out tsf) &&
                        tsf != null && tsf.Length > 0)
                {
                    if (TextSearchFields == null)
                    {
                        TextSearchFields = tsf;
                    }
                    else
                    {
                        foreach (TextSearchField sf in tsf)
                        {
                            foreach (TextSearchField stsf in TextSearchFields)
                            {
                                if (stsf.Field == sf.Field)
                                {
                                    stsf.Active = sf.Active;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            FillCheckListBox();
        }

        /// <summary>
        /// substitution for former SearchFields[]
        /// </summary>
        public TextSearchField[] TextSearchFields
        {
            // The new array is installed first, then setActiveFields overrides its flags with any
            // flags saved for this window.
            set
            {
                PrepareSearchFields(value);
                ////przenosimy własności z onOpen lub już załadowane z ControlSettings
                setActiveFields();
            }
            // Creates an empty TextSearchItem if needed; FieldsToSearch may still be null, and
            // FillCheckListBox and setActiveFields check for that.
            get
            {
                if (textSearchItem == null)
                {
                    textSearchItem = new TextSearchItem();
                }

                return textSearchItem.FieldsToSearch;
            }
        }

        #region Search engine

        /// <summary>
        /// Public and not guarded: a second call replaces startSearchTimer with a new instance.
        /// </summary>
        public void PrepareTimer()
        {
            startSearchTimer = new Timer();
            startSearchTimer.Interval = 1000;
            startSearchTimer.Tick += new EventHandler(OnStartSearch);
        }

        /// <summary>
        /// An empty array leaves the current fields unchanged. Any exception is swallowed, and the
        /// finally block still resumes layout and hides the clear button.
        /// </summary>
        private void PrepareSearchFields(TextSearchField[] searchFields)
        {
            try
            {
                SuspendLayout();
                if (textSearchItem != null && searchFields.Length > 0)
                {
                    textSearchItem.FieldsToSearch = searchFields;
                    buttonSearchTextEdit.Properties.Buttons[0].Visible = false;
                    buttonSearchTextEdit.TextChanged += new EventHandler(SearchTextChanged);
                    FillCheckListBox();
                }
            }
            catch
            { }
            finally
            {
                ResumeLayout(true);
                DisableSearchButtons();
            }
        }

        private void FillCheckListBox()
        {
            // Items are rebuilt in field order, so item index i is field i;
            // FetchSelectedFieldsToSearch and OnStoreParameters rely on that.
            checkedListBox.Items.Clear();
            if (TextSearchFields == null)
            {
                return;
            }

            foreach (TextSearchField gridField in TextSearchFields)
            {
                CheckState checkBoxState = gridField.Active ? CheckState.Checked : CheckState.Unchecked;
                checkedListBox.Items.Add(gridField.Description, checkBoxState, true);
            }
            // Removing each handler before adding it keeps exactly one subscription, however many
            // times the list is rebuilt.
            checkedListBox.ItemCheck -= new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(CheckedListCheckChanged);
            checkedListBox.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(CheckedListCheckChanged);
            checkedListBox.ItemHeight = 15;
            checkedListBox.LostFocus -= new EventHandler(SearchTextChanged);
            // Closing the popup moves focus away from the list, so SearchTextChanged runs again
            // and restarts the timer with the new field choice.
            checkedListBox.LostFocus += new EventHandler(SearchTextChanged);
            // The height is 15 px per item, so 4 fields give a 60 px popup.
            popupControlContainer1.Height = AdjustListSize(checkedListBox);
        }

        /// <summary>
        /// Hides the first editor button and clears both the stored search text and the editor
        /// text, without stopping the timer.
        /// </summary>
        public void SetInitialState()
        {
            buttonSearchTextEdit.Properties.Buttons[0].Visible = false;
            textSearchItem.TextToSearch = null;
            buttonSearchTextEdit.Text = null;
            DisableSearchButtons();
        }
        public event ResultEventHandler<SearchEventArgs> StartNewSearch;

        /// <summary>
        /// Each subscriber gets its own BeginInvoke call and its own SearchEventArgs, which wraps
        /// the live textSearchItem.
        /// </summary>
        protected virtual void InvokeStartNewSearch(TextSearchItem tsi)
        {
            if (StartNewSearch != null)
            {
                foreach (Delegate d in StartNewSearch.GetInvocationList())
                {
                    HandlersInvoker.BeginInvoke<SearchEventArgs>((ResultEventHandler<SearchEventArgs>)d, this, new SearchEventArgs(tsi));
                }
            }
        }

        private static int AdjustListSize(DevExpress.XtraEditors.CheckedListBoxControl lst)
        {
            return lst.ItemHeight * lst.Items.Count;
        }

        /// <summary>
        /// The only test is against the placeholder text, so a null or empty TextToSearch still
        /// allows a search.
        /// </summary>
        private bool MayStartSearch()
        {
            if (textSearchItem.TextToSearch != NullText)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing when the checklist is empty. Otherwise it clears every flag and sets those
        /// of the checked rows; rows with the same description map to the first such index.
        /// </summary>
        private void FetchSelectedFieldsToSearch()
        {
            if (checkedListBox.Items.Count > 0)
            {
                foreach (TextSearchField gridField in TextSearchFields)
                {
                    gridField.Active = false;
                }
                foreach (Object o in checkedListBox.CheckedItems)
                {
                    TextSearchFields[checkedListBox.Items.IndexOf(o)].Active = true;
                }
            }
        }

        private void DisableSearchButtons()
        {
            buttonSearchTextEdit.Properties.Buttons[0].Visible = false;
        }

        private void EnableSearchButtons()
        {
            buttonSearchTextEdit.Properties.Buttons[0].Visible = true;
        }

        private void CheckedListCheckChanged(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // When the change leaves no row checked, the user is told and the row is checked
            // again, so at least one field stays active.
            if (checkedListBox.CheckedItems.Count == 0)
            {
                UserInteraction.ShowMessage("Przynajmniej jedna kolumna musi być zaznaczona.");
                checkedListBox.Items[e.Index].CheckState = CheckState.Checked;
            }
            FetchSelectedFieldsToSearch();
        }

        private void SearchControlButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DevExpress.XtraEditors.Controls.EditorButton b = e.Button;
            // Clearing resets the text and then starts the timer, so one second later a search
            // runs with no text.
            if (b.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                SetInitialState();
                FetchSelectedFieldsToSearch();
                startSearchTimer.Start();
            }
            else if ((int)b.Kind == -5)
            {
                // The button at index 1 in the designer list opens the field checklist at the
                // mouse position.
                popupControlContainer1.ShowPopup(barManager1, Cursor.Position);
                popupControlContainer1.Visible = true;
            }
        }

        private void OnStartSearch(object sender, EventArgs e)
        {
            // The timer is stopped before invoking, so each tick raises the search only once.
            startSearchTimer.Stop();
            InvokeStartNewSearch(textSearchItem);
        }

        private void SearchTextChanged(object sender, EventArgs e)
        {
            // The visibility of the first button serves as the flag that the editor holds text.
            if (buttonSearchTextEdit.Text.Length > 0)
            {
                EnableSearchButtons();
            }

            if (buttonSearchTextEdit.Properties.Buttons[0].Visible)
            {
                if (buttonSearchTextEdit.Text != NullText)
                {
                    textSearchItem.TextToSearch = buttonSearchTextEdit.Text;
                    FetchSelectedFieldsToSearch();
                    if (MayStartSearch())
                    {
                        // Restarting resets the 1000 ms countdown: typing "abc" with 300 ms
                        // between keys gives one search, 1000 ms after the "c".
                        startSearchTimer.Stop(); //co by pamiętał ostatni staran i nie wyszukiwał
                        startSearchTimer.Start(); //przez jakiś czas aż do zakończenia pisania
                    }
                }
                // Deleting the last character still restarts the timer with empty text, so that
                // empty search runs; only then is the button hidden.
                if (buttonSearchTextEdit.Text.Length == 0)
                {
                    DisableSearchButtons();
                    buttonSearchTextEdit.Text = null;
                }
            }
        }

        #region polish letters

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            // 0x100 is WM_KEYDOWN and 0x104 is WM_SYSKEYDOWN (sent while Alt is held). Only
            // key-downs while this editor has focus are checked, even
            // though the filter sees the messages of the whole application.
            if ((m.Msg == 0x100 || m.Msg == 0x104) && buttonSearchTextEdit.EditorContainsFocus) //sprawdzenie stanu klawiszy
            {
                // Left Alt is read with GetKeyState and the O and E keys with GetAsyncKeyState. O
                // is tested first, so it wins when both are held. Returning true consumes the key
                // message so the editor does not also receive it.
                ushort iOptionDown = User32.GetKeyState((int)Keys.LMenu);
                ushort iOAsync = User32.GetAsyncKeyState((int)Keys.O);
                ushort iEAsync = User32.GetAsyncKeyState((int)Keys.E);

                //kombinacja lewy Alt + string "ó"
                if ((keyDown == iOAsync && switchOn == iOptionDown) ||
                    (keyDown == iOAsync && switchOff == iOptionDown))
                {
                    return InsertValidPolishLetter("ó");
                }
                //kombinacja lewy Alt + string "ę"
                else if ((keyDown == iEAsync && switchOn == iOptionDown) ||
                         (keyDown == iEAsync && switchOff == iOptionDown))
                {
                    return InsertValidPolishLetter("ę");
                }
            }

            return false;
        }

        private bool InsertValidPolishLetter(string letter)
        {
            ushort iCaps = User32.GetKeyState((int)Keys.CapsLock);
            ushort iShift = User32.GetAsyncKeyState((int)Keys.ShiftKey);

            //kombinacja Caps Off i Shift Down  || Caps On i Shift Up (co oznacza wielkie litery)
            if ((iCaps == on && iShift != keyDown) || (iCaps == off && iShift == keyDown))
            {
                letter = letter.ToUpper();
            }

            //wstawia napis do Text Editor'a
            SuspendLayout();
            // The letter is appended at the end of the text, whatever the caret position, or
            // replaces the text when it equals the placeholder; the caret is then moved to the
            // end.
            if (buttonSearchTextEdit.Text != NullText)
            {
                buttonSearchTextEdit.Text = buttonSearchTextEdit.Text + letter;
            }
            else
            {
                buttonSearchTextEdit.Text = letter;
            }
            buttonSearchTextEdit.SelectionStart = buttonSearchTextEdit.Text.Length;
            buttonSearchTextEdit.SelectionLength = 0;
            ResumeLayout();

            return true;
        }
        #endregion
        #endregion

        // Helper functions

        private void buttonSearchTextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) skips the delay: it cancels the pending tick and searches at once.
            if (e.KeyChar == (char)13)
            {
                startSearchTimer.Stop();
                InvokeStartNewSearch(textSearchItem);
            }
        }

        public void ActivateSearchControl()
        {
            buttonSearchTextEdit.Focus();
        }

        [Obsolete("Proszę skróty klawiaturowe implementować przy pomocy eventów kontrolki lub przy pomocy metody PerformKeyboardShortcut z klasy bazowej")]
        [ObsoleteFrom("15.1.611.0")]
        public bool ShortcutKeyPress(KeyEventArgs e)
        {
            // Ctrl+S moves focus into the editor only when the editor is visible and not already
            // being edited; the return value says whether the key was handled.
            if (!buttonSearchTextEdit.IsEditorActive && buttonSearchTextEdit.Visible && e.KeyData == (Keys.S | Keys.Control))
            {
                buttonSearchTextEdit.Focus();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <see cref="Component"/>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The StyleChanged event and the message filter are both process-wide, so without
                // these removals they would keep reaching a disposed control.
                DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= new EventHandler(OnLookAndFeelChanged);
                System.Windows.Forms.Application.RemoveMessageFilter(this);

                if (barManager1 != null)
                {
                    barManager1.Dispose();
                }
                if (checkedListBox != null)
                {
                    checkedListBox.Dispose();
                }
                if (buttonSearchTextEdit != null)
                {
                    buttonSearchTextEdit.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            this.buttonSearchTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.checkedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSearchTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
            this.popupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSearchTextEdit
            // 
            this.buttonSearchTextEdit.EditValue = "";
            this.buttonSearchTextEdit.EnterMoveNextControl = true;
            this.buttonSearchTextEdit.Location = new System.Drawing.Point(0, 0);
            this.buttonSearchTextEdit.Name = "buttonSearchTextEdit";
            this.buttonSearchTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.buttonSearchTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "Wyczyść wyszukiwanie", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(-5)), "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, "Wyszukaj w polach...", null, null, true)});
            this.buttonSearchTextEdit.Properties.LookAndFeel.SkinName = "Lilian";
            this.buttonSearchTextEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SearchControlButtonClick);
            this.buttonSearchTextEdit.Size = new System.Drawing.Size(184, 20);
            this.buttonSearchTextEdit.TabIndex = 1;
            this.buttonSearchTextEdit.ToolTip = "Wpisz wyrazy do wyszukania...";
            this.buttonSearchTextEdit.TextChanged += new System.EventHandler(this.SearchTextChanged);
            this.buttonSearchTextEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonSearchTextEdit_KeyPress);
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.AutoSize = true;
            this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer1.Controls.Add(this.checkedListBox);
            this.popupControlContainer1.Location = new System.Drawing.Point(37, 29);
            this.popupControlContainer1.Manager = this.barManager1;
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Size = new System.Drawing.Size(150, 1);
            this.popupControlContainer1.TabIndex = 5;
            this.popupControlContainer1.Visible = false;
            // 
            // checkedListBox
            // 
            this.checkedListBox.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkedListBox.CheckOnClick = true;
            this.checkedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox.Location = new System.Drawing.Point(0, 0);
            this.checkedListBox.LookAndFeel.SkinName = "Lilian";
            this.checkedListBox.Name = "checkedListBox";
            this.checkedListBox.Size = new System.Drawing.Size(150, 1);
            this.checkedListBox.TabIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawBorder = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.Hidden = true;
            this.bar3.Text = "Status bar";
            this.bar3.Visible = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(185, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, -3);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(185, 23);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(185, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // DaltedorTextSearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupControlContainer1);
            this.Controls.Add(this.buttonSearchTextEdit);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.LookAndFeel.SkinName = "Lilian";
            this.MaximumSize = new System.Drawing.Size(300, 20);
            this.MinimumSize = new System.Drawing.Size(184, 20);
            this.Name = "DaltedorTextSearchControl";
            this.Size = new System.Drawing.Size(185, 20);
            ((System.ComponentModel.ISupportInitialize)(this.buttonSearchTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
            this.popupControlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// These designer controls are public fields, so code outside the class can reach the
        /// editor, the popup and the checklist directly.
        /// </summary>
        public DevExpress.XtraEditors.ButtonEdit buttonSearchTextEdit;
        public DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        public DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        public DevExpress.XtraEditors.CheckedListBoxControl checkedListBox;
        private IContainer components;
    }
}
