/*
 * Lists card index tags and sets one record's tag; it pairs a settable permission id with an
 * IsTagChangeAllowed check.
 */
using System.Collections.Generic;
using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexTagProvider
{
  IEnumerable<CardIndexTag> Tags { get; }

  void SetTag(int recordId, string newTag);

  string TagChangePermissionId { get; set; }

  bool IsTagChangeAllowed();
}
