/*
 * Answers the SDK's connection-string requests from the application's database provider: the
 * Company kind maps to the company database string and the System kind to the administration
 * database string.
 */
using Lorvomex.Attachments.Api.Sdk;

namespace PrilaDex.Common.Business.Infrastructure.AttachmentsCore
{
    public class ConnectionStringProvider: IConnectionStringProvider
    {
        private readonly Database.Interfaces.IConnectionStringProvider _connectionStringProvider;

        public ConnectionStringProvider(Database.Interfaces.IConnectionStringProvider connectionStringProvider)
        {
            _connectionStringProvider = connectionStringProvider;
        }

        public string GetConnectionString(ConnectionStringKind kind)
        {
            switch (kind)
            {
                case ConnectionStringKind.Company:
                    return _connectionStringProvider.ConnectionString;
                case ConnectionStringKind.System:
                    return _connectionStringProvider.AdministrationConnectionString;
                default:
                    // Any other kind yields an empty string rather than an exception.
                    return "";
            }
        }
    }
}
