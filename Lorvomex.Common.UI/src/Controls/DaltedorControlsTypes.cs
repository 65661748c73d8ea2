using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls.Controls;

namespace Lorvomex.Common.UI.Controls
{
	#region typy dla delegatów
    /// <summary>
    /// Delegat pojedynczego polecenia przeznaczony dla DaltedorDataCommandControl.
    /// Poniższa metoda wywołana dla poleceń <c>DaltedorDataCommandControl.UpdateOrInsertData</c>,
    /// <c>DaltedorDataCommandControl.DeleteData</c>,<c>DaltedorDataCommandControl.InsertData</c> i <c>DaltedorDataCommandControl.CloneData</c>
    /// zwraca wszystkie poprawnie zmodyfikowane rekordy z paska DataControlBar.
    /// </summary>
    /// <param name="controlData">
    /// Zwykle paczka wszystkich modyfikowanych danych
    /// </param>
    /// <param name="commandParams">Właściwość klasy DataCommandParams.
    /// Klas danych pogrupowanych tematycznie dla konkretnego polecenia.
    /// </param>
    /// <returns>Wynik wykonania polecenia jako IResult.</returns>
    public delegate IResult ControlCommandHandler(object controlData, DataCommandParameters commandParams);

    /// <summary>
    /// Delegat dla DaltedorLookupComboBox
    /// </summary>
    public delegate void ExpandChangedEventHandler(object sender, ExpandedEventArgs e);

    /// <summary>
    /// Raised when the user accepts an action.
    /// </summary>
    public delegate void AcceptActionHandler(object sender, AcceptActionEventArgs args);

    /// <summary>
    /// Raised when the user cancels an action.
    /// </summary>
    public delegate void CancelActionHandler(object sender, CancelActionEventArgs args);

    /// <summary>
    /// Asks the host to freeze its environment; the details travel in FreezeEventArgs.
    /// </summary>
    public delegate void FreezeEnvironentRequestEvent(object sender, FreezeEventArgs args);

    public delegate void DClose();

    /// <summary>
    /// Handlers fill in tooltip data for a grid cell through the event args.
    /// </summary>
    public delegate void CellToolTipInfoRequiredEventHandler(object sender, CellToolTipInfoEventArgs e);

    /// <summary>
    /// Handlers fill in tooltip data for a column header through the event args.
    /// </summary>
    public delegate void ColumnHeaderToolTipInfoRequiredEventHandler(object sender, ColumnHeaderToolTipInfoEventArgs e);

    /// <summary>
    /// Handlers fill in tooltip data for the group panel through the event args.
    /// </summary>
    public delegate void GroupPanelToolTipInfoRequiredEventHandler(object sender, ToolTipInfoEventArgs e);


    #endregion

    #region Enumeratory ogólne

    /// <summary>
    /// Trzy tryby edytowania :
    /// <para> - po wyeksponowaniu jakiejkolwiek pozycji</para>
    /// <para> - po użyciu środków z paska narzędzi (dodaj itp.)</para>
    /// <para> - kontrolka w trybie edycji z zapisem do bazy każdej zmiany</para>
    /// </summary>
    public enum EditModeType
    {
        /// <summary>
        /// Tryb edytowalny poprzez wybór stosowanej funkcji na pasku Data Control Bar - dodanie, usuwanie, zmiana.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Tryb standardowy ustawienie kontrolek niedostępnych do bezpośredniej edycji (ReadOnlyWhilePositioned=true)
        /// dopiero po kliknięciu Edycja lub Dodaj kontrolki stają się dostępne
        /// </summary>
        ExplicitEditMode = 1,
        /// <summary>
        /// Tryb ciągłej edycji (kontrolki non-RO przez cały czas dostępne do edycji) z wyłączonym DataControlBar.
        /// Przycisk <c>OK</c> widoczny zawsze, anuluj widoczny w przypadku zmian danych.
        /// </summary>
        AlwaysEditable = 2,
        /// <summary>
        /// Zapisuje bez konieczności zatwierdzenia formularza w głównym oknie. Pracuje tylko w zespolonych formatkach nadrzędno - podrzędnych.
        /// </summary>
        AutoSaveMode = 3,
        /// <summary>
        /// Tryb tylko odczytu.
        /// </summary>
        ReadOnlyMode = 4,
        /// <summary>
        /// Edycja na wyłączność: dane kontrolki edytuje ona sama (jej przyciski zapisu i anulowania), nie okno nadrzędne.
        /// </summary>
        ExclusiveEdition = 5
    }

