/*
 * A non-generic, COM-hidden shorthand for DaltedorCollectionWithEvents<object>, forwarding only
 * its parameterless constructor.
 */
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Defs
{
    [ComVisible(false)]
    public class DaltedorCollectionWithEvents : DaltedorCollectionWithEvents<object>
    {
        public DaltedorCollectionWithEvents()
            : base()
        {
        }
    }
}
