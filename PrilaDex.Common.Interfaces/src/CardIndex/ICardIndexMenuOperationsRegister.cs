/*
 * Returns a card index's menu operations by name and exposes a MenuOperationsNeeded event.
 */
using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexMenuOperationsRegister
{
  ICollection<CardIndexMenuOperation> GetMenuOperations(string cardIndexName);

  event EventHandler<MenuOperationsNeededEventArgs> MenuOperationsNeeded;
}
