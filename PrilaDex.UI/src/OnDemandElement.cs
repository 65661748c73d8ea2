using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace PrilaDex.OnDemand
{
  /// <summary>
  /// Element słownika czytany na żądanie: <see cref="Complete"/> czyta jego dane (FElements) do <see cref="ObjectData"/>
  /// i zapamiętuje je w buforze otwartego zakresu <see cref="ReadOnDemandCache"/>.
  /// </summary>
  public class Element
  {
    private readonly IIdentifier _id;

    public Element(IIdentifier id)
    {
      _id = id;
    }

    public IIdentifier Id
    {
      get { return _id; }
    }

    /// <summary>
    /// Dane elementu; null, dopóki nie zostały przeczytane.
    /// </summary>
    public IElement ObjectData { get; private set; }

    /// <summary>
    /// Czyta dane elementu; błąd, gdy odczyt się nie udał albo elementu nie ma.
    /// </summary>
    public IResult Complete()
    {
      CResult result = new CResult("Element.Complete");
      try
      {
        IElement element;
        if (result.Check(FElements.GetElement(_id, out element)).Error)
          return result;
        if (element == null)
          throw new ArgumentException("Brak elementu " + _id);
        ObjectData = element;
        ReadOnDemandCache.Store(_id, element);
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }
  }
}
