using System.Collections.Generic;
using Lorvomex.Authorization.Application.Interfaces;

namespace Lorvomex.Authorization.Application.Interfaces
{
/// <summary>
/// Interface que define la configuración de Azure B2C necesaria para la autenticación
/// </summary>
public interface IAzureB2CConfiguration
{
    /// <summary>
    /// Identificador de la aplicación cliente registrada en Azure B2C
    /// </summary>
    string ClientId { get; }
    
    /// <summary>
    /// Dominio del cliente (para crear la uri del authority y demás URLs)
    /// </summary>
    string AuthenticationDomain { get; } 
    
    /// <summary>
    /// Nombre del tenant de Azure B2C (para crear la uri del authority y demás URLs)
    /// </summary>
    string TenantName { get; } 
    
    /// <summary>
    /// Política de registro e inicio de sesión (para crear la uri del authority y demás URLs)
    /// </summary>
    string PolicySignUpSignIn { get; }

    /// <summary>
    /// Obtiene la lista de scopes por defecto
    /// </summary>
    IEnumerable<string> DefaultScopes { get; }

    /// <summary>
    /// Tipo de token a solicitar
    /// </summary>
    string TokenType { get; }

    /// <summary>
    /// Authority URL para autenticación con Azure B2C
    /// </summary>
    string Authority { get; }

    /// <summary>
    /// URI de redirección para completar la autenticación
    /// </summary>
    string RedirectUri { get; }

    /// <summary>
    /// Dominio de las API para construir URLs de consulta
    /// </summary>
    string ApiDomain { get; }

    /// <summary>
    /// Lookups keyed by application name; HasApplication lets callers check a name before asking
    /// for its scope or domain.
    /// </summary>
    string GetApplicationScope(string applicationName);
    string GetApplicationDomain(string applicationName);
    IEnumerable<string> GetAvailableApplications();
    bool HasApplication(string applicationName);
    /// <summary>
    /// Resolves a URL for a named function; which name each call expects is set by the
    /// implementation and configuration.
    /// </summary>
    string GetAzFunctionUrl(string functionName);
}
}
