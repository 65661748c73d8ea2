/*
 * Maps one row of the Common.LicencingEntities key/value table, with the string Key as primary key
 * and a required Value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PrilaDex.OnlineLicencing.SQL.Infrastructure.Entities
{
    [Table("LicencingEntities", Schema = "Common")]
    public class LicencingEntity
    {
        [Key]
        [Column(Order = 1)]
        public string Key { get; set; }

        [Column(Order = 2)]
        [Required]
        public string Value { get; set; }
    }
}
