/*
 * Stores and reads links between a cloud user email and a desktop user, kept as CloudToDesktopUser
 * rows in CommonSubjectsDbContext. Every method opens its own context and disposes it before
 * returning, so calls share no state and returned entities are no longer tracked. Later edits to a
 * returned entity persist only through Update or UpdateRangeByUserId.
 */
using PrilaDex.Common.Business.Infrastructure.DAL;
using PrilaDex.Common.Business.Interfaces.CloudToDesktopUsers;
using PrilaDex.Common.Business.Interfaces.CloudToDesktopUsers.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Business.Infrastructure.CloudToDesktopUsers
{
    public class CloudToDesktopUsersRepository : ICloudToDesktopUsersRepository
    {
        public CloudToDesktopUsersRepository()
        {
        }

        /// <summary>
        /// Returns null when no row has this email; if several rows match, which one is returned is
        /// not fixed, because no ordering is applied.
        /// </summary>
        public CloudToDesktopUser GetByCloudEmail(string cloudEmail)
        {
            using var context = new CommonSubjectsDbContext();
            return context.Set<CloudToDesktopUser>()
                .Where(x => x.CloudUserEmail == cloudEmail)
                .FirstOrDefault();
        }

        public CloudToDesktopUser GetByDesktopUserId(int desktopUserId)
        {
            using var context = new CommonSubjectsDbContext();
            return context.Set<CloudToDesktopUser>()
                .Where(x => x.DesktopUserId == desktopUserId)
                .FirstOrDefault();
        }

        public bool ExistsByCloudEmail(string cloudEmail)
        {
            using var context = new CommonSubjectsDbContext();
            return context.Set<CloudToDesktopUser>().Any(x => x.CloudUserEmail == cloudEmail);
        }

        public bool ExistsByDesktopUserId(int desktopUserId)
        {
            using var context = new CommonSubjectsDbContext();
            return context.Set<CloudToDesktopUser>().Any(x => x.DesktopUserId == desktopUserId);
        }

        /// <summary>
        /// Overwrites any CreatedAt on the argument with the current UTC time and returns the same
        /// instance it was given.
        /// </summary>
        public CloudToDesktopUser Add(CloudToDesktopUser mapping)
        {
            using var context = new CommonSubjectsDbContext();
            mapping.CreatedAt = DateTime.UtcNow;
            context.Set<CloudToDesktopUser>().Add(mapping);
            context.SaveChanges();
            return mapping;
        }

        /// <summary>
        /// Materialises the sequence once and returns without opening a context when it is empty;
        /// CreatedAt is left as the caller supplied it.
        /// </summary>
        public void AddRange(IEnumerable<CloudToDesktopUser> mappings)
        {
            var list = mappings.ToList();
            if (list is null || list.Count == 0) return;

            using var context = new CommonSubjectsDbContext();
            context.Set<CloudToDesktopUser>().AddRange(list);
            context.SaveChanges();
        }

        /// <summary>
        /// Attaches the detached entity and marks it Modified, so SaveChanges writes every mapped
        /// column from the argument, not only the changed ones.
        /// </summary>
        public CloudToDesktopUser Update(CloudToDesktopUser mapping)
        {
            using var context = new CommonSubjectsDbContext();
            context.Entry(mapping).State = System.Data.Entity.EntityState.Modified;
            context.SaveChanges();
            return mapping;
        }

        /// <summary>
        /// Only updates rows that already exist for the given desktop user ids, copying
        /// CloudUserEmail and DesktopUserLogin; inputs with no stored row are skipped, not
        /// inserted. When two inputs share an id, the later one wins: id 5 with email a, then id 5
        /// with email b, leaves b. ToDictionary throws if the database holds two rows for one
        /// desktop user id.
        /// </summary>
        public void UpdateRangeByUserId(IEnumerable<CloudToDesktopUser> mappings)
        {
            var list = mappings.ToList();
            if (list is null || list.Count == 0) return;

            using var context = new CommonSubjectsDbContext();

            var ids = mappings.Select(m => m.DesktopUserId).Distinct().ToList();
            var existing = context.Set<CloudToDesktopUser>()
                .Where(m => ids.Contains(m.DesktopUserId))
                .ToList()
                .ToDictionary(m => m.DesktopUserId);

            foreach (var m in mappings)
            {
                if (existing.TryGetValue(m.DesktopUserId, out var db))
                {
                    db.CloudUserEmail = m.CloudUserEmail;
                    db.DesktopUserLogin = m.DesktopUserLogin;
                }
            }
            // The loaded rows are tracked by this context, so the assignments above are detected
            // and written here.
            context.SaveChanges();
        }

        /// <summary>
        /// Looks the row up by its key with Find and returns false without saving when nothing
        /// matches.
        /// </summary>
        public bool Delete(int id)
        {
            using var context = new CommonSubjectsDbContext();
            var entity = context.Set<CloudToDesktopUser>().Find(id);
            if (entity is null) return false;

            context.Set<CloudToDesktopUser>().Remove(entity);
            context.SaveChanges();
            return true;
        }

        /// <summary>
        /// Removes every row whose DesktopUserId is in the list and ignores ids with no row. Empty
        /// input or no matches returns before SaveChanges.
        /// </summary>
        public void DeleteByUserIds(IEnumerable<int> ids)
        {
            var idList = ids.Distinct().ToList();
            if (idList is null || idList.Count == 0) return;

            using var context = new CommonSubjectsDbContext();
            var entities = context.Set<CloudToDesktopUser>()
                .Where(m => idList.Contains(m.DesktopUserId))
                .ToList();

            if (entities.Count == 0) return;

            context.Set<CloudToDesktopUser>().RemoveRange(entities);
            context.SaveChanges();
        }

        public List<CloudToDesktopUser> GetAllMappings()
        {
            using var context = new CommonSubjectsDbContext();
            return context.Set<CloudToDesktopUser>().ToList();
        }
    }
}
