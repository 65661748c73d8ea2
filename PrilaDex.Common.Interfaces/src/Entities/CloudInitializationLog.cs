using System;
using System.ComponentModel.DataAnnotations;

namespace PrilaDex.Common.Interfaces.Entities
{
    /// <summary>
    /// One row per data kind that has been fully processed; a DataName with no row has not
    /// finished.
    /// </summary>
    public class CloudInitializationLog
    {
        /// <summary>
        /// Id of the record in database
        /// </summary>
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Descriptive name of data type, used commonly in Lorvomex Cloud
        /// </summary>
        [Required]
        public string DataName { get; set; }
        /// <summary>
        /// Date of the <b>fully completed</b> processing of the data (sending it to Isolution or synchronizing it)
        /// </summary>
        [Required]
        public DateTime FinishedDate { get; set; }
    }
}
