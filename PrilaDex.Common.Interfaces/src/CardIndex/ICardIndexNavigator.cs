/*
 * Opens item choosing for a link proxy with a title; openFullScreen defaults to true and
 * filterCriteria to null.
 */
using PrilaDex.App.Interfaces.Links;

namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexNavigator
{
  void ChooseItems(
      ILinkServerProxy link,
      string title,
      bool newWindow,
      bool openFullScreen = true,
      object filterCriteria = null);
}
