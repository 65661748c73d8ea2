/*
 * Exposes one getter-only flag, MoveLicences, for callers to read.
 */
namespace Lorvomex.Common.UI.DAL.Interfaces
{
  public interface ILicenceMove4DividePage
  {
    bool MoveLicences { get; }
  }
}
