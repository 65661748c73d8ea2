/*
 * Registers plain objects and resolves all the instances of a given type.
 */
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces;

public interface IObjectsContainer
{
  void Register(object obj);

  IEnumerable<T> ResolveAll<T>();
}
