using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.TNaglowekElements;

/// <summary>
/// Form code element: the system code and schema version go in attributes, the code itself in the
/// text.
/// </summary>
public class TKodFormularza : IDisposable
{
  [XmlAttribute(AttributeName = "kodSystemowy")]
  public string KodSystemowy { get; set; }


  [XmlAttribute(AttributeName = "wersjaSchemy")]
  public string WersjaSchemy { get; set; }


  [XmlText]
  public string Value { get; set; }

  protected bool disposed;

  ~TKodFormularza()
  {
    // Do not re-create Dispose clean-up code here.
    // Calling Dispose(false) is optimal in terms of
    // readability and maintainability.
    this.Dispose(false);
  }

  public void Dispose()
  {
    // Dispose of the managed and unmanaged resources
    this.Dispose(true);

    // Tell the garbage collector that the object doesn't require any
    // cleanup when collected since Dispose was called explicitly.
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Nothing is released here. Dispose only sets the disposed flag.
  /// </summary>
  protected virtual void Dispose(bool disposing)
  {
    if (!this.disposed)
    {
      if (disposing)
      {
        // Clean up managed resources here.
      }
    }

    this.disposed = true;
  }
}
