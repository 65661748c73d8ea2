using System;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Bazowa klasa argumentów zdarzeń aplikacji
    /// </summary>
    [Serializable]
    public class EVRIVIKEventArgs : EventArgs
    {
    }
}
