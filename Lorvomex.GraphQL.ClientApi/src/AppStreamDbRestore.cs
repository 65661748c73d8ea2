using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Restore record of a backup. AppStreamDbBackup refers back to its restores, so filling both
    /// sides creates a serialization loop under Newtonsoft.Json's default settings.
    /// </summary>
    public class AppStreamDbRestore
    {
        /**
     * <summary>
     * Id kopii zapasowej
     * </summary>
     */
        public AppStreamDbBackup AppStreamDbBackup { get; set; }

        /**
     * <summary>
     * Id kopii zapasowej
     * </summary>
     */
        public System.Guid? AppStreamDbBackupId { get; set; }

        /**
     * <summary>
     * Id zadania
     * </summary>
     */
        public System.Guid? TaskId { get; set; }

        /**
     * <summary>
     * Status żądania backup bazy licencji
     * </summary>
     */
        public AppStreamBackupStatus? Status { get; set; }

        /**
     * <summary>
     * Unikalny Id rekordu
     * </summary>
     */
[Description(@"Unikalny Id rekordu")]
        public Guid? Id { get; set; }

        /**
     * <summary>
     * Data utworzenia rekordu
     * </summary>
     */
[Description(@"Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }

        /**
     * <summary>
     * E-mail użytkownika, który utworzył rekord
     * </summary>
     */
[Description(@"E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }

        /**
     * <summary>
     * Data modyfikacji rekordu
     * </summary>
     */
[Description(@"Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }

        /**
     * <summary>
     * E-mail użytkownika, który zmodyfikował rekord
     * </summary>
     */
[Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }
}
