/*
 * Reports a query timeout with a resolve suggestion and takes a reporter action that receives a
 * MessageWithHyperLink.
 */
using System;

namespace PrilaDex.Common.Interfaces;

public interface IQueryTimeoutTarget
{
  void ReportTimeout(string resolveSuggestion);

  void RegisterTimeoutReporter(Action<MessageWithHyperLink> action);
}
