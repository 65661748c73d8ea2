/*
 * Keeps messages in an observable list with add and clear operations, and reports a store size.
 */
using System.Collections.ObjectModel;

namespace PrilaDex.Common.Interfaces;

public interface IMessageStore
{
  ObservableCollection<MessageInstance> MessagesList { get; }

  void AddMessage(MessageInstance message);

  void ClearMessagesList();

  int StoreSize { get; }
}
