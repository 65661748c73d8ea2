/*
 * Stores per-user import schemes, keyed by user id, scheme type and scheme name, and lists, loads,
 * checks and deletes them. Each call opens its own CommonSettingsDbContext. Exceptions from the
 * data layer are caught and thrown again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
    public class CommonImportSchemesRepository : ICommonImportSchemesRepository
    {
        public IEnumerable<CommonImportSchemes> GetAllImportScheme(int userId, short schemeType)
        {
            using (var dbContext = new CommonSettingsDbContext())
            {
                // Returns every scheme of the given type for the user as a list materialized
                // before the context closes.
                return dbContext.Set<CommonImportSchemes>().Where(u => u.UserId == userId && u.SchemeType == schemeType).ToList();
            }
        }

        public void SaveImportScheme(CommonImportSchemes importScheme)
        {
            try
            {
                using (var dbContext = new CommonSettingsDbContext())
                {
                    //check if already exist-if not save and add to db
                    var item = dbContext.Set<CommonImportSchemes>().Where(u => u.UserId == importScheme.UserId && u.SchemeType == importScheme.SchemeType && u.SchemeName == importScheme.SchemeName && u.Xml == importScheme.Xml).FirstOrDefault();
                    if (item == null)
                    {
                        // A new entity is built from the fields so the caller's object is not
                        // attached to this context.
                        dbContext.Set<CommonImportSchemes>().Add(new CommonImportSchemes
                        {
                            UserId = importScheme.UserId,
                            SchemeType = importScheme.SchemeType,
                            SchemeName = importScheme.SchemeName,
                            Xml = importScheme.Xml
                        });
                    }
                    // SaveChanges also runs when the scheme already existed. Nothing is pending in
                    // that case, so nothing is written.
                    dbContext.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public CommonImportSchemes LoadImportScheme(int userId, short schemeType, string schemeName)
        {
            try
            {
                //get record from db
                using (var dbContext = new CommonSettingsDbContext())
                {
                    // Returns null when no scheme matches. If several rows share the name, one of
                    // them is returned in no defined order.
                    return dbContext.Set<CommonImportSchemes>().Where(u => u.UserId == userId && u.SchemeType == schemeType && u.SchemeName == schemeName).FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public void DeleteScheme(int userId, short schemeType, string schemeName)
        {
            try
            {
                //find scheme in db and update state to delete
                using (var dbContext = new CommonSettingsDbContext())
                {
                    // Only one matching row is removed. Other rows with the same user, type and
                    // name remain.
                    var item = dbContext.Set<CommonImportSchemes>().Where(u => u.UserId == userId && u.SchemeType == schemeType && u.SchemeName == schemeName).FirstOrDefault();
                    if (item != null)
                    {
                        dbContext.Entry(item).State = System.Data.Entity.EntityState.Deleted;
                        dbContext.SaveChanges();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public bool CheckImportSchemesExist(int userId, short schemeType, string schemeName)
        {
            try
            {
                using (var dbContext = new CommonSettingsDbContext())
                {
                    // The pattern match is true for any non-null row, so this answers whether at
                    // least one scheme exists with that name.
                    if (dbContext.Set<CommonImportSchemes>().Where(u => u.UserId == userId && u.SchemeType == schemeType && u.SchemeName == schemeName).FirstOrDefault() is CommonImportSchemes item)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
