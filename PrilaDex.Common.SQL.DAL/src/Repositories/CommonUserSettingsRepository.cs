/*
 * Stores CommonUserSetting rows through CommonSettingsDbContext, addressing each by the UserId,
 * App, SettingKey and SettingName carried in the entity itself. Each method opens and disposes its
 * own context, so calls share no state. Saves are upserts on that four-part key. When a row is
 * marked LastUsed, the save first clears the flag on every row of the same user, App and
 * SettingKey, and SaveSettings repeats this per item inside one context. Reads fetch one row by
 * full key or by LastUsed flag, or a list by SettingName across all keys, and no method checks the
 * user id for null.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
    public class CommonUserSettingsRepository : ICommonUserSettingsRepository
    {
        public CommonUserSettingsRepository()
        {

        }

        /// <summary>
        /// Upserts one setting using the UserId inside userSetting; a null userSetting fails on its
        /// first property access and is rethrown by the catch.
        /// </summary>
        public void SaveSetting(CommonUserSetting userSetting)
        {
            try
            {
                using (var database = new CommonSettingsDbContext())
                {
                    //jeżeli jest ostatni ustawiony, zerujemy wszystkie wczesniejsze
                    if (userSetting.LastUsed)
                    {
                        // Takes all rows in the group regardless of name, including the one about
                        // to be updated, whose flag is set again below if its Value is not null.
                        var allLastUsed = database.Set<CommonUserSetting>()
                                     .Where(u => u.UserId == userSetting.UserId &&
                                                u.App == userSetting.App &&
                                                u.SettingKey == userSetting.SettingKey)
                                                .ToList();
                        allLastUsed.ForEach(l => l.LastUsed = false);
                        // Saved before the upsert, so the cleared flags persist even if the update
                        // branch changes nothing.
                        database.SaveChanges();
                    }
                    // Runs after the reset on the same context, so a matching row comes back with
                    // LastUsed already false.
                    var layoutInBase = database.Set<CommonUserSetting>()
                                        .Where(u => u.UserId == userSetting.UserId &&
                                        u.App == userSetting.App &&
                                        u.SettingKey == userSetting.SettingKey &&
                                        u.SettingName == userSetting.SettingName).FirstOrDefault();
                    //aktualizacja istniejących rekordów
                    if (layoutInBase != null)
                    {
                        // With a null Value the stored row keeps its Value, Irremovable and
                        // LastUsed; after a reset, that leaves no flagged row in the group.
                        if (userSetting.Value != null)
                        {
                            layoutInBase.Value = userSetting.Value;
                            layoutInBase.Irremovable = userSetting.Irremovable;
                            layoutInBase.LastUsed = userSetting.LastUsed;
                        }
                    }
                    //nowy wpis
                    else
                    {
                        // A new entity is filled from the fields, so the caller's object itself is
                        // never attached to the context.
                        database.Set<CommonUserSetting>().Add(new CommonUserSetting()
                        {
                            UserId = userSetting.UserId,
                            App = userSetting.App,
                            SettingKey = userSetting.SettingKey,
                            SettingName = userSetting.SettingName,
                            LastUsed = userSetting.LastUsed,
                            Irremovable = userSetting.Irremovable,
                            Value = userSetting.Value
                        });
                    }
                    database.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Upserts each setting in order with the same steps as SaveSetting on one context.
        /// SaveChanges runs after every item, so items before a failure stay committed. Later items
        /// see earlier ones: two items in one group both marked LastUsed leave only the second
        /// flagged, and two items with the same full key make the second update the row the first
        /// inserted, if its Value is not null.
        /// </summary>
        public void SaveSettings(IEnumerable<CommonUserSetting> userSettings)
        {
            try
            {
                using (var database = new CommonSettingsDbContext())
                {
                    //wykonanie dla wszystkich podanych ustawień
                    foreach (var userSetting in userSettings)
                    {
                        //jeżeli jest ostatni ustawiony, zerujemy wszystkie wczesniejsze
                        if (userSetting.LastUsed)
                        {
                            // Also finds rows inserted or flagged by earlier items of this batch,
                            // because those were saved at the end of their own iteration.
                            var allLastUsed = database.Set<CommonUserSetting>()
                                         .Where(u => u.UserId == userSetting.UserId &&
                                                    u.App == userSetting.App &&
                                                    u.SettingKey == userSetting.SettingKey)
                                                    .ToList();
                            allLastUsed.ForEach(l => l.LastUsed = false);
                            database.SaveChanges();
                        }
                        var layoutInBase = database.Set<CommonUserSetting>()
                                            .Where(u => u.UserId == userSetting.UserId &&
                                            u.App == userSetting.App &&
                                            u.SettingKey == userSetting.SettingKey &&
                                            u.SettingName == userSetting.SettingName).FirstOrDefault();
                        //aktualizacja istniejących rekordów
                        if (layoutInBase != null)
                        {
                            if (userSetting.Value != null)
                            {
                                layoutInBase.Value = userSetting.Value;
                                layoutInBase.Irremovable = userSetting.Irremovable;
                                layoutInBase.LastUsed = userSetting.LastUsed;
                            }
                        }
                        //nowy wpis
                        else
                        {
                            database.Set<CommonUserSetting>().Add(new CommonUserSetting()
                            {
                                UserId = userSetting.UserId,
                                App = userSetting.App,
                                SettingKey = userSetting.SettingKey,
                                SettingName = userSetting.SettingName,
                                LastUsed = userSetting.LastUsed,
                                Irremovable = userSetting.Irremovable,
                                Value = userSetting.Value
                            });
                        }
                        // This per-item commit is what lets the next item's queries find the row
                        // written here.
                        database.SaveChanges();

                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the first row matching the full key taken from userSetting; when none matches,
        /// nothing happens.
        /// </summary>
        public void RemoveSetting(CommonUserSetting userSetting)
        {

            try
            {
                using (var database = new CommonSettingsDbContext())
                {
                    var setting = database.Set<CommonUserSetting>()
                                        .Where(u => u.UserId == userSetting.UserId &&
                                        u.App == userSetting.App &&
                                        u.SettingKey == userSetting.SettingKey &&
                                        u.SettingName == userSetting.SettingName).FirstOrDefault();
                    //kasujemy istniejący rekord
                    if (setting != null)
                    {
                        // Marking the tracked entity Deleted makes the following SaveChanges issue
                        // the delete.
                        database.Entry(setting).State = EntityState.Deleted;
                        database.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the row with this full key, or null when none matches; with duplicate rows,
        /// FirstOrDefault returns only one of them.
        /// </summary>
        public CommonUserSetting ReadSetting(int? userId, string app, string settingKey, string settingName)
        {
            try
            {
                using (var database = new CommonSettingsDbContext())
                {
                    var userSetting = database.Set<CommonUserSetting>().
                                    Where(u => u.UserId == userId &&
                                                 u.App == app &&
                                                 u.SettingKey == settingKey &&
                                                 u.SettingName == settingName)
                                    .FirstOrDefault();

                    return userSetting;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a row of the group whose LastUsed equals lastUsed, or null; no ordering is
        /// applied, so with several matches, as is common for false, the row chosen is unspecified.
        /// </summary>
        public CommonUserSetting ReadSetting(int? userId, string app, string settingKey, bool lastUsed)
        {
            try
            {

                using (var database = new CommonSettingsDbContext())
                {
                    var userSetting = database.Set<CommonUserSetting>().
                                    Where(u => u.UserId == userId &&
                                                 u.App == app &&
                                                 u.SettingKey == settingKey &&
                                                 u.LastUsed == lastUsed)
                                    .FirstOrDefault();

                    return userSetting;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True when at least one row has this full key, with layoutName compared to SettingName;
        /// there is no try block, so errors propagate directly.
        /// </summary>
        public bool CheckSettingExist(int? userId, string app, string settingKey, string layoutName)
        {
            using (var database = new CommonSettingsDbContext())
            {
                return database.Set<CommonUserSetting>()
                       .Where(u => u.UserId == userId && 
                              u.App == app && 
                              u.SettingKey == settingKey && 
                              u.SettingName == layoutName).Count() > 0;
            }
        }

        /// <summary>
        /// Filters on SettingName instead of SettingKey, so it returns rows of every key under this
        /// user and App that share the name; e.g. a name stored under keys K1 and K2 comes back
        /// twice.
        /// </summary>
        public IEnumerable<CommonUserSetting> ReadSettings(int? userId, string app, string settingName)
        {
            try
            {
                using (var database = new CommonSettingsDbContext())
                {
                    // ToList materializes the rows before the context closes; an unmatched query
                    // yields an empty list.
                    var userSetting = database.Set<CommonUserSetting>()
                                              .Select(u => u)
                                              .Where(u => u.UserId == userId && u.App == app && u.SettingName == settingName)
                                              .ToList();

                    return userSetting ?? new List<CommonUserSetting>();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
