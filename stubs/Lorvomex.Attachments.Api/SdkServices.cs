// Stand-in for the helper services of the maker's attachments SDK (Lorvomex.Attachments.Api.Sdk) that
// PrilaDex.Common.Business.Infrastructure's ApiSdkInitializer registers in the container: the clock, the HTTP client factory, the
// company connection strings handed to the service (plain and encrypted), the service's public key
// and the encryptor built on it. Nothing in the repository calls their members, so they hold none;
// the connection-string contract is the one PrilaDex.Common.Business.Infrastructure's ConnectionStringProvider implements.
namespace Lorvomex.Attachments.Api.Sdk
{
    /// <summary>
    /// The connection strings the SDK asks the application for.
    /// </summary>
    public enum ConnectionStringKind
    {
        Company,
        System
    }

    /// <summary>
    /// Gives the SDK the application's connection string of the asked kind.
    /// </summary>
    public interface IConnectionStringProvider
    {
        string GetConnectionString(ConnectionStringKind kind);
    }

    public interface IDateTimeProvider
    {
    }

    public class DateTimeProvider : IDateTimeProvider
    {
    }

    public interface IAttachmentsApiHttpClientFactory
    {
    }

    public class AttachmentsApiHttpClientFactory : IAttachmentsApiHttpClientFactory
    {
    }

    public interface IEncryptedConnectionStringProvider
    {
    }

    public class EncryptedConnectionStringProvider : IEncryptedConnectionStringProvider
    {
    }

    /// <summary>
    /// The public key of the attachments service, read from the service.
    /// </summary>
    public interface IPublicKeyProvider
    {
        System.Threading.Tasks.Task<string> PublicKey { get; }
    }

    /// <summary>
    /// Stand-in: the maker's service is not here, so there is no key to read; the task never gives one.
    /// </summary>
    public class PublicKeyProvider : IPublicKeyProvider
    {
        public System.Threading.Tasks.Task<string> PublicKey
        {
            get
            {
                return System.Threading.Tasks.Task.FromException<string>(
                    new System.InvalidOperationException("Usługa załączników nie jest dostępna."));
            }
        }
    }

    public interface IAsymmetricEncryptor
    {
    }

    public class AsymmetricEncryptor : IAsymmetricEncryptor
    {
        public AsymmetricEncryptor(string publicKey)
        {
        }
    }
}
