/*
 * Logs exceptions and messages at error, critical, info and warning levels.
 */
using System;

namespace PrilaDex.Common.Interfaces;

public interface ITraceLogger
{
  void LogException(Exception exception);

  void LogError(string message);

  void LogCritical(string message);

  void LogInfo(string message);

  void LogWarning(string message);
}
