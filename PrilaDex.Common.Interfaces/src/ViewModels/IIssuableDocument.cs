/*
 * Document issue state and short status, with a Publish call over store document ids that returns
 * an int.
 */
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces.ViewModels;

public interface IIssuableDocument
{
  bool IsIssued { get; }

  short DocumentStatus { get; }

  int Publish(List<int> storeDocumentIds);
}
