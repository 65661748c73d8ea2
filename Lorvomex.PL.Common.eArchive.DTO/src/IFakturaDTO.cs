namespace Lorvomex.PL.Common.eArchive.DTO
{
  /// <summary>
  /// Common mark of an invoice in any schema version (Faktura, FakturaV2, FakturaV3); callers test
  /// the concrete type to read its parts.
  /// </summary>
  public interface IFakturaDTO
  {
  }
}
