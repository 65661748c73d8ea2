using System;

namespace Lorvomex.Common.Defs.Server;

/// <summary>
///     Reprezentuje wywołanie zdalnego obiektu.
/// </summary>
[Serializable]
internal class RemoteCallData
{
    /// <summary>
    ///     Nazwa metody która ma zostać wywołana.
    /// </summary>
    /// <value>Nazwa metody która ma zostać wywołana.</value>
    private string methodName;

    /// <summary>
    ///     Parametry wywołania.
    /// </summary>
    /// <value>Parametry wywołania.</value>
    private RemoteParameter[] parameters;

    /// <summary>
    ///     Wartość zwrócona przez wywołanie.
    /// </summary>
    private RemoteParameter returnValue;

    /// <summary>
    ///     Stan wywołania.
    /// </summary>
    private RemoteCallState state;

    private string errorMessage;

    /// <summary>
    /// The params array is stored as passed, not copied, so the caller's array and Parameters are
    /// the same object.
    /// </summary>
    public RemoteCallData(string name, params RemoteParameter[] parameters)
    {
        methodName = name;
        this.parameters = parameters;
        // ErrorMessage starts as an empty string, not null.
        errorMessage = string.Empty;
    }

    /// <summary>
    ///     Dostęp do wartości parametrów jako tablicy obiektów wszyskich parametrów.
    /// </summary>
    /// <value>Wartości parametrów.</value>
    internal object[] RawParameters
    {
        get
        {
            // Each call builds a new array in parameter order, so index i matches Parameters[i].
            object[] v = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; ++i) v[i] = parameters[i].Value;
            return v;
        }

        set
        {
            // The array length must match the parameter count exactly. Input parameters keep their
            // value, and only the other directions are overwritten from the same index.
            if (value == null || value.Length != parameters.Length)
                throw new ArgumentException("Tablice parametrów nie zgadzają się");
            for (int i = 0; i < value.Length; ++i)
                if (parameters[i].Direction != RemoteParameterDirection.Input)
                    parameters[i].Value = value[i];
        }
    }

    /// <summary>
    ///     Pobiera nazwę metody którą należy wywołać.
    /// </summary>
    /// <value>Nazwa metody.</value>
    public string Name => methodName;

    /// <summary>
    ///     Pobiera parametry wywołania.
    /// </summary>
    /// <value>Parametry wywołania.</value>
    public RemoteParameter[] Parameters => parameters;

    /// <summary>
    ///     Pobiera lub ustawia wartość zwróconą przez wywołanie.
    /// </summary>
    /// <value>Wartość zwrócona przez wywołanie.</value>
    public RemoteParameter ReturnValue
    {
        get => returnValue;
        set => returnValue = value;
    }

    /// <summary>
    ///     Pobiera lub ustawia stan wywołania.
    /// </summary>
    /// <value>Stan wywołania.</value>
    public RemoteCallState State
    {
        get => state;
        set => state = value;
    }

    public string ErrorMessage
    {
        get => errorMessage;
        set => errorMessage = value;
    }
}
