using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Generic scalar: Value is untyped, so callers cast it according to what the scalar stores.
    /// </summary>
    public interface IScalar
    {
        IIdentifier Id
        {
            get;
            set;
        }
        object Value
        {
            get;
            set;
        }
        DateTime Added
        {
            get;
            set;
        }
        /// <summary>
        /// Read-only: the owner is fixed when the scalar is created.
        /// </summary>
        string Owner
        {
            get;
        }
    }
}
