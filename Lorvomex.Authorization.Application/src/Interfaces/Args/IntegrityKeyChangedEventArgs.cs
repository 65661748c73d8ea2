using System;
using Lorvomex.Authorization.Application.Interfaces.Args;

namespace Lorvomex.Authorization.Application.Interfaces.Args
{
/// <summary>
/// Event arguments for when the integrity key is updated
/// </summary>
public class IntegrityKeyChangedEventArgs : EventArgs
{
    /// <summary>
    /// Gets the new integrity key
    /// </summary>
    public string? NewKey { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="IntegrityKeyChangedEventArgs"/> class
    /// </summary>
    public IntegrityKeyChangedEventArgs(string? newKey)
    {
        // NewKey may be null, for example when the key is cleared, so handlers must allow for
        // that.
        NewKey = newKey;
    }
}
}
