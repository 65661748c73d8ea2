using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Lorvomex.Authorization.Application.Interfaces
{
/// <summary>
/// Interface que define el servicio de autenticación basado en Microsoft Identity
/// </summary>
public interface IAuthenticationService : IDisposable
{
    /// <summary>
    /// Inicia el proceso de autenticación para obtener acceso
    /// </summary>
    /// <param name="cancellationToken">Token para cancelar la operación</param>
    /// <returns>Resultado de la autenticación</returns>
    Task<CloudAuthenticationResult> LoginAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Inicia el proceso de autenticación específico con scopes específicos
    /// </summary>
    /// <param name="scopes">Alcances a solicitar en la autenticación</param>
    /// <param name="cancellationToken">Token para cancelar la operación</param>
    /// <returns>Resultado de la autenticación</returns>
    Task<CloudAuthenticationResult> LoginAsync(IEnumerable<string> scopes, CancellationToken cancellationToken = default);

    /// <summary>
    /// Obtiene el token de acceso para las API configuradas
    /// </summary>
    /// <param name="scopes">Ámbitos específicos que se desean incluir (opcional)</param>
    /// <param name="cancellationToken">Token para cancelar la operación</param>
    /// <returns>Token de acceso o null si no se pudo obtener</returns>
    Task<string> GetAccessTokenAsync(IEnumerable<string>? scopes, CancellationToken cancellationToken = default);

    /// <summary>
    /// Obtiene el token de acceso para un ámbito específico
    /// </summary>
    /// <param name="applicationName">Ámbito de la aplicación (como "auth.account", "users API", etc.)</param>
    /// <param name="cancellationToken">Token para cancelar la operación</param>
    /// <returns>Token de acceso o null si no se pudo obtener</returns>
    Task<string?> GetAccessTokenForApplicationAsync(string applicationName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Verifica si el usuario está autenticado actualmente
    /// </summary>
    Task<bool> IsAuthenticatedAsync();

    /// <summary>
    /// Obtiene el nombre del usuario actual
    /// </summary>
    Task<string> GetCurrentUserNameAsync();

    /// <summary>
    /// Cierra la sesión del usuario
    /// </summary>
    Task LogoutAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Obtiene la lista de aplicaciones disponibles
    /// </summary>
    /// <returns>Lista de ámbitos disponibles</returns>
    IEnumerable<string?> GetAvailableApplications();
}
}
