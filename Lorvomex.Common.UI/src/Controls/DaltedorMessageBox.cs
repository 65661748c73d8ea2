using System;
using System.Linq;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.OGS;


namespace Lorvomex.Common.UI.Controls
{

  /// <summary>
  /// Obsoleted - please use UserInteraction
  /// </summary>
  [Obsolete( "Proszę używać klasy UserInteraction")]
  [ObsoleteFrom("12.0.22.0")]
  public static class DaltedorMessageBox
  {

		/// <summary>
		/// Session data
		/// </summary>
		class CSessionData
		{
      /// <summary>
      /// Handlers are kept per session, so each session can route messages differently; both start
      /// null until SessionOpened or an event accessor assigns them.
      /// </summary>
      public DaltedorMessageBoxEventHandler ShowWithUIHandler;
      public DaltedorMessageBoxEventHandler ShowWithoutUIHandler;
		}

		/// <summary>
		/// Gets session-level data
		/// </summary>
		static CSessionData SessionData
		{
			get
			{
				var data_name = typeof( DaltedorMessageBox ).Name;
				// The session slot is keyed by the type name; the first read in a session creates
				// and stores an empty CSessionData, so this getter never returns null.
				var ret = FCommonServer.CurrentSession.GetData<CSessionData>( data_name );
				if( ret == null )
				{
					ret = new CSessionData();
          FCommonServer.CurrentSession[data_name] = ret;
				}
				return ret;
			}
		}

		/// <summary>
		/// The static constructor runs on first use of the class, so sessions opened before that
		/// point never get the default handlers from here.
		/// </summary>
		static DaltedorMessageBox()
		{
      // W SessionOpened domyślne handlery są ustawiane
      FCommonServer.SessionOpened += FCommonServer_SessionOpened;
		}

		/// <summary>
		/// Po uruchomieniu sesji ustawiamy handlery na domyślne
		/// </summary>
		private static void FCommonServer_SessionOpened( object sender, SessionArgs e )
		{
      // Both handlers are reset to the logging default unless a custom UI handler is already set;
      // even the UI handler defaults to the variant that shows no dialog.
      if (!CustomShowWithUIHandlerSet)
      {
        SessionData.ShowWithUIHandler = DefaultShowWithoutUI;
        SessionData.ShowWithoutUIHandler = DefaultShowWithoutUI;
      }
		}

    #region Metody współdzielone z UserInteraction
    /// <summary>
    /// Wyświetla komunikat za pomocą handlera z UI, gdy UiAllowed - w przeciwnym razie korzysta z handlera, który nie używa UI.
    /// </summary>
    /// <param name="owner">Właściciel okna.</param>
    /// <param name="message">Wiadomość.</param>
    /// <param name="title">Tytuł.</param>
    /// <param name="buttons">Przyciski.</param>
    /// <param name="icon">Ikona.</param>
    /// <param name="defaultbutton">Przycisk domyślny.</param>
    /// <param name="options">Opcje.</param>
    /// <returns></returns>
		public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton, MessageBoxOptions options )
		{
      return Show(owner, message, title, buttons, icon, defaultbutton, options, CheckBoxOptions.Empty);
    }

