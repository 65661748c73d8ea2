namespace Lorvomex.PL.Common.eArchive.DTO
{
  /// <summary>
  /// Posting states, with UNDEFINED first so it is the default value of 0.
  /// </summary>
  public enum InvoicePostingStatusEnumType
  {
    UNDEFINED,
    READY_FOR_POSTING,
    POSTING,
    POSTED,
    DECREE_SENT,
    POSTING_INCOMPLETE,
    POSTING_FAILED,
    NOT_ALLOWED,
    // Members EnumMapperHelper/ModelMapper (Lorvomex.PL.Common.eArchive.DrasaBex) map to, which this enum did not list
    Unposted,
    NoneInEnviroment,
    Editable,
    ChangedInSystem
  }
}
