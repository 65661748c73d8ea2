using System;

namespace Lorvomex.Common.Defs.Server;

/// <summary>
///     Parametr wywołania.
/// </summary>
[Serializable]
public class RemoteParameter
{
    /// <summary>
    ///     Wartość parametru.
    /// </summary>
    private object value;

    /// <summary>
    ///     Określa kierunek przesyłania parametru.
    /// </summary>
    private RemoteParameterDirection direction;

    /// <summary>
    ///     Inicjalizuje parametr wywołania.
    /// </summary>
    /// <param name="value">Wartość parametru.</param>
    /// <param name="direction">Kierunek przesyłania parametru.</param>
    public RemoteParameter(object value, RemoteParameterDirection direction)
    {
        this.value = value;
        this.direction = direction;
    }

    /// <summary>
    ///     Inicjalizuje parametr wywołania.
    /// </summary>
    /// <param name="value">Wartość parametru.</param>
    public RemoteParameter(object value) : this(value, RemoteParameterDirection.Input)
    {
    }

    /// <summary>
    ///     Pobiera lub ustawia kierunek przesyłania parametru.
    /// </summary>
    /// <value>Kierunek przesyłania parametru.</value>
    public RemoteParameterDirection Direction
    {
        // Changing the direction also changes whether the RawParameters setter writes back into
        // Value. Input entries are never overwritten there.
        get => direction;
        set => direction = value;
    }

    /// <summary>
    ///     Pobiera lub ustawia wartość parametru.
    /// </summary>
    /// <value>Wartość parametru.</value>
    public object Value
    {
        // The value is stored by reference, so a mutable object stays shared with whoever set it.
        get => this.value;
        set => this.value = value;
    }
}
