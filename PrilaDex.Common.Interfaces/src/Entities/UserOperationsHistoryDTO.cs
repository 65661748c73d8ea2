/*
 * Two shapes of one user operation history record. One is an entity class in the Entities
 * namespace with settable properties only. The other is a DTO in the UserOperationsHistory
 * namespace that also offers a constructor filling every field at once. Both use the same property
 * names and types, so values map one to one between them.
 */
using System;

namespace PrilaDex.Common.Interfaces.Entities
{
    public class UserOperationsHistoryCardIndex
    {
        public int Id { get; set; }

        public DateTime? CreateDate { get; set; }

        public string UserName { get; set; }

        public string Category { get; set; }

        public string OperationType { get; set; }

        public string DataType { get; set; }

        public string RegistrationNumber { get; set; }

        public string Number { get; set; }

        public string Shortcut { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string ModuleCode { get; set; }

        public int? ObjectId { get; set; }

        public int? RokId { get; set; }

        public string Catalog { get; set; }
        public string Source { get; set; }
    }
}

namespace PrilaDex.Common.Interfaces.UserOperationsHistory
{
    public class UserOperationsHistoryCardIndexDTO
    {
        public UserOperationsHistoryCardIndexDTO() { }

        /// <summary>
        /// The parameters share their names with the properties, which is why each assignment needs
        /// this. CreateDate and ObjectId come in as non-nullable values, so this constructor never
        /// leaves them null. YearID is optional and goes into RokId; leaving it out leaves RokId
        /// null.
        /// </summary>
        public UserOperationsHistoryCardIndexDTO(int Id, string UserName, string Category, string OperationType, string DataType, string RegistrationNumber, string Number, string Shortcut, string Name, string Description, string ModuleCode, DateTime CreateDate, int ObjectId, string Catalog, string Source, int? YearID = null)
        {
            this.Id = Id;
            this.UserName = UserName;
            this.Category = Category;
            this.OperationType = OperationType;
            this.DataType = DataType;
            this.RegistrationNumber = RegistrationNumber;
            this.Number = Number;
            this.Shortcut = Shortcut;
            this.Name = Name;
            this.Description = Description;
            this.ModuleCode = ModuleCode;
            this.CreateDate = CreateDate;
            this.ObjectId = ObjectId;
            this.Catalog = Catalog;
            RokId = YearID;
            // A null Source is stored as an empty string, so DTOs built here never carry a null
            // Source. Every other string is stored exactly as passed, null included. The
            // parameterless constructor leaves Source null.
            this.Source = (Source is null) ? "" : Source;
        }

        public int Id { get; set; }
        public DateTime? CreateDate { get; set; }
        public string UserName { get; set; }
        public string Category { get; set; }
        public string OperationType { get; set; }
        public string DataType { get; set; }
        public string RegistrationNumber { get; set; }
        public string Number { get; set; }
        public string Shortcut { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ModuleCode { get; set; }
        public int? ObjectId { get; set; }
        public int? RokId { get; set; }
        public string Catalog { get; set; }
        public string Source { get; set; }
    }
}
