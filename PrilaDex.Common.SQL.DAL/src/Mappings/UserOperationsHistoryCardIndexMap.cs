/*
 * Configures the UserOperationsHistoryCardIndex entity for Common.UserOperationsHistory and
 * converts it to and from its DTO. The two MapCardIndex overloads copy the same sixteen members
 * field by field. A member added to either class must be added to both overloads, or it will not
 * survive a round trip through the repository.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.UserOperationsHistory;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.SQL.DAL.Mappings
{
    public class UserOperationsHistoryCardIndexMap : EntityTypeConfiguration<UserOperationsHistoryCardIndex>
    {
        public UserOperationsHistoryCardIndexMap()
        {
            this.ToTable("UserOperationsHistory", "Common");
            this.HasKey(f => f.Id);
            this.Property(f => f.CreateDate).HasColumnName("CreateDate");
            // Text columns are capped at 255 characters. Description, ObjectId and RokId have no
            // facets here and keep EF defaults.
            this.Property(f => f.UserName).HasMaxLength(255);
            this.Property(f => f.Category).HasMaxLength(255);
            this.Property(f => f.OperationType).HasMaxLength(255);
            this.Property(f => f.DataType).HasMaxLength(255);
            this.Property(f => f.RegistrationNumber).HasMaxLength(255);
            this.Property(f => f.Number).HasMaxLength(255);
            this.Property(f => f.Shortcut).HasMaxLength(255);
            this.Property(f => f.Name).HasMaxLength(255);
            this.Property(f => f.ModuleCode).HasMaxLength(255);
            this.Property(f => f.Catalog).HasMaxLength(255);
            this.Property(f => f.Source).HasMaxLength(255);
        }

        /// <summary>
        /// Converts an entity to a DTO for reads. The input must not be null because every member
        /// is read directly. A new DTO is returned, unattached to any context.
        /// </summary>
        public static UserOperationsHistoryCardIndexDTO MapCardIndex(UserOperationsHistoryCardIndex input)
        {
            return new UserOperationsHistoryCardIndexDTO()
            {
                Id = input.Id,
                CreateDate = input.CreateDate,
                UserName = input.UserName,
                Category = input.Category,
                OperationType = input.OperationType,
                DataType = input.DataType,
                RegistrationNumber = input.RegistrationNumber,
                Number = input.Number,
                Shortcut = input.Shortcut,
                Name = input.Name,
                Description = input.Description,
                ModuleCode = input.ModuleCode,
                ObjectId = input.ObjectId,
                RokId = input.RokId,
                Catalog = input.Catalog,
                Source = input.Source
            };
        }

        /// <summary>
        /// Converts a DTO to an entity. The new entity is not tracked; Save either copies its
        /// values onto a loaded row or adds it as a new one.
        /// </summary>
        public static UserOperationsHistoryCardIndex MapCardIndex(UserOperationsHistoryCardIndexDTO input)
        {
            return new UserOperationsHistoryCardIndex()
            {
                Id = input.Id,
                CreateDate = input.CreateDate,
                UserName = input.UserName,
                Category = input.Category,
                OperationType = input.OperationType,
                DataType = input.DataType,
                RegistrationNumber = input.RegistrationNumber,
                Number = input.Number,
                Shortcut = input.Shortcut,
                Name = input.Name,
                Description = input.Description,
                ModuleCode = input.ModuleCode,
                ObjectId = input.ObjectId,
                RokId = input.RokId,
                Catalog = input.Catalog,
                Source = input.Source
            };
        }
    }
}
