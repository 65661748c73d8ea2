/*
 * Shows the object view for one user operations history record.
 */
namespace PrilaDex.Common.Interfaces.UserOperationsHistory
{
  public interface IUserOperationsHistoryObjectDetailsUIService
  {
    void ShowObjectView(UserOperationsHistoryCardIndexDTO record);
  }
}
