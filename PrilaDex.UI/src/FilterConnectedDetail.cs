using PrilaDex.UI.Controls;

namespace PrilaDex.UI
{
  /// <summary>
  /// Usługa definiująca połączenie szczegółu z filtrem typu użytkownika
  /// </summary>
  public class FilterConnectedDetail : INavigationDetails<IListedDetailedElementFeatureFilterSet>
  {
    /// <summary>
    /// Both values are only references kept from construction; nothing is copied or checked for
    /// null.
    /// </summary>
    private GetDetailedControlHandler _getDetailsControl;
    private IListedDetailedElementFeatureFilterSet _filter;

    /// <summary>
    /// Tworzy nową instancję klasy <see cref="FilterConnectedDetail"/>
    /// </summary>
    public FilterConnectedDetail(IListedDetailedElementFeatureFilterSet set, GetDetailedControlHandler getDetailControl)
    {
      this._getDetailsControl = getDetailControl;
      this._filter = set;
    }

    /// <summary>
    /// Delegat metody do pobrania szczegółu
    /// </summary>
    public GetDetailedControlHandler GetDetailsControl
    {
      get { return this._getDetailsControl; }
    }

    /// <summary>
    /// Filtr związany ze szczegółem
    /// </summary>
    public IListedDetailedElementFeatureFilterSet ConnectedElement
    {
      get { return this._filter; }
    }
  }//public class FilterConnectedDetail : INavigationDetails<IListedDetailedElementFeatureFilterSet>
}//namespace PrilaDex.UI
