namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Providers
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using PrilaDex.OnlineLicencing.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces.Entities;
    using PrilaDex.OnlineLicencing.SQL.Infrastructure.DAL;
    using PrilaDex.OnlineLicencing.SQL.Infrastructure.Entities;

    /// <summary>
    /// Keeps the database's TargetInfo as serialized XML in the licencing key/value table (as the
    /// registration data is kept). The TargetIdChanged event is raised only by the overload that is
    /// asked to notify, which the tools that replace the TargetId use.
    /// </summary>
    public class TargetInfoProvider : ITargetInfoProvider
    {
        private const string targetInfoKey = "TargetInfo";

        private readonly PrilaDex.OnlineLicencing.Interfaces.Providers.IConnectionStringProvider connectionStringProvider;
        private readonly XmlSerializer serializer = new XmlSerializer(typeof(TargetInfo));

        public TargetInfoProvider(PrilaDex.OnlineLicencing.Interfaces.Providers.IConnectionStringProvider connectionStringProvider)
        {
            this.connectionStringProvider = connectionStringProvider;
        }

        public event EventHandler<TargetIdChangedEventArgs> TargetIdChanged;

        public ITargetInfoProvider Self => this;

        /// <summary>
        /// Returns null while no TargetInfo is stored.
        /// </summary>
        public TargetInfo GetTargetInfo()
        {
            using (var context = new LicencingDbContext(connectionStringProvider.ConnectionString))
            {
                var row = context.LicencingEntities.FirstOrDefault(i => i.Key == targetInfoKey);
                if (row == null)
                {
                    return null;
                }
                using (var reader = new StringReader(row.Value))
                {
                    return (TargetInfo)serializer.Deserialize(reader);
                }
            }
        }

        public void SetTargetInfo(TargetInfo targetInfo)
        {
            SetTargetInfo(targetInfo, false);
        }

        /// <summary>
        /// Stores the TargetInfo; with <paramref name="notify"/> raises TargetIdChanged (old and new
        /// TargetId) after the write.
        /// </summary>
        public void SetTargetInfo(TargetInfo targetInfo, bool notify)
        {
            string oldTargetId;
            using (var context = new LicencingDbContext(connectionStringProvider.ConnectionString))
            {
                var row = context.LicencingEntities.FirstOrDefault(i => i.Key == targetInfoKey);
                oldTargetId = null;
                if (row == null)
                {
                    row = new LicencingEntity() { Key = targetInfoKey };
                    context.LicencingEntities.Add(row);
                }
                else
                {
                    using (var reader = new StringReader(row.Value))
                    {
                        oldTargetId = ((TargetInfo)serializer.Deserialize(reader)).TargetId;
                    }
                }

                using (var writer = new StringWriter())
                {
                    serializer.Serialize(writer, targetInfo);
                    row.Value = writer.ToString();
                }
                context.SaveChanges();
            }

            if (notify)
            {
                TargetIdChanged?.Invoke(this, new TargetIdChangedEventArgs(oldTargetId, targetInfo.TargetId));
            }
        }
    }
}
