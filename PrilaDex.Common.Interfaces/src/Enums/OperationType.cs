/*
 * Byte-backed operation kinds, with Upsert as 1 and Delete as 2, so the value 0 names neither.
 */
namespace PrilaDex.Common.Interfaces.Enums;

public enum OperationType : byte
{
  Upsert = 1,
  Delete = 2,
}
