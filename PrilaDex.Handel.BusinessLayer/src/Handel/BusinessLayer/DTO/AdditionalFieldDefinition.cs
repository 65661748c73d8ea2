/*
 * Carries the definition of one additional field as flat auto-properties, pairing each related
 * record's integer id with its Guid and adding order and display flags; nothing here computes or
 * validates values.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO
{
    using System;

    public class AdditionalFieldDefinition
    {
        public int ClasificationId { get; set; }

        public Guid ClasificationGuid { get; set; }

        public int ClasificationDefId { get; set; }

        public Guid ClasificationDefGuid { get; set; }

        public int DimensionId { get; set; }

        public Guid DimensionGuid { get; set; }

        public string DimensionSymbol { get; set; }

        public string DimensionName { get; set; }

        public string DimensionType { get; set; }

        public int Order { get; set; }

        public bool IsActive { get; set; }

        public bool IsVisible { get; set; }

        public bool IsRequired { get; set; }

        public bool IsFavorite { get; set; }

        public string Configuration { get; set; }

        /// <summary>
        /// Nullable, so a field with no dictionary leaves this as null instead of holding a
        /// placeholder id.
        /// </summary>
        public int? DictionaryId { get; set; }
    }
}