    /// <summary>
    /// Wyświetla komunikat za pomocą handlera z UI, gdy UiAllowed - w przeciwnym razie korzysta z handlera, który nie używa UI.
    /// </summary>
    /// <param name="owner">Właściciel okna.</param>
    /// <param name="message">Wiadomość.</param>
    /// <param name="title">Tytuł.</param>
    /// <param name="buttons">Przyciski.</param>
    /// <param name="icon">Ikona.</param>
    /// <param name="defaultbutton">Przycisk domyślny.</param>
    /// <param name="options">Opcje.</param>
    /// <param name="checkBoxOptions">Opcje checkboxa (opcjonalny informacji dla użytkownika).</param>
    /// <returns></returns>
    public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton, MessageBoxOptions options, CheckBoxOptions checkBoxOptions)
    {
      // The routing depends on the session flag, not on whether a window exists; a session without
      // UI always goes to ShowWithoutUIHandler.
      if (FCommonServer.CurrentSession.UiAllowed)
      {
        if (SessionData.ShowWithUIHandler != null)
          return SessionData.ShowWithUIHandler(owner, message, title, buttons, icon, defaultbutton, options, checkBoxOptions);
      }
      else
      {
        if (SessionData.ShowWithoutUIHandler != null)
          return SessionData.ShowWithoutUIHandler( owner, message, title, buttons, icon, defaultbutton, options, checkBoxOptions);
      }
      // With no handler assigned for the active mode, nothing is shown and Cancel is returned, so
      // callers must treat Cancel as a possible silent outcome.
      return DialogResult.Cancel;
    }
    /// <summary>
    /// Wywołanie MessageBox'a.
    /// </summary>
    /// <param name="owner">Właściciel okna.</param>
    /// <param name="message">Tekst wiadomości.</param>
    /// <param name="title">Tytuł.</param>
    /// <param name="buttons">Przyciski.</param>
    /// <param name="icon">Ikona.</param>
    /// <returns></returns>
    public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      // A value of 0 for MessageBoxOptions means no options; all short overloads funnel into the
      // full overload with Button1 as default.
      return Show(owner, message, title, buttons, icon, MessageBoxDefaultButton.Button1, 0);
    }
    /// <summary>
    /// Wywołanie MessageBox'a.
    /// </summary>
    /// <param name="owner">Właściciel okna.</param>
    /// <param name="message">Tekst wiadomości.</param>
    /// <param name="title">Tytuł.</param>
    /// <param name="buttons">Przyciski.</param>
    /// <returns></returns>
    public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons)
    {
      return Show(owner, message, title, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);
    }
    /// <summary>
    /// Wywołanie MessageBox'a.
    /// </summary>
    /// <param name="owner">Właściciel okna.</param>
    /// <param name="message">Tekst wiadomości.</param>
    /// <param name="title">Tytuł.</param>
    /// <returns></returns>
    public static DialogResult Show(IWin32Window owner, string message, string title)
    {
      return Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);
    }
    /// <summary>
    /// Wywołanie MessageBox'a.
    /// </summary>
    /// <param name="owner">Właściciel okna.</param>
    /// <param name="message">Tekst wiadomości.</param>
    /// <returns></returns>
    public static DialogResult Show(IWin32Window owner, string message)
    {
      return Show( owner, message, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);
    }
    /// <summary>
    /// Wywołanie MessageBox'a.
    /// </summary>
    /// <param name="message">Tekst wiadomości.</param>
    /// <param name="title">Tytuł.</param>
    /// <param name="buttons">Przyciski.</param>
    /// <param name="icon">Ikona.</param>
    /// <returns></returns>
    public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return Show( _DetermineDefaultOwner(), message, title, buttons, icon, MessageBoxDefaultButton.Button1, 0);
    }
    /// <summary>
    /// Wywołanie MessageBox'a.
    /// </summary>
    /// <param name="message">Tekst wiadomości.</param>
    /// <param name="title">Tytuł.</param>
    /// <param name="buttons">Przyciski.</param>
    /// <returns></returns>
    public static DialogResult Show(string message, string title, MessageBoxButtons buttons)
    {
      return Show( _DetermineDefaultOwner(), message, title, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);
    }
    /// <summary>
    /// Wywołanie MessageBox'a.
    /// </summary>
    /// <param name="message">Tekst wiadomości.</param>
    /// <param name="title">Tytuł.</param>
    /// <returns></returns>
    public static DialogResult Show(string message, string title)
    {
      return Show( _DetermineDefaultOwner(), message, title, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);
    }
    /// <summary>
    /// Wywołanie MessageBox'a.
    /// </summary>
    /// <param name="message">Tekst wiadomości.</param>
    /// <returns></returns>
    public static DialogResult Show(string message)
    {
      return Show( _DetermineDefaultOwner(), message, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);
    }

    private static IWin32Window _DetermineDefaultOwner()
    {
      // The owner is the active form, otherwise the most recently opened form, otherwise null,
      // which leaves the dialog without an owner.
      if( Form.ActiveForm != null ) { return Form.ActiveForm; }

      if( System.Windows.Forms.Application.OpenForms.Count > 0 ) { return System.Windows.Forms.Application.OpenForms[ System.Windows.Forms.Application.OpenForms.Count - 1 ]; }

      return null;
    }

    /// <summary>
    /// Wrapper na messagebox wyświetlający przekazaną wiadomość.
    /// Dla wiadomości o błędach badź komunikatach fatalnych
    /// </summary>
    /// <param name="message">Tekst</param>
    /// <returns>Zwraca wynik okna dialogowego</returns>
    public static DialogResult ShowError(string message)
    {
      // MessageBoxIcon.Hand has the same value as Error, so the no-UI handler traces this as an
      // Error event.
      return Show(message, ControlsResources.ErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand );
    }
    #endregion

    #region Metody do UserInteraction
    /// <summary>
    /// Event ten dotyczy typu okna na którym nie ustawimy "ShowWithoutUIHandler", a standardowo jest wyświetlanie okno celem zareagowania na nie przez użytkownika.
    /// </summary>
    public static event DaltedorMessageBoxEventHandler ShowWithUIHandler
    {
      // Assigning replaces the session handler rather than adding to it; only the latest
      // subscriber is kept.
      add
      {
        SessionData.ShowWithUIHandler = value;
        // The bridge to UserInteraction is attached only once, so later messages sent through
        // UserInteraction are shown by this class's handlers.
        if( !UserInteraction.IsShowMessageHandlerSet ) { UserInteraction.ShowMessageHandler += UserInteraction_ShowMessageHandler; }
      }
      remove
      {
        // Removing ignores the handler passed in and restores the logging default, even when a
        // different handler had been set.
        SessionData.ShowWithUIHandler = DefaultShowWithoutUI;
      }
    }

    static InteractionResult UserInteraction_ShowMessageHandler( object owner, string message, string title, PossibleInteractions possibleInteractions, InteractionType interactionType, DefaultInteraction defaultInteraction )
    {
      // The enums are cast by numeric value, so PossibleInteractions, InteractionType and
      // DefaultInteraction must keep the same values as the matching WinForms enums.
      return (InteractionResult)Show( owner as IWin32Window, message, title, (MessageBoxButtons)possibleInteractions, (MessageBoxIcon)interactionType, (MessageBoxDefaultButton)defaultInteraction, 0, CheckBoxOptions.Empty );
    }

    /// <summary>
    /// Informuje czy customowy handler został ustawiony przez użytkownika.
    /// </summary>
    public static bool CustomShowWithUIHandlerSet
    {
      get
      {
        // The handler counts as custom only when it is neither unset nor the built-in logging
        // default.
        return SessionData.ShowWithUIHandler != null && SessionData.ShowWithUIHandler != DefaultShowWithoutUI;
      }
    }

    /// <summary>
    /// Event ten dotyczy typu okna na którym nie ustawimy "ShowWithUIHandler", a standardowo nie jest wyświetlanie okno celem zareagowania na nie przez użytkownika.
    /// </summary>
    public static event DaltedorMessageBoxEventHandler ShowWithoutUIHandler
    {
      add
      {
        SessionData.ShowWithoutUIHandler = value;
      }
      remove
      {
        SessionData.ShowWithoutUIHandler = DefaultShowWithoutUI;
      }
    }

    /// <summary>
    /// Informuje czy customowy handler został ustawiony przez użytkownika.
    /// </summary>
    public static bool CustomShowWithoutUIHandlerSet
    {
      get
      {
        return SessionData.ShowWithoutUIHandler != null && SessionData.ShowWithoutUIHandler != DefaultShowWithoutUI;
      }
    }

    #region Event Handlers/Wywołanie

    /// <summary>
    /// Question is traced as Information; icons without a case (such as None) give None.
    /// </summary>
    private static EVRIVIKTraceEventType GetTraceEventTypeFromIconType( MessageBoxIcon icon )
    {
      switch (icon)
      {
        case MessageBoxIcon.Question:
          return EVRIVIKTraceEventType.Information;
        case MessageBoxIcon.Error:
          return EVRIVIKTraceEventType.Error;
        case MessageBoxIcon.Warning:
          return EVRIVIKTraceEventType.Warning;
        case MessageBoxIcon.Information:
          return EVRIVIKTraceEventType.Information;
        default:
          return EVRIVIKTraceEventType.NotSpecified;
      }
    }

    /// <summary>
    /// Instead of showing a dialog, the message is traced and the answer for the default button is
    /// returned; an unknown default button falls back to the first button.
    /// </summary>
    private static DialogResult DefaultShowWithoutUI( IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton, MessageBoxOptions options, CheckBoxOptions checkOptions )
    {
      FTrace.TraceEvent( GetTraceEventTypeFromIconType( icon ), "UserInteraction.ShowMessageWithoutUI", EVRIVIKUtility.FormatString( "\"{0}: {1}\"", title, message ), title, message, buttons, icon, defaultbutton, options );
      switch (buttons)
      {
        // Button1..Button3 map to the buttons in their display order; for Abort/Retry/Ignore,
        // Button2 gives Retry.
        case MessageBoxButtons.AbortRetryIgnore:
          {
            switch (defaultbutton)
            {
              case MessageBoxDefaultButton.Button1:
                return DialogResult.Abort;
              case MessageBoxDefaultButton.Button2:
                return DialogResult.Retry;
              case MessageBoxDefaultButton.Button3:
                return DialogResult.Ignore;
              default:
                return DialogResult.Abort;
            }
          }
        case MessageBoxButtons.OKCancel:
          {
            switch (defaultbutton)
            {
              case MessageBoxDefaultButton.Button1:
                return DialogResult.OK;
              case MessageBoxDefaultButton.Button2:
                return DialogResult.Cancel;
              default:
                return DialogResult.OK;
            }
          }
        // With a single OK button the default button setting is ignored.
        case MessageBoxButtons.OK:
          {
            return DialogResult.OK;
          }
        case MessageBoxButtons.RetryCancel:
          {
            switch (defaultbutton)
            {
              case MessageBoxDefaultButton.Button1:
                return DialogResult.Retry;
              case MessageBoxDefaultButton.Button2:
                return DialogResult.Cancel;
              default:
                return DialogResult.Retry;
            }
          }
        case MessageBoxButtons.YesNoCancel:
          {
            switch (defaultbutton)
            {
              case MessageBoxDefaultButton.Button1:
                return DialogResult.Yes;
              case MessageBoxDefaultButton.Button2:
                return DialogResult.No;
              case MessageBoxDefaultButton.Button3:
                return DialogResult.Cancel;
              default:
                return DialogResult.Yes;
            }
          }
        case MessageBoxButtons.YesNo:
          {
            switch (defaultbutton)
            {
              case MessageBoxDefaultButton.Button1:
                return DialogResult.Yes;
              case MessageBoxDefaultButton.Button2:
                return DialogResult.No;
              default:
                return DialogResult.Yes;
            }
          }
        // A button set with no case here gives DialogResult.None rather than an answer.
        default:
          return DialogResult.None;
      }
    }
    #endregion
    #endregion
  }

  /// <summary>
  /// Holds the state of an optional check box in a message dialog; only Checked can change after
  /// construction, so a handler can report the user's choice through it.
  /// </summary>
  public class CheckBoxOptions
  {
    bool m_ShowCheckBox;
    bool m_Checked;
    string m_ChekBoxLabel = string.Empty;

    CheckBoxOptions()
    {
    }

    /// <summary>
    /// Creates options without the check box.
    /// </summary>
    public static CheckBoxOptions Empty
    {
      // Each call returns a new instance, so a handler setting Checked on one never affects
      // another caller.
      get { return new CheckBoxOptions(); }
    }

    /// <summary>
    /// Creates options for the CheckBox.
    /// </summary>
    /// <param name="ShowCheckBox">Indicates whether the CheckBox should be visible.</param>
    /// <param name="Checked">Initial value of the CheckBox.</param>
    /// <param name="ChekBoxLabel">Label for the check box.</param>
    public CheckBoxOptions(bool ShowCheckBox, bool Checked, string ChekBoxLabel)
    {
      m_ShowCheckBox = ShowCheckBox;
      m_Checked = Checked;
      m_ChekBoxLabel = ChekBoxLabel;
    }

    /// <summary>
    /// Pozwala ustawić i zwrócić stan zaznaczenia CheckBoxa
    /// </summary>
    public bool Checked
    {
        set { m_Checked = value; }
        get { return m_Checked; }
    }

    /// <summary>
    /// Określa czy CheckBox powinien być wyświetlony
    /// </summary>
    public bool ShowCheckBox
    {
        get { return m_ShowCheckBox; }
    }

    /// <summary>
    /// Tekst labela dla check-boxa
    /// </summary>
    public string ChekBoxLabel
    {
        get { return m_ChekBoxLabel; }
    }

  }

  /// <summary>
  /// Klasa ułatwiająca obsługę komunikatów po wykonaniu jakiejś metody zwracającej Result.
  /// </summary>
  public static class FResultHandler
  {
    /// <summary>
    /// Obsługa Result z wykorzystaniem UserInteraction 
    /// oraz ExceptionHandlingHints (jeżeli zdefiniowane).
    /// </summary>
    public static bool Handle( IResult result, string message, string title, object owner = null )
    {
      // With no owner given, the main window handle is used when one is known.
      if( owner == null && FOGS.MainWindowHandle != null )
        owner = FOGS.MainWindowHandle;

      // A failed result is shown as an Error, otherwise as a Warning, unless exception hints
      // override it.
      InteractionType it = result.Error ? InteractionType.Error : InteractionType.Warning;
      try
      {
        var tui = result.GetTopLevelUserInfo();
        if( message == null ) message = tui;
        // The exception behind the message is found by comparing its message text with the
        // top-level user info; the first exact match wins.
        var probabbleException = result.GetErrors( true ).FirstOrDefault( e => string.Equals( e.Message, tui ) );
        if( probabbleException != null )
        {
          var exceptionHints = GetExceptionHandlingHints( probabbleException );
          if( exceptionHints != null )
          {
            it = exceptionHints.InteractionType;
            // Hints of type None suppress any message, and only the result's success flag is
            // returned.
            if( it == InteractionType.None )
              return result.Success;

            if( exceptionHints.Message != null )
              message = exceptionHints.Message;
            else
              message = probabbleException.Message;

            // owner możemy nie ustawiać - to da nam null i i tak się trzeba spodziewać że **niektóre okna nie będą modalne** 
            UserInteraction.ShowMessage( owner, message, title, PossibleInteractions.OK, it );
            return result.Success;
          }
        }
      }
      catch
      {
        /* błąd powyżej nie ma znaczenia dla ogólnej funkcjonalności tej metody */
      }
      
      // This is reached when no matching exception or hints exist, or when the hint lookup threw;
      // the whole result is shown with the earlier message and type.
      UserInteraction.ShowResult( owner, message, title, it, result );
      return result.Success;
    }

    /// <summary>
    /// Pobiera wskazówki stanowiące o sposobie obsługi wyjątku przy pomocy MEF/IoC.
    /// </summary>
    private static Lorvomex.Common.Defs.Interfaces.ExceptionHandlingHints GetExceptionHandlingHints( Exception ex )
    {
      try
      {
        // The provider is resolved for the exception's exact runtime type; providers for base
        // exception types are not looked up here.
        var ehp = typeof( Lorvomex.Common.Defs.Interfaces.IExceptionHandlingHintsProvider<> ).MakeGenericType( ex.GetType() );
        return((Lorvomex.Common.Defs.Interfaces.IExceptionHandlingHintsProvider) FServiceLocator.GetInstance( ehp ) ).GetHints( ex );
      }
      catch
      {
        // Any failure to resolve or run a provider means no hints, which keeps the default display
        // path.
        return null;
      }
    }
  }

}
