/*
 * Holds open parameters in a string-keyed dictionary, set through SetParams and read by name
 * through GetOpenParam.
 */
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexOpenParamSource
{
  IDictionary<string, object> OpenParams { get; }

  void SetParams(IDictionary<string, object> openParams);

  object GetOpenParam(string name);
}
