// The obsolete dimension interface of classification definitions (CExtDimension implements it; ExtDimensions lists are copied into IClasificationDimension lists), written from its callers.
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Interfejs wymiaru klasyfikacji (dawna postać IClasificationDimension)
    /// </summary>
    [Obsolete("Proszę używać interfejsu IClasificationDimension")]
    [ObsoleteFrom("14.0.0.0")]
    public interface IExtDimension : IClasificationDimension
    {
    }
}
