/*
 * Saves, fetches and removes user operations history records by int id, and exposes all of them as
 * an IQueryable.
 */
using System.Linq;

namespace PrilaDex.Common.Interfaces.UserOperationsHistory
{
  public interface IUserOperationsHistoryRepository
  {
    void Save(UserOperationsHistoryCardIndexDTO item);

    UserOperationsHistoryCardIndexDTO Get(int id);

    void Remove(int id);

    IQueryable<UserOperationsHistoryCardIndexDTO> GetAll<T>();
  }
}
