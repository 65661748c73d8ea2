/*
 * Message display contract with shortcut overloads for plain, error, warning and question
 * messages, each with or without a title. It also has a full ShowMessage that takes buttons, type
 * and default result, AddMessage and ClearMessage calls, and a validation result display. Every
 * Show method returns a MessageResult and accepts an optional owner object.
 */
using System;
using PrilaDex.Common.Interfaces.Validation;

namespace PrilaDex.Common.Interfaces;

public interface IShowMessage
{
  MessageResult ShowMessage(string message, Object owner = null);

  MessageResult ShowError(string message, Object owner = null);

  MessageResult ShowWarning(string message, Object owner = null);

  MessageResult ShowQuestion(string message, Object owner = null);

  MessageResult ShowMessage(string message, string title, Object owner = null);

  MessageResult ShowError(string message, string title, Object owner = null);

  MessageResult ShowWarning(string message, string title, Object owner = null);

  MessageResult ShowQuestion(string message, string title, Object owner = null);

  /// <summary>
  /// The defaults give an Information message with only an OK button, and OK as the default result.
  /// </summary>
  MessageResult ShowMessage(
      string message,
      string title,
      PossibleResults possibleResults = PossibleResults.OK,
      MessageType messageType = MessageType.Information,
      MessageResult defaultResult = MessageResult.OK,
      Object owner = null);

  void AddMessage(string message, MessageType messageType);

  void ClearMessage();

  MessageResult ShowValidationResultInfo(
      string generalMessage,
      ValidationResult validationResult,
      string title = null,
      string actionOK = "",
      string actionCancel = "",
      MessageType messageType = MessageType.Information,
      MessageResult defaultResult = MessageResult.OK);
}
