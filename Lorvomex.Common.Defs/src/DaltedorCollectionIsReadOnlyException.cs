/*
 * A serializable EVRIVIKException subtype with only a parameterless constructor, adding no data.
 */
using System;

namespace Lorvomex.Common.Defs
{
    [Serializable]
    public class DaltedorCollectionIsReadOnlyException : EVRIVIKException
    {
        public DaltedorCollectionIsReadOnlyException()
            : base()
        {
        }
    }
}
