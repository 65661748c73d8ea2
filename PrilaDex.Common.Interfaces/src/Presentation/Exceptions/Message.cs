using System;
using System.Linq;

namespace PrilaDex.Common.Interfaces.Presentation.Exceptions;

/// <summary>
/// An application message by its number, with the values it names (e.g. the data a load failed
/// for); the details are in the log.
/// </summary>
public class MessageTemplate
{
  public MessageTemplate(int number, params object[] arguments)
  {
    Number = number;
    Arguments = arguments ?? new object[0];
  }

  public int Number { get; }

  public object[] Arguments { get; }

  public override string ToString()
  {
    var arguments = string.Join(", ", Arguments.Where(x => x != null));
    return string.IsNullOrEmpty(arguments)
      ? string.Format("Błąd aplikacji nr {0} (szczegóły w dzienniku).", Number)
      : string.Format("Błąd aplikacji nr {0}: {1} (szczegóły w dzienniku).", Number, arguments);
  }
}

public static class MessageTemplateExtensions
{
  public static MessageTemplate ToMessageTemplate(this int number, params object[] arguments)
  {
    return new MessageTemplate(number, arguments);
  }
}

/// <summary>
/// An application message raised as an exception: whoever handles the exceptions of the view shows
/// it.
/// </summary>
public class ApplicationMessageException : Exception
{
  public ApplicationMessageException(MessageType messageType, MessageTemplate template)
    : base(template?.ToString())
  {
    MessageType = messageType;
    Template = template;
  }

  public MessageType MessageType { get; }

  public MessageTemplate Template { get; }
}

public static class Message
{
  /// <summary>
  /// Raises the application message (throws it as an ApplicationMessageException).
  /// </summary>
  public static void Raise(MessageType messageType, MessageTemplate template)
  {
    throw new ApplicationMessageException(messageType, template);
  }
}
