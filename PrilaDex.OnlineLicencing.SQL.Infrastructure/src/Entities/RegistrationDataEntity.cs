/*
 * Maps one row of the Common.RegistrationDataEntities table, which has the same shape: a string
 * primary key and a required Value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PrilaDex.OnlineLicencing.SQL.Infrastructure.Entities
{
    [Table("RegistrationDataEntities", Schema = "Common")]
    public class RegistrationDataEntity
    {
        [Key]
        [Column(Order = 1)]
        public string Key { get; set; }

        [Column(Order = 2)]
        [Required]
        public string Value { get; set; }
    }
}
