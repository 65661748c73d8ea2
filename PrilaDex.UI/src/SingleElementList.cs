using System.Collections.Generic;

namespace PrilaDex.Tools
{
  /// <summary>
  /// Lista jednego elementu (np. dla działań wykonywanych na elemencie pokazanym w szczegółach)
  /// </summary>
  public class SingleElementList<T> : List<T>
  {
    public SingleElementList(T element)
      : base(1)
    {
      Add(element);
    }
  }
}
