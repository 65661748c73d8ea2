/*
 * Lists the states of a backup job, each with a Polish label in a Description attribute. Members
 * without explicit values number from zero, so CREATED is 0 and CANCELLED is 4.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("AppStream statusy kopii zapasowej")]
    public enum AppStreamBackupStatus
    {

		        [Description("Zadanie zlecone")]
        CREATED,

        [Description("W trakcie wykonywania")]
        IN_PROGRESS,

        [Description("Zakończone z sukcesem")]
        SUCCESS,

        [Description("Zakończone z błedem")]
        ERROR,

        [Description("Anulowane")]
        CANCELLED
    }
}