    /// <summary>
    /// Cancel confirmation
    /// </summary>
    public enum ChangesCancelConfirmationStyle
    {
        /// <summary>
        /// Just proceed cancelling (whether data changed or not)
        /// </summary>
        DontAskForAnythingAndProceed,
        /// <summary>
        /// Just ask for saving data and proceed cancelling (whether data changed or not)
        /// </summary>
        AskForSaveDataAndProceed,
        /// <summary>
        /// Just ask for leaving editable data if canceling parents operation
        /// </summary>
        AskForLeaveEditableDataAndCancelOperation,
        /// <summary>
        /// The control asks nothing; confirming is left to the form that holds it
        /// </summary>
        FormsOnly,
        /// <summary>
        /// No confirmation (as DontAskForAnythingAndProceed)
        /// </summary>
        Disabled = DontAskForAnythingAndProceed
    }
    /// <summary>
    /// Horizontal/vertical layout
    /// </summary>
    public enum Direction
    {
        #region --direction--

        /// <summary>
        /// horizontal layout
        /// </summary>
        Horizontal = 0,
        /// <summary>
        /// vertical layout
        /// </summary>
        Vertical = 1
        #endregion
    }


    #endregion

    #region Interfejsy

    /// <summary>
    /// Interfejs dla kontrolek mających strony podrzędne (master-detail).
    /// </summary>
    public interface IMasterDetailControl
    {
        /// <summary>
        /// Wskazuje, czy szczegółowe dane dotyczące rekordu \ grupy w panelu nadrzędnym są 
        /// pokazane w panelu lub oknie podrzędnym.
        /// </summary>
        bool AreDetailsVisible { get; }

        /// <summary>
        /// Pokazuje dane szczegółowe dotyczące rekordu \ grupy w panelu nadrzędnym w
        /// panelu lub oknie podrzędnym.
        /// </summary>
        void ShowDetails();

        /// <summary>
        /// Chowa dane szczegółowe dotyczące rekordu \ grupy w panelu nadrzędnym w
        /// panelu lub oknie podrzędnym.
        /// </summary>
        void HideDetails();
    }



    /// <summary>
    /// Interfejs pozwalający na malowanie non-client area
    /// </summary>
    public interface INCPaint
    {
        /// <summary>
        /// Metoda wywoływana podczas malowania obszarów nie należących do obszaru
        /// klienta (belka okna, belki SD Panel).
        /// </summary>
        void OnNonClientAreaPaint(NonClientPaintEventArgs e);
    }

    /// <summary>
    /// Implemented by controls that expose their own HelpProvider to the help system.
    /// </summary>
    public interface IDaltedorHelpTarget
    {
        HelpProvider HelpProvider { get; }
    }

    /// <summary>
    /// Help settings supplied at run time, as opposed to settings fixed by attributes.
    /// </summary>
    internal interface IDynamicHelpProvider
    {
        DaltedorHelpSettingsAttribute[] DynamicHelpSettings { get; }
    }

    /// <summary>
    /// Implemented by controls drawn at an angle; the angle is held in RotationAngle.
    /// </summary>
    public interface IDaltedorComplexRotated
    {
        float RotationAngle { get; set; }
    }

    /// <summary>
    /// Implemented by controls that carry a firm identity through FirmShortName.
    /// </summary>
    public interface IFirmDataControl
    {
        string FirmShortName { get; }
    }

