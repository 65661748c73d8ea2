/*
 * Opens forms from OpenEditFormArgs, or from a form name plus arguments, and returns a
 * CardIndexViewOpenResult; handlers are registered with a priority that defaults to 0.
 */
using System;

namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexFormsNavigator
{
  CardIndexViewOpenResult OpenForm(OpenEditFormArgs args);

  CardIndexViewOpenResult OpenForm(string formName, params object[] args);

  void RegisterHandler(Func<OpenEditFormArgs, CardIndexViewOpenResult> action, int priority = 0);
}
