/*
 * Exposes a session id as a 64-bit long.
 */
namespace PrilaDex.Common.Interfaces;

public interface ISessionData
{
  long SessionId { get; }
}
