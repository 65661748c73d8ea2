using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.TNaglowekElements;

/// <summary>
/// The Poz attribute and an integer text value form one XML element. Dispose has no resources to
/// release.
/// </summary>
public class TCelZlozenia : IDisposable
{
  [XmlAttribute(AttributeName = "poz")]
  public string Poz { get; set; }


  [XmlText]
  public int Value { get; set; }

  protected bool disposed;

  ~TCelZlozenia()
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

  protected virtual void Dispose(bool disposing)
  {
    if (!this.disposed)
    {
      if (disposing)
      {
        // Clean up managed resources here.
      }
    }

    // Marks the object disposed on every call, including repeat calls.
    this.disposed = true;
  }
}
