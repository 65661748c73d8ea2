/*
 * Wraps a detail control for a listed element in a host that adds a toolbar of save and cancel
 * buttons and a toolbar of element actions above it. A GetDetailedControl factory builds the
 * wrapper, Initialize fills both toolbars and hooks the embedded control's events, and
 * EmbedControl places that control in the lower panel. Edits flow from ElementChanged into
 * SetButtonState, which takes an edit lock on the element and switches the two toolbars against
 * each other. Save, cancel and the refresh after an action all pass back through SetUnchanged or
 * SetButtonState, which release the lock. The current element lives in the shared element field,
 * updated on ElementSet and after refreshes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using PrilaDex.Common;
using PrilaDex.UI.Common;
using PrilaDex.Tools;
using PrilaDex.UI.Presentation;
using PrilaDex.UI.Forms;
using PrilaDex.Resources;

namespace PrilaDex.UI.Controls
{
    /// <summary>
    /// Udostępnia kontrolkę, która wyświetla szczegóły ElementTypeWithAction oraz zapewnia funkcjonalność tego typu
    /// </summary>
    public class DetailedControlWithActions : UserControl, ISizeControlledElement, ICloseControl, IHelpInfo
    {
        /// <summary>
        /// Read once in the constructor and reused for every action click, so actions run in the
        /// scope that was active when the wrapper was built.
        /// </summary>
        private bool createdByOwnerModule = false;

        #region pola oraz składowe

        /// <summary>
        /// True while the wrapper is in the edited state, with save and cancel enabled and action
        /// buttons disabled; only SetButtonState changes it.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Kept by reference from the caller, so the caller's ListedEventArgs sees every later
        /// change to Element made here.
        /// </summary>
        private ListedEventArgs element;         // aktualnie wyświetlany element
        private IListedDetailedControl control;  // aktualnie wyświetlana kontrolka
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Panel pnlActionData;
        private System.Windows.Forms.ToolStrip tsEdit;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolStrip tsActions;
        /// <summary>
        /// The lock built on the last transition into the edited state, kept so the transition back
        /// can release it.
        /// </summary>
        private PrilaDex.Common.ListedDetailedElementLock elementLock;
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Zwraca kontrolkę, która zawiera w sobie przekazaną kontrolkę, do tego udostępnia dodatkowe przyciski akcji
        /// </summary>
        /// <param name="control">Kontrolka dla której tworzony jest obiekt DetailedControlWithActions</param>
        /// <param name="showElementActions">Czy przyciski akcji powinny być pokazane</param>
        /// <param name="eventArgs">Informacje o wyświetlanym elemencie</param>
        /// <returns>Kontrolka do wyświetlenia</returns>
        public static Control GetDetailedControl(IListedDetailedControl control, bool showElementActions, ListedEventArgs eventArgs)
        {
            // Returns null when there is nothing to wrap; when the event args carry no element the
            // bare control is returned, so it gets no toolbars, no lock handling and no help
            // keyword.
            if (control == null || control.Control == null || eventArgs == null)
                return null;

            if (eventArgs.Element == null)
                return control.Control;

            DetailedControlWithActions result = new DetailedControlWithActions();
            // Save and cancel on this path never close the host, and because the element is
            // already known, Initialize sets the button state at once instead of waiting for
            // ElementSet.
            result.Initialize(control, eventArgs.Element.Type, showElementActions, eventArgs, false);

            // The help keyword is copied only when the embedded control provides one; the internal
            // overload copies none.
            IHelpInfo infoHost = control as IHelpInfo;
            if (infoHost != null)
            {
                result.HelpKeyWord = infoHost.HelpKeyWord;
            }

            return result;
        }

        /// <summary>
        /// Zwraca kontrolkę, która zawiera w sobie przekazaną kontrolkę, do tego udostępnia dodatkowe przyciski akcji
        /// </summary>
        /// <param name="control">Kontrolka dla której tworzony jest obiekt DetailedControlWithActions</param>
        /// <param name="type">Typ wyświetlanego elementu</param>
        /// <param name="showElementActions">Czy przyciski akcji powinny być pokazane</param>
        /// <param name="closeOnAction">Czy zapis lub anulowanie zamyka kontrolkę</param>
        /// <returns>Kontrolka do wyświetlenia</returns>
        internal static Control GetDetailedControl(IListedDetailedControl control, IListedDetailedElementType type, bool showElementActions, bool closeOnAction)
        {
            if (control == null || control.Control == null)
                return null;

            if (type == null)
                return control.Control;

            DetailedControlWithActions result = new DetailedControlWithActions();
            // The empty ListedEventArgs leaves Element null, so Initialize subscribes to
            // ElementSet and the element arrives later; no custom cancel action or refresh
            // callback exists on this path.
            result.Initialize(control, type, showElementActions, new ListedEventArgs(null, null), closeOnAction);

            return result;
        }

        internal DetailedControlWithActions()
        {
            InitializeComponent();
            createdByOwnerModule = ParentModuleScope.CreatedByOwnerModule;
        }

        /// <summary>
        /// Metoda obsługująca zmianę widoczności osadzonej kontrolki
        /// </summary>
        /// <param name="sender">Osadzona kontrolka</param>
        /// <param name="e">Informacje o zdarzeniu</param>
        private void EmbededControl_VisibleChanged(object sender, EventArgs e)
        {
            Control cntrl = sender as Control;
            // Mirrors the embedded control's visibility onto the wrapper, so hiding the inner
            // control hides the toolbars too.
            if (cntrl != null)
                Visible = cntrl.Visible;
        }

        private void DetailedControlWithActions_Load(object sender, EventArgs e)
        {
            //Przygotowanie kontrolki do wyświetlenia
            ControlPresentationManager.PerformSimplePresentation(pnlList, SpecificAppElementKind.CommonPanel);
            ControlPresentationManager.PerformSimplePresentation(pnlMain, SpecificAppElementKind.CommonPanelForm);
            ControlPresentationManager.PerformSimplePresentation(pnlAction, SpecificAppElementKind.CommonPanel);
            ControlPresentationManager.PerformSimplePresentation(pnlActionData, SpecificAppElementKind.CommonPanelForm);
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            ToolStripButton button = sender as ToolStripButton;

            // Every action runs inside a TempControlScope built from this control and the flag
            // captured in the constructor.
            using (new TempControlScope(this, createdByOwnerModule))
            {

                if (button != null)
                {
                    // Both branches end in the same _ElementAction call on the current element; a
                    // button whose Tag is neither kind does nothing.
                    if (button.Tag is IListedDetailedElementTypeAction)
                    {
                        _ElementAction(button.Tag as IListedDetailedElementTypeAction);
                    }
                    else if (button.Tag is IListedDetailedElementAction)
                    {
                        _ElementAction(button.Tag as IListedDetailedElementAction);
                    }
                }
            }
        }

        private void save_Click(object sender, EventArgs e)
        {
            IResult result = control.PerformSave();
            // Provider validation errors are dropped first and, if nothing else is wrong, the
            // method returns silently; object validation errors become one warning; any other
            // error goes to the error dialog. Each early return leaves _changed set, so editing
            // continues.
            if (result.Error)
            {
                // Both conditions must hold: for example, a save whose only error is a
                // ProviderValidationException ends here with no message and no reset of the
                // buttons.
                if (result.RemoveError(result.GetErrors(false, typeof(ProviderValidationException))) && result.Success)
                    return;

                Exception[] objErrors = result.GetErrors(true, typeof(ObjectValidationException));
                if (objErrors.Length > 0)
                {
                    result.RemoveError(objErrors);
                    if (result.Success)
                    {
                        // Only the first object validation message is shown, as a warning, and the
                        // edit stays open so the data can be corrected.
                        UserInteraction.ShowMessage(objErrors[0].Message, "Sprawdzanie poprawności danych", PossibleInteractions.OK,
                            InteractionType.Warning);
                        return;
                    }
                }
                else
                {
                    Messenger.ShowError(result);
                }
            }
            else if (result.Warnings.Length > 0)
            {
                // A successful save that carries warnings still shows them before the reset below.
                Messenger.ShowResult(result);
            }

            // Only a successful result ends editing, so a failed save keeps the edit buttons
            // enabled and any lock in place.
            if (result.Success)
                SetUnchanged();
        }

        private void saveWithClose_Click(object sender, EventArgs e)
        {
            // ShowResult both displays the outcome and returns it, so the host is closed only
            // after a successful save.
            if (Messenger.ShowResult(control.PerformSave()).Success)
            {
                _UnchangedClose();
            }
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            // Cancel asks the embedded control to discard its changes; buttons and lock are reset
            // only if it reports that it did.
            SetUnchanged();
        }

        private void cancelWithClose_Click(object sender, EventArgs e)
        {
            _UnchangedClose();
        }

        private void _UnchangedClose()
        {
            // Runs before closing so that changes are discarded and, when the control confirms,
            // the lock is released before the host goes away.
            SetUnchanged();
            Form parentform = FindForm();
            // Without a parent form the wrapper sits in another kind of host, which is asked to
            // close through CloseControl; nothing happens when nobody subscribes.
            if (parentform == null)
            {
                if (CloseControl != null)
                {
                    CloseControl();
                }
            }
            else
            {
                parentform.Close();
            }
        }

        private void control_ElementChanged()
        {
            // SetButtonState(true) returns false only when the edit lock cannot be taken; the edit
            // is then rolled back in the embedded control, so data locked elsewhere is not changed
            // here.
            if (!SetButtonState(true)) // spróbuj ustawić jako zmieniony
            {
                control.SetElementUnchanged(); // nie udało się - resetujemy
            }
        }

        private void controltoShow_ChangesRejected()
        {
            // Raised when the embedded control drops its own changes; the buttons return to the
            // unchanged state and a held lock is released.
            SetButtonState(false); // ustawienie stanu przycisków
        }

        private void control_ElementSet(IListedDetailedElement parameter)
        {
            try
            {
                // Updates the shared args, so later locks, actions and refreshes use the newly set
                // element; a null element hides the whole wrapper.
                element.Element = parameter;
                Visible = (parameter != null);
                SetButtonState(false); // ustawienie stanu przycisków
            }
            catch
            {
            }
        }

        /// <summary>
        /// Metoda inicjalizująca obiekt
        /// </summary>
        /// <param name="controltoShow">Kontrolka dla której tworzony jest obiekt DetailedControlWithActions</param>
        /// <param name="typeToInitialize">Typ wyświetlanego elementu</param>
        /// <param name="showActions">Czy przyciski akcji powinny być pokazane</param>
        /// <param name="eventArgs">Argumenty zdarzenia zawierające informacje o elemencie wyświetlanym w kontrolce</param>
        private void Initialize(IListedDetailedControl controltoShow, IListedDetailedElementType typeToInitialize, bool showActions, ListedEventArgs eventArgs, bool closeOnAction)
        {
            element = eventArgs;

            //czy mozna edytowac
            tsEdit.Items.Clear();
            tsEdit.Width = 0;
            // Save and cancel exist only for editable controls, and only then are the change
            // events hooked, so a read-only control never enters the edited state and never takes
            // a lock.
            if (controltoShow.CanEdit)
            {
                EventHandler saveClick;
                // With closeOnAction a successful save also closes the host; that path relies on
                // ShowResult for messages instead of the validation handling in save_Click.
                if (closeOnAction)
                {
                    saveClick = saveWithClose_Click;
                }
                else
                {
                    saveClick = save_Click;
                }

                EventHandler cancelClick;
                if (closeOnAction)
                {
                    cancelClick = cancelWithClose_Click;
                }
                else
                {
                    // A caller's custom cancel action replaces the default only when cancelling
                    // does not close; it then bypasses SetUnchanged, so the buttons reset only if
                    // that handler or a ChangesRejected event does it.
                    if (eventArgs.CustomCancelAction == null)
                    {
                        cancelClick = cancel_Click;
                    }
                    else
                    {
                        cancelClick = eventArgs.CustomCancelAction;
                    }
                }

                tsEdit.Items.Add(ListedDetailedActionUserInterfaceManager.GetButton(PublicImageResource.Save_16, Color.White,
                    "Zapisz", "Zapisuje element", saveClick));
                tsEdit.Items.Add(ListedDetailedActionUserInterfaceManager.GetButton(PublicImageResource.Cancel_16, Color.White,
                    "Anuluj", "Anuluje zmiany w elemencie", cancelClick));

                controltoShow.ElementChanged += new NotifyEventHandler(control_ElementChanged);
                controltoShow.ChangesRejected += new NotifyEventHandler(controltoShow_ChangesRejected);
            }
            else
            {
                tsEdit.Visible = false;
            }

            //akcje
            if (showActions)
            {
                foreach (IListedDetailedElementTypeAction action in typeToInitialize.ListActions)
                {
                    // Type actions flagged AllowEmptyAction get no button here.
                    if (!action.AllowEmptyAction)
                    {
                        tsActions.Items.Add(_GetButton(action, Color.White, element != null));
                    }
                }

                // The separator divides type actions from element actions and is added only when
                // at least one type action button exists.
                if (tsActions.Items.Count > 0)
                {
                    tsActions.Items.Add(new ToolStripSeparator());
                }

                foreach (IListedDetailedElementAction action in typeToInitialize.ElementActions)
                {
                    tsActions.Items.Add(_GetButton(action, Color.White, element != null));
                }
            }

            tsActions.Visible = tsActions.Items.Count > 0;

            // With both toolbars hidden, the fixed 32-pixel top row collapses to zero and the list
            // panel's one-pixel top padding is removed, so the embedded control fills the wrapper.
            if ((!tsEdit.Visible) && (!tsActions.Visible))
            {
                pnlList.Padding = new Padding(0);
                tlpMain.RowStyles[0].Height = 0;
            }

            // A known element gets its button state now; otherwise the state waits for the
            // control's ElementSet event, which also shows or hides the wrapper.
            if (element.Element == null)
            {
                controltoShow.ElementSet += new NotifyEventHandler<IListedDetailedElement>(control_ElementSet);
            }
            else
            {
                //ustawienie stanu przycisków
                SetButtonState(false);
            }
            //osadzenie kontrolki w tej z akcjami
            EmbedControl(controltoShow);
        }

        /// <summary>
        /// Osadza kontrolkę w obecnej
        /// </summary>
        /// <param name="controltoShow">Kontrolka do osadzenia</param>
        private void EmbedControl(IListedDetailedControl controltoShow)
        {
            // Removing the handler first keeps a single subscription if the same control is
            // embedded again.
            control = controltoShow; // zapisanie wyświetlanej kontrolki

            control.Control.VisibleChanged -= EmbededControl_VisibleChanged;

            //usuwanie starych kontrolek
            foreach (Control oldControl in pnlMain.Controls)
                oldControl.Dispose();
            // Earlier children of pnlMain have been disposed, not just detached, before the
            // collection is cleared.
            pnlMain.Controls.Clear();

            //dodawanie nowej kontrolki
            control.Control.Dock = DockStyle.Fill;
            control.Control.Margin = new Padding(0);
            // Docked to fill pnlMain, whose 8-pixel padding and AutoScroll frame the embedded
            // control.
            pnlMain.Controls.Add(control.Control);

            control.Control.VisibleChanged += EmbededControl_VisibleChanged; // przypisanie metody obsługującej zdarzenie zmiany widoczności
        }

        /// <summary>
        /// Metoda ustawia aktywność przycisków na podstawie przekazanej wartości
        /// </summary>
        /// <param name="enabled">Wartość na podstawie której ustawiana jest aktywność przycisków</param>
        private bool SetButtonState(bool enabled)
        {
            // Lock work happens only on a real transition of _changed; a call with the current
            // value just recomputes which buttons are enabled, as RefreshAfterActionHandler does
            // with SetButtonState(_changed).
            if (_changed != enabled)
            {
                // Locking applies only to a set element whose Identifier differs from Guid.Empty;
                // any other element switches state with no lock.
                if (element.Element != null && element.Element.Identifier != Guid.Empty)
                {
                    if (enabled)
                    {
                        // A new lock object is built on every transition into the edited state;
                        // its third argument depends on the configured product line.
                        elementLock = new ListedDetailedElementLock(element.Element, LockTypeEnum.Edit, FConfig.ConfigurationProductLine == EConfigurationProductLine.CDNSFERASFR_XXX);
                        if (elementLock.Enabled)
                        {
                            // A refused lock returns false before _changed or any button is
                            // touched, so the caller can roll the edit back.
                            if (!ListedDetailedElementLockService.LockResource(elementLock).Success)
                            {
                                Messenger.ShowWarning("Nie można edytować danych. Dane zablokowane przez innego użytkownika.");
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Unlocks only the lock from the last transition in, and only when that
                        // lock was enabled.
                        if (elementLock != null && elementLock.Enabled)
                        {
                            ListedDetailedElementLockService.UnlockResource(elementLock);
                        }
                    }
                }
            }
            _changed = enabled;
            // Edit buttons follow the state: save and cancel are usable only while there are
            // unsaved edits.
            foreach (ToolStripItem item in tsEdit.Items)
            {
                ToolStripButton tsButton = item as ToolStripButton;
                if (tsButton != null)
                    tsButton.Enabled = enabled;
            }

            foreach (ToolStripItem item in tsActions.Items)
            {
                ToolStripButton tsButton = item as ToolStripButton;
                if (tsButton != null)
                {
                    // Action buttons are the inverse: with unsaved edits every one is disabled
                    // whatever GetEnableState would say; otherwise each asks its action whether
                    // the current element alone is acceptable.
                    IListedDetailedElementAction elementAction = tsButton.Tag as IListedDetailedElementAction;
                    if (elementAction != null)
                    {
                        tsButton.Enabled = !enabled && elementAction.GetEnableState(new SingleElementList<IListedDetailedElement>(element.Element));
                    }
                }
            }
            // Reaching here means the state was applied, including when no lock was needed.
            return true;
        }

        private void SetUnchanged()
        {
            // Buttons and lock are reset only when the embedded control confirms it discarded its
            // changes.
            if (control.SetElementUnchanged())
                SetButtonState(false);
        }

        private ToolStripButton _GetButton(IListedDetailedElementAction action, Color transparency, bool parentEnabled)
        {
            // Every action button is wired to btnAction_Click, which reads the action back from
            // the button's Tag.
            return ListedDetailedActionUserInterfaceManager.GetButton(action, transparency, parentEnabled, btnAction_Click);
        }

        private void _ElementAction(IListedDetailedElementAction action)
        {
            try
            {
                // Actions always run on a one-element list holding the current element; the two
                // callbacks let the action refresh this view or close its host afterwards.
                List<IListedDetailedElement> actionElement = new List<IListedDetailedElement>();
                actionElement.Add(element.Element);
                ListedDetailedActionUserInterfaceManager.ListedDetailedElementActionPerform(action, actionElement, RefreshAfterActionHandler, CloseForm);
            }
            catch (BadResultException bex)
            {
                // A BadResultException's result is shown as an ordinary result and any other
                // exception as an error, so a failing action never propagates out of the click.
                Messenger.ShowResult(bex.Result);
            }
            catch (Exception ex)
            {
                Messenger.ShowError(ex);
            }
        }

        private void RefreshAfterActionHandler(RefreshMode refreshMode, IList<IListedDetailedElement> actionElement)
        {
            // Only Status and Remove are handled; other refresh modes change nothing here.
            if (refreshMode == RefreshMode.Status)
            {
                // The refresh applies only when the action reported exactly this element, matched
                // by Identifier; for example, an action reporting two elements skips straight to
                // the button update below.
                if (actionElement != null && actionElement.Count == 1 && actionElement[0].Identifier.Equals(element.Element.Identifier))
                {
                    IListedDetailedElement refreshed = null;

                    // A control that can reload its element does so itself; otherwise the element
                    // is reloaded by Guid through its type.
                    IListedDetailedRefreshable cntrl = control as IListedDetailedRefreshable;
                    if (cntrl != null)
                        refreshed = cntrl.RefreshElement(element.Element.Type);
                    else
                        refreshed = DirtyRefresh(refreshMode, actionElement);

                    if (refreshed != null)
                    {
                        bool cancel, refreshPerformed;
                        // The embedded control may refuse the new element through cancel; the
                        // shared element then keeps the old one, though the caller's RefreshAction
                        // still receives the refreshed element.
                        control.SetElement(refreshed, null, out cancel, out refreshPerformed);
                        if (!cancel)
                            this.element.Element = refreshed;

                        if (element.RefreshAction != null)
                            element.RefreshAction(refreshMode, refreshed);
                    }
                }
                // Re-applies the current state without a lock transition so action buttons reflect
                // the element's new status.
                SetButtonState(_changed);
            }
            else if (refreshMode == RefreshMode.Remove)
            {
                // The caller learns, through a null element, that the element is gone before the
                // host is asked to close.
                if (element != null && element.RefreshAction != null)
                    element.RefreshAction(refreshMode, null);
                // With false, a host without a form gets CloseControl, while a parent form is left
                // open by CloseForm.
                CloseForm(false);
            }
        }

        private IListedDetailedElement DirtyRefresh(RefreshMode refreshMode, IList<IListedDetailedElement> actionElement)
        {
            // The lookup searches only for the identifier of the first reported element.
            List<Guid> searchedIdentifier = new List<Guid>();
            searchedIdentifier.Add(actionElement[0].Identifier);

            List<IListedDetailedElement> refreshElementList = new List<IListedDetailedElement>(actionElement);

            // The outcome of GetElementsByGuids passes through CResult.Verify before the list is
            // read.
            CResult.Verify(actionElement[0].Type.GetElementsByGuids(out refreshElementList, searchedIdentifier));

            // Anything but exactly one match yields null, which the caller treats as no refresh.
            if (refreshElementList != null && refreshElementList.Count == 1)
                return refreshElementList[0];

            return null;
        }

        private void CloseForm(bool documentRemoved)
        {
            Form parentform = FindForm();
            // Without a form, CloseControl is raised whatever documentRemoved says.
            if (parentform == null)
            {
                if (CloseControl != null)
                {
                    CloseControl();
                }
            }
            else
            {
                // A parent form is closed only when the document was removed; a DetailsForm is
                // first marked ForceClose.
                if (documentRemoved)
                {
                    DetailsForm form = parentform as DetailsForm;
                    if (form != null)
                        form.ForceClose = true;
                    parentform.Close();
                }
            }
        }

        /// <summary>
        /// Metoda sprawdza czy można zamknąć obiekt WYMAGANE POWIĄZANIE Z DETAILSFORM!!!
        /// </summary>
        /// <returns>Czy udało się zatwierdzić obiekt</returns>
        internal bool CheckCancelClose()
        {
            // These defaults allow the close when no control is embedded.
            bool cancel = false;
            bool refreshPerformed = true;
            if (control != null)
            {
                // Offering a null element lets the embedded control veto the close through cancel.
                control.SetElement(null, null, out cancel, out refreshPerformed);
            }
            // When the close proceeds, changes are discarded and the lock released through
            // SetUnchanged; the return value is true when closing must be stopped.
            if (!cancel)
                SetUnchanged();
            return cancel;
        }

        #region ISizeControlledElement Members

        public System.Drawing.Size MinimalRequiredSize
        {
            get 
            {
                // An empty size means no minimum, either because nothing is embedded or because
                // the control reports none.
                if (control == null || control.MinimalRequiredSize.IsEmpty)
                    return Size.Empty;

                Size minSize = new Size(control.MinimalRequiredSize.Width, control.MinimalRequiredSize.Height);
                // Example: a control minimum of 300x200 with tsActions at Left 112 and Width 111
                // gives a right edge of 223, below 300, so the width stays 300 and the result is
                // 316x249 after the fixed additions.
                if (tsActions.Width + tsActions.Left > minSize.Width)
                {
                    minSize.Width = tsActions.Width + tsActions.Left;
                }
                minSize.Width += 16;
                minSize.Height += 49;

                return minSize;     
            }
        }

        #endregion

        #region ICloseControl Members

        /// <summary>
        /// Zdarzenie wywoływane przy próbie zamknięcia kontrolki w formie
        /// </summary>
        public event NotifyEventHandler CloseControl;

        #endregion

        #region IHelpInfo Members

        /// <summary>
        /// Słowo kluczowe umożliwiające otwarcie odpowiedniego rozdziału w pomocy
        /// </summary>
        public string HelpKeyWord { get; set; }

        #endregion

        #region components

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-row table: row 0, fixed at 32 pixels, holds both toolbars and row 1 fills
        /// the rest with pnlList and pnlMain, where EmbedControl puts the detail control. Both
        /// toolbars dock left and tsEdit is added to pnlActionData last, so it lands leftmost with
        /// tsActions to its right.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlList = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.pnlActionData = new System.Windows.Forms.Panel();
            this.tsActions = new System.Windows.Forms.ToolStrip();
            this.tsEdit = new System.Windows.Forms.ToolStrip();
            this.tlpMain.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.pnlAction.SuspendLayout();
            this.pnlActionData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pnlList, 0, 1);
            this.tlpMain.Controls.Add(this.pnlAction, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(471, 263);
            this.tlpMain.TabIndex = 3;
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.pnlMain);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 32);
            this.pnlList.Margin = new System.Windows.Forms.Padding(0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.pnlList.Size = new System.Drawing.Size(471, 231);
            this.pnlList.TabIndex = 2;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 1);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8);
            this.pnlMain.Size = new System.Drawing.Size(471, 230);
            this.pnlMain.TabIndex = 5;
            // 
            // pnlAction
            // 
            this.pnlAction.Controls.Add(this.pnlActionData);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAction.Location = new System.Drawing.Point(0, 0);
            this.pnlAction.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.pnlAction.Size = new System.Drawing.Size(471, 32);
            this.pnlAction.TabIndex = 3;
            // 
            // pnlActionData
            // 
            this.pnlActionData.BackColor = System.Drawing.SystemColors.Control;
            this.pnlActionData.Controls.Add(this.tsActions);
            this.pnlActionData.Controls.Add(this.tsEdit);
            this.pnlActionData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActionData.Location = new System.Drawing.Point(0, 0);
            this.pnlActionData.Name = "pnlActionData";
            this.pnlActionData.Padding = new System.Windows.Forms.Padding(1, 2, 1, 1);
            this.pnlActionData.Size = new System.Drawing.Size(471, 31);
            this.pnlActionData.TabIndex = 0;
            // 
            // tsActions
            // 
            this.tsActions.Dock = System.Windows.Forms.DockStyle.Left;
            this.tsActions.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsActions.Location = new System.Drawing.Point(112, 2);
            this.tsActions.Name = "tsActions";
            this.tsActions.Padding = new System.Windows.Forms.Padding(0);
            this.tsActions.Size = new System.Drawing.Size(111, 28);
            this.tsActions.TabIndex = 1;
            this.tsActions.TabStop = true;
            // 
            // tsEdit
            // 
            this.tsEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.tsEdit.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsEdit.Location = new System.Drawing.Point(1, 2);
            this.tsEdit.Name = "tsEdit";
            this.tsEdit.Padding = new System.Windows.Forms.Padding(0);
            this.tsEdit.Size = new System.Drawing.Size(111, 28);
            this.tsEdit.TabIndex = 0;
            this.tsEdit.TabStop = true;
            // 
            // DetailedControlWithActions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "DetailedControlWithActions";
            this.Size = new System.Drawing.Size(471, 263);
            this.Load += new System.EventHandler(this.DetailedControlWithActions_Load);
            this.tlpMain.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            this.pnlAction.ResumeLayout(false);
            this.pnlActionData.ResumeLayout(false);
            this.pnlActionData.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
