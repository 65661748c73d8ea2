using System;
using System.Security.Cryptography;
using Lorvomex.Authorization.Application.Interfaces.Args;

namespace Lorvomex.Authorization.Application.Interfaces
{
/// <summary>
/// Interface que define el servicio para gestionar la clave de integridad (CEK)
/// </summary>
public interface IIntegrityKeyService : IDisposable
{
    /// <summary>
    /// Obtiene o establece la clave de integridad
    /// </summary>
    string IntegrityKey { get; set; }

    /// <summary>
    /// Elimina la clave de integridad almacenada
    /// </summary>
    void Clear();

    /// <summary>
    /// Event that is fired when the integrity key is updated
    /// </summary>
    event EventHandler<IntegrityKeyChangedEventArgs> IntegrityKeyUpdated;
}
}
