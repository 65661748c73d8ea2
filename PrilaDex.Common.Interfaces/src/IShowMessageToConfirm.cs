/*
 * Confirmation message with a checkbox text; the result may include MessageResult.Checked.
 */
namespace PrilaDex.Common.Interfaces;

public interface IShowMessageToConfirm
{
  MessageResult ShowMessage(string titleText, string warningText, string statementText, string chboxText);
}
