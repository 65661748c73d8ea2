/*
 * Stores a serialized RegistrationData object as XML text in the licensing key/value table, under
 * one of two fixed keys: a main slot and a temporary slot. Each public get, save or delete method
 * picks its key and passes it to a protected helper. Getters deserialize the row's XML, savers
 * serialize and then upsert, and deletes remove the row. Every database helper opens its own
 * short-lived context from the current connection string, so calls share no state beyond the
 * table.
 */
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Providers;
using PrilaDex.OnlineLicencing.SQL.Infrastructure.DAL;
using PrilaDex.OnlineLicencing.SQL.Infrastructure.Entities;

namespace PrilaDex.OnlineLicencing.SQL.Infrastructure
{
    public class RegistrationDataRepository :
        IRegistrationDataRepository2,
        IRegistrationDataRepository
    {
        private readonly IConnectionStringProvider connectionStringProvider;

        /// <summary>
        /// Fixed row keys that keep the main slot apart from the temporary slot; changing either
        /// leaves rows saved under the old value unreachable.
        /// </summary>
        private readonly string registrationDataKey = "FBBA63D0-8553-4205-A574-26D6CE9CD719";
        private readonly string registrationDataTempKey = "7B60CEFE-5DD7-4DCD-B6F9-5431C80B815A";

        public RegistrationDataRepository(
            IConnectionStringProvider connectionStringProvider)
        {
            this.connectionStringProvider = connectionStringProvider;
        }

        public RegistrationData GetRegistrationData()
        {
            return GetRegistrationDataForKey(registrationDataKey);
        }

        public RegistrationData GetRegistrationDataTemp()
        {
            return GetRegistrationDataForKey(registrationDataTempKey);
        }

        public void SaveRegistrationData(RegistrationData registrationData)
        {
            SaveRegistrationData(registrationDataKey, registrationData);
        }

        public void SaveRegistrationDataTemp(RegistrationData registrationData)
        {
            SaveRegistrationData(registrationDataTempKey, registrationData);
        }

        protected RegistrationData GetRegistrationDataForKey(string key)
        {
            RegistrationData registrationData = null;

            var registrationDataXml = GetRegistrationDataXml(key);

            // A missing row is reported as an empty string, so the method returns null instead of
            // deserializing nothing.
            if (registrationDataXml != string.Empty)
            {
                var serializer = new XmlSerializer(typeof(RegistrationData));
                using (var reader = new StringReader(registrationDataXml))
                {
                    registrationData = (RegistrationData)serializer.Deserialize(reader);
                }
            }
            return registrationData;
        }

        protected void SaveRegistrationData(
            string key,
            RegistrationData registrationData)
        {
            // The serializer is built from the object's runtime type, so a null argument throws
            // before anything is written.
            var serializer = new XmlSerializer(registrationData.GetType());

            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, registrationData);
                SaveRegistrationDataXml(key, writer.ToString());
            }
        }

        /// <summary>
        /// Opens a fresh context for each call and reads the row whose Key matches; Key is the
        /// primary key, so at most one row can match.
        /// </summary>
        protected string GetRegistrationDataXml(string key)
        {
            using (var context = new LicencingDbContext(
                connectionStringProvider.ConnectionString))
            {
                var existing = context.LicencingEntities
                    .FirstOrDefault(i => i.Key == key);

                return existing != null ?
                    existing.Value :
                    string.Empty;
            }
        }

        protected void SaveRegistrationDataXml(
            string key,
            string registrationDataXml)
        {
            using (var context = new LicencingDbContext(
                connectionStringProvider.ConnectionString))
            {
                var existing = context.LicencingEntities
                    .FirstOrDefault(i => i.Key == key);

                // Upsert: when no row has this key a new one is added, otherwise the tracked row's
                // Value is overwritten, and one SaveChanges commits either case.
                if (existing == null)
                {
                    existing = new LicencingEntity()
                    {
                        Key = key
                    };
                    context.LicencingEntities.Add(existing);
                }

                existing.Value = registrationDataXml;

                context.SaveChanges();
            }
        }

        public void DeleteRegistrationData()
        {
            DeleteRegistrationDataXml(registrationDataKey);
        }

        public void DeleteRegistrationDataTemp()
        {
            DeleteRegistrationDataXml(registrationDataTempKey);
        }

        protected void DeleteRegistrationDataXml(string key)
        {
            using (var context = new LicencingDbContext(
                connectionStringProvider.ConnectionString))
            {
                var existing = context.LicencingEntities
                    .FirstOrDefault(i => i.Key == key);

                if (existing != null)
                {
                    context.LicencingEntities.Remove(existing);
                }

                // Deleting a key that has no row changes nothing, and SaveChanges then has nothing
                // to write.
                context.SaveChanges();
            }
        }
    }
}
