/*
 * Web control access covering zoom, visibility, navigation to a URI or an HTML string, printing
 * and cleanup, plus context menu and navigation-completed events.
 */
using System;

namespace PrilaDex.Common.Interfaces;

public interface IWebControlService
{
  double ZoomFactor { get; set; }

  bool Visible { get; set; }

  event EventHandler ContextMenuCreateEvent;

  event EventHandler NavigationCompletedEvent;

  void Cleanup(bool dispose);

  object GetControl();

  void Navigate(string uri);

  void NavigateToString(string htmlContent);

  void Print();
}
