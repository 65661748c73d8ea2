/*
 * Cancelable event arguments that carry the affected list element, a refresh callback taking a
 * RefreshMode and an element, and an optional CustomCancelAction handler that subscribers may set.
 */
using System;
using System.ComponentModel;

namespace PrilaDex.UI
{
  /// <summary>
  /// Argumenty zdarzenia dotyczącego elementu listy
  /// </summary>
  public class ListedEventArgs : CancelEventArgs
  {
    private IListedDetailedElement _element;
    private NotifyEventHandler<RefreshMode, IListedDetailedElement> _refreshAction;
    private EventHandler _customCancelAction;

    public ListedEventArgs(IListedDetailedElement element, NotifyEventHandler<RefreshMode, IListedDetailedElement> refreshAction)
    {
      this._element = element;
      this._refreshAction = refreshAction;
    }

    public IListedDetailedElement Element
    {
      get { return this._element; }
      // Element is writable, so a handler can replace the element that is passed on.
      set { this._element = value; }
    }

    public NotifyEventHandler<RefreshMode, IListedDetailedElement> RefreshAction
    {
      get { return this._refreshAction; }
    }

    public EventHandler CustomCancelAction
    {
      get { return this._customCancelAction; }
      set { this._customCancelAction = value; }
    }
  }
}
