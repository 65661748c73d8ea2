using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
  /// <summary>
  /// Odpowiedź użytkownika na komunikat
  /// </summary>
  public enum MessengerResult
  {
    OK,
    Ok = OK,
    Cancel,
    Yes,
    No,
    Apply
  }

  /// <summary>
  /// Zestaw przycisków komunikatu
  /// </summary>
  public enum MessengerButtons
  {
    OK,
    OKCancel,
    YesNo,
    YesNoCancel
  }

  /// <summary>
  /// Ikona komunikatu
  /// </summary>
  public enum MessengerIcon
  {
    Information,
    Question,
    Warning,
    Error
  }

  /// <summary>
  /// Wtyczka pokazująca komunikaty (okna: <see cref="MessengerUIPlugin"/>, tryb bez okien: <see cref="MessengerNoUIPlugin"/>)
  /// </summary>
  public interface IMessengerPlugin
  {
    MessengerResult ShowResult(MessengerButtons? buttons, MessengerIcon? icon, IResult data,
      string success, string failure, bool alwaysShowAsError, bool showSuccessWarnings, bool skipResultMessage, out IResult result);

    MessengerResult ShowMessage(MessengerButtons buttons, MessengerIcon icon, string message, bool showAnswerMemory,
      string personalizedRememberMessage, out bool rememberAnswer);

    MessengerResult GetCredentials(Uri uri, out System.Net.NetworkCredential credential);

    MessengerResult GetFormValues(string label, string helpKeyWord, List<IInteligentTextValue> values, out Dictionary<string, string> returnDatas);

    Guid StartWaiterForm(string message, int latencyMiliseconds);

    void HideWaiterForm(Guid identifier);
  }

  /// <summary>
  /// Komunikaty dla użytkownika; pokazuje je zarejestrowana wtyczka (<see cref="RegisterPlugin"/>),
  /// a bez niej wtyczka bez okien.
  /// </summary>
  public static class Messenger
  {
    private static IMessengerPlugin _plugin;

    /// <summary>
    /// Rejestruje wtyczkę pokazującą komunikaty
    /// </summary>
    public static void RegisterPlugin(IMessengerPlugin plugin)
    {
      _plugin = plugin;
    }

    private static IMessengerPlugin Plugin
    {
      get
      {
        if (_plugin == null)
          _plugin = new MessengerNoUIPlugin();
        return _plugin;
      }
    }

    /// <summary>
    /// Ikona okien otwieranych z listy
    /// </summary>
    public static Icon OpeningWindowIcon
    {
      get { return SystemIcons.Application; }
    }

    /// <summary>
    /// Pokazuje wynik operacji i go zwraca
    /// </summary>
    public static IResult ShowResult(IResult data)
    {
      IResult result;
      Plugin.ShowResult(null, null, data, null, null, false, true, false, out result);
      return result;
    }

    public static MessengerResult AskYesNo(string message)
    {
      return _Show(MessengerButtons.YesNo, MessengerIcon.Question, message);
    }

    public static MessengerResult AskYesNoCancel(string message)
    {
      return _Show(MessengerButtons.YesNoCancel, MessengerIcon.Question, message);
    }

    public static void ShowWarning(string message)
    {
      _Show(MessengerButtons.OK, MessengerIcon.Warning, message);
    }

    public static void ShowError(string message)
    {
      _Show(MessengerButtons.OK, MessengerIcon.Error, message);
    }

    /// <summary>
    /// Pokazuje wynik jako błąd
    /// </summary>
    public static void ShowError(IResult data)
    {
      IResult result;
      Plugin.ShowResult(MessengerButtons.OK, MessengerIcon.Error, data, null, null, true, false, false, out result);
    }

    public static void ShowError(Exception exception)
    {
      ShowError(new CResult(exception.Message, exception));
    }

    public static void ShowException(Exception exception)
    {
      ShowError(exception);
    }

    /// <summary>
    /// Pokazuje okno "proszę czekać" z komunikatem (po upływie <paramref name="latencyMiliseconds"/>);
    /// zwraca identyfikator do <see cref="HideWaiterForm"/>
    /// </summary>
    public static Guid StartWaiterForm(string message, int latencyMiliseconds)
    {
      return Plugin.StartWaiterForm(message, latencyMiliseconds);
    }

    /// <summary>
    /// Zamyka okno "proszę czekać" o podanym identyfikatorze
    /// </summary>
    public static void HideWaiterForm(Guid identifier)
    {
      Plugin.HideWaiterForm(identifier);
    }

    public static void ShowMessageNotImplemented()
    {
      _Show(MessengerButtons.OK, MessengerIcon.Information, "Funkcja niedostępna.");
    }

    /// <summary>
    /// Zbiera komunikaty wyniku dla użytkownika: błędy albo (<paramref name="warnings"/>) ostrzeżenia;
    /// pusty tekst, gdy nie ma żadnego.
    /// </summary>
    public static string FindUserMessage(IResult result, bool warnings)
    {
      if (result == null)
        return "";
      List<string> messages = new List<string>();
      Exception[] found = warnings ? result.GetWarnings(true) : result.GetErrors(true);
      if (found != null)
        foreach (Exception ex in found)
          if (ex != null && !string.IsNullOrEmpty(ex.Message) && !messages.Contains(ex.Message))
            messages.Add(ex.Message);
      return string.Join("\r\n", messages.ToArray());
    }

    private static MessengerResult _Show(MessengerButtons buttons, MessengerIcon icon, string message)
    {
      bool remember;
      return Plugin.ShowMessage(buttons, icon, message, false, null, out remember);
    }
  }
}
