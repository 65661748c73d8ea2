/*
 * Stores file hub sending options as text rows and rebuilds them into a FileHubSendingSettingsDTO
 * and an optional link expiration day count. Each public method opens and disposes its own context
 * from the injected factory, so calls share nothing else. Both readers load all rows through
 * ReadValues and parse leniently: a missing or bad row yields false, SendAll, null or no day
 * count, not an exception. SaveSettings upserts one row per option in the text forms the readers
 * parse back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Enums;
using PrilaDex.Handel.Dal;
using PrilaDex.Handel.Interfaces.Services;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    /// <summary>
    /// Keeps the file hub settings in the sales database as named values ([HM].[FileHubSettings]: Name = the
    /// option's name, Value = its text). The checkout gives no table for these settings; this one is named after them.
    /// </summary>
    public class FileHubSettingsService : IFileHubSettingsService
    {
        /// <summary>
        /// Row name of the day count; were it equal to a DTO property name, the dictionary
        /// initializer in SaveSettings would throw on the duplicate key.
        /// </summary>
        private const string LinkExpirationDaysName = "LinkExpirationDays";

        private readonly ITradeDbContextFactory tradeDbContextFactory;

        public FileHubSettingsService(ITradeDbContextFactory tradeDbContextFactory)
        {
            this.tradeDbContextFactory = tradeDbContextFactory;
        }

        public FileHubSendingSettingsDTO GetSettings()
        {
            var values = ReadValues();
            // Row names come from nameof, so renaming a DTO property makes rows saved under the
            // old name read as defaults. Enum.TryParse is case-sensitive here, so a stored name in
            // different case falls back to SendAll.
            return new FileHubSendingSettingsDTO
            {
                IncludePdf = ReadBool(values, nameof(FileHubSendingSettingsDTO.IncludePdf)),
                IncludeXml = ReadBool(values, nameof(FileHubSendingSettingsDTO.IncludeXml)),
                SaveUrlLink = ReadBool(values, nameof(FileHubSendingSettingsDTO.SaveUrlLink)),
                AttachmentSendType = values.TryGetValue(nameof(FileHubSendingSettingsDTO.AttachmentSendType), out var sendType)
                    && Enum.TryParse(sendType, out FileHubAttachmentsSendTypeEnum parsed) ? parsed : FileHubAttachmentsSendTypeEnum.SendAll,
                EmailMessage = values.TryGetValue(nameof(FileHubSendingSettingsDTO.EmailMessage), out var message) ? message : null,
                UseAlsoMainEmailAddress = ReadBool(values, nameof(FileHubSendingSettingsDTO.UseAlsoMainEmailAddress)),
                IsPinProtection = ReadBool(values, nameof(FileHubSendingSettingsDTO.IsPinProtection)),
                IsKSeFAttachmentsOnly = ReadBool(values, nameof(FileHubSendingSettingsDTO.IsKSeFAttachmentsOnly)),
                IsAttachmentsDefaultPrivate = ReadBool(values, nameof(FileHubSendingSettingsDTO.IsAttachmentsDefaultPrivate))
            };
        }

        public int? GetLinkExpirationDays()
        {
            var values = ReadValues();
            // NumberStyles.Integer allows surrounding whitespace and a sign: " 30 " gives 30 and
            // "-5" gives -5, while "30.5", "" or a NULL Value give null.
            return values.TryGetValue(LinkExpirationDaysName, out var days) && int.TryParse(days, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed)
                ? parsed
                : null;
        }

        /// <summary>
        /// A null settings throws while the dictionary is built, before any connection opens; a
        /// null day count is stored as NULL and reads back as null.
        /// </summary>
        public void SaveSettings(FileHubSendingSettingsDTO settings, int? linkExpirationDays)
        {
            var values = new Dictionary<string, string>
            {
                { nameof(FileHubSendingSettingsDTO.IncludePdf), settings.IncludePdf.ToString() },
                { nameof(FileHubSendingSettingsDTO.IncludeXml), settings.IncludeXml.ToString() },
                { nameof(FileHubSendingSettingsDTO.SaveUrlLink), settings.SaveUrlLink.ToString() },
                { nameof(FileHubSendingSettingsDTO.AttachmentSendType), settings.AttachmentSendType.ToString() },
                { nameof(FileHubSendingSettingsDTO.EmailMessage), settings.EmailMessage },
                { nameof(FileHubSendingSettingsDTO.UseAlsoMainEmailAddress), settings.UseAlsoMainEmailAddress.ToString() },
                { nameof(FileHubSendingSettingsDTO.IsPinProtection), settings.IsPinProtection.ToString() },
                { nameof(FileHubSendingSettingsDTO.IsKSeFAttachmentsOnly), settings.IsKSeFAttachmentsOnly.ToString() },
                { nameof(FileHubSendingSettingsDTO.IsAttachmentsDefaultPrivate), settings.IsAttachmentsDefaultPrivate.ToString() },
                { LinkExpirationDaysName, linkExpirationDays?.ToString(CultureInfo.InvariantCulture) }
            };

            using (var tradeContext = tradeDbContextFactory.Create())
            {
                foreach (var value in values)
                {
                    // MERGE updates the row with this Name or inserts it; {0} and {1} become
                    // parameters, and null goes as DBNull.Value so SQL NULL is stored. No
                    // transaction spans the loop, so a failure partway leaves earlier rows
                    // written.
                    tradeContext.Database.ExecuteSqlCommand(
                        @"MERGE [HM].[FileHubSettings] AS dst
                          USING (SELECT {0} AS Name, {1} AS Value) AS src (Name, Value)
                          ON (dst.[Name] = src.Name)
                          WHEN MATCHED THEN UPDATE SET [Value] = src.Value
                          WHEN NOT MATCHED THEN INSERT ([Name], [Value]) VALUES (src.Name, src.Value);", value.Key, (object)value.Value ?? DBNull.Value);
                }
            }
        }

        private Dictionary<string, string> ReadValues()
        {
            using (var tradeContext = tradeDbContextFactory.Create())
            {
                // ToList runs the query before the context is disposed; ToDictionary matches names
                // case-sensitively and throws on a duplicate or NULL Name.
                return tradeContext.Database.SqlQuery<FileHubSettingRow>("SELECT s.[Name], s.[Value] FROM [HM].[FileHubSettings] s")
                    .ToList()
                    .ToDictionary(x => x.Name, x => x.Value);
            }
        }

        private static bool ReadBool(Dictionary<string, string> values, string name)
        {
            // A stored "true" or "TRUE" yields true; "yes", "1", NULL or no row yields false.
            return values.TryGetValue(name, out var value) && bool.TryParse(value, out var parsed) && parsed;
        }

        private class FileHubSettingRow
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }
    }
}
