/*
 * Reads and writes user operation history rows, opening a separate CommonSettingsDbContext for
 * each call. It converts between entity and DTO through UserOperationsHistoryCardIndexMap, so no
 * tracked entity outlives a call.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.UserOperationsHistory;
using PrilaDex.Common.SQL.DAL.Mappings;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
    public class UserOperationsHistoryRepository : Interfaces.UserOperationsHistory.IUserOperationsHistoryRepository
    {
        public UserOperationsHistoryCardIndexDTO Get(int id)
        {
            using (CommonSettingsDbContext Db = new CommonSettingsDbContext())
            {
                return UserOperationsHistoryCardIndexMap.MapCardIndex(Db.Set<UserOperationsHistoryCardIndex>().FirstOrDefault(x => x.Id == id));
            }
        }
        public IQueryable<UserOperationsHistoryCardIndexDTO> GetAll<T>()
        {
            using (CommonSettingsDbContext Db = new CommonSettingsDbContext())
            {
                // ToList loads every row before the context is disposed. The returned IQueryable
                // runs in memory, so further filtering does not reach the database.
                return Db.Set<UserOperationsHistoryCardIndex>().ToList().Select(x => UserOperationsHistoryCardIndexMap.MapCardIndex(x)).AsQueryable();
            }
        }

        public void Remove(int id)
        {
            using (CommonSettingsDbContext Db = new CommonSettingsDbContext())
            {
                // First throws InvalidOperationException when no row has this id.
                var toRemove = Db.Set<UserOperationsHistoryCardIndex>().First(x => x.Id == id);
                Db.Set<UserOperationsHistoryCardIndex>().Remove(toRemove);
                Db.SaveChanges();
            }
        }

        public void Save(UserOperationsHistoryCardIndexDTO item)
        {
            using (CommonSettingsDbContext Db = new CommonSettingsDbContext())
            {
                UserOperationsHistoryCardIndex dbItem = Db.Set<UserOperationsHistoryCardIndex>() != null ? Db.Set<UserOperationsHistoryCardIndex>().Where(e => e.Id == item.Id).FirstOrDefault() : null;
                if (dbItem != null)
                {
                    // An existing row with the same Id gets all scalar values copied from the
                    // mapped DTO; otherwise the mapped entity is inserted. SaveChanges writes
                    // either case.
                    Db.Entry(dbItem).CurrentValues.SetValues(UserOperationsHistoryCardIndexMap.MapCardIndex(item));
                }
                else
                {
                    
                    Db.Set<UserOperationsHistoryCardIndex>().Add(UserOperationsHistoryCardIndexMap.MapCardIndex(item));
                    
                }
                Db.SaveChanges();
            }
        }
    }
}
