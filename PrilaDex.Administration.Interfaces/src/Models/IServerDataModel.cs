/*
 * Server step of the wizard: the operation kind it serves, the server, the database, user
 * credentials, the logging and settings checkboxes, and an error message.
 */
namespace PrilaDex.Administration.Interfaces.Models
{
    public interface IServerDataModel : ICompanyData
    {
        ServerDataType ServerDataType { get; set; }

        string ServerName { get; set; }

        string UserName { get; set; }

        string DatabaseName { get; set; }

        string UserPassword { get; set; }

        bool LoggingChecked { get; set; }

        bool SettingsChecked { get; set; }

        string ErrorMessage { get; set; }
    }
}