    /// <summary>
    /// Intarfejs do dostarczania parametrów zdalnej administracji PostgreSQL w szczególności
    /// </summary>
    public interface ICyvetroAdminControl
    {
        /// <summary>
        /// Użytkownik
        /// </summary>
        string UserName { get; }

        /// <summary>
        /// Hasło
        /// </summary>
        string Password { get; }

        /// <summary>
        /// Auto
        /// </summary>
        bool Integrated { get; }
    }

    /// <summary>
    /// Implemented by controls that can show a summary of attached databases.
    /// </summary>
    public interface IAttachedDBSummaryProvider
    {
        void ShowSummaryOfAttached();
    }

    /// <summary>
    /// Bulk selection operations for checked-list controls.
    /// </summary>
    public interface ICheckListSelector
    {
        void SelectAll();
        void UnselectAll();
        void InvertSelection();
    }

    /// <summary>
    /// Supplies control commands, either all of them or only those for one named control.
    /// </summary>
    public interface IControlsCommandsSupplier
    {
        IControlCommand[] Commands { get; }
        /// <summary>
        /// Returns the commands whose target is the given control name.
        /// </summary>
        IControlCommand[] GetCommands(string controlName);
    }

    /// <summary>
    /// Implemented by hosts that can run a single DaltedorUIControl as their main content.
    /// </summary>
    public interface IControlRunnable
    {
        void HostControl(DaltedorUIControl controlToHost);
        /// <summary>
        /// Type of the control the host expects to run.
        /// </summary>
        Type MainControlType();
    }

    /// <summary>
    /// A command bound to a named target control; ToolStripItem is typed as object, so any menu or
    /// toolbar item type fits.
    /// </summary>
    public interface IControlCommand
    {
        string TargetControlName { get; set; }
        object ToolStripItem { get; set; }
        ControlCommandHandler CommandHandler { get; set; }

        /// <summary>
        /// Decide whether the command's enabled state follows the user's use and edit rights.
        /// </summary>
        bool EnableByMayUse { get; set; }
        bool EnableByMayEdit { get; set; }
    }
    /// <summary>
    /// Interfejs tworzenia stron wizarda przez kontrolki dostarczające dane specjalizowane, np. <see cref="DaltedorObjectNameControl"/>.
    /// </summary>
    public interface ICreateCompanyWizardPagesProvider
    {
        /// <summary>
        /// Pobiera spacjalizowane strony wizarda dedykowane dla kontrolki.
        /// </summary>
        /// <param name="wizardPages">Zwracana lista stron do uzupełnienia zoperacjalizowanymi stronami wizarda dostarczającymi rozszerzenia.</param>
        /// <returns>Wynik operacji. Nie zezwala się, aby kod zwracał wyjątki. Kod ma sam się obsłużyć lub zgłosić problem przez ten interfejs.</returns>
        IResult GetWizardPages(out IList<IDaltedorWizardPage> wizardPages);
    }

    /// <summary>
    /// Interfejs tworzenia stron wizarda przez kontrolki dostarczające dane specjalizowane, np. <see cref="DaltedorObjectNameControl"/>.
    /// </summary>
    public interface IDivideCompanyWizardPagesProvider
    {
        /// <summary>
        /// Pobiera spacjalizowane strony wizarda dedykowane dla kontrolki.
        /// </summary>
        /// <param name="wizardPages">Zwracana lista stron do uzupełnienia zoperacjalizowanymi stronami wizarda dostarczającymi rozszerzenia.</param>
        /// <returns>Wynik operacji. Nie zezwala się, aby kod zwracał wyjątki. Kod ma sam się obsłużyć lub zgłosić problem przez ten interfejs.</returns>
        IResult GetDivideCompanyWizardPages(out IList<IDaltedorWizardPage> wizardPages);
    }

    #endregion
}
