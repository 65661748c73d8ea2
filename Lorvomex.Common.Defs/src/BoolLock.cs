using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Thread-safe obiekt-wrapper na typ bool.
    /// </summary>
    [ComVisible(false)]
    public class BoolLock : ObjectLock<bool>
    {
        /// <summary>
        /// Kontruktor domyślny. Inicjalizuje
        /// wartość zewnętrzną State na wartość false.
        /// </summary>
        public BoolLock()
            : this(false)
        { }

        /// <summary>
        /// Kontruktor ustawiający wartość początkową
        /// </summary>
        /// <param name="initialState">Wartość początkowa</param>
        public BoolLock(bool initialState)
            : base(initialState)
        { }

        /// <summary>
        /// konwersja implicit typu bool do BoolLock, z właściwą wartością w pole State
        /// </summary>
        /// <param name="value">Wartość początkowa</param>
        [Obsolete("Do zmiany wartości używać property State. Do utworzenia instancji jawnie wołać kontruktor", true)]
        public static implicit operator BoolLock(bool value)
        {
            // Marked obsolete as an error, so any implicit conversion from bool fails to compile.
            // An assignment such as x = true would replace the instance instead of setting State
            // on the shared one.
            return new BoolLock(value);
        }
    }
}
