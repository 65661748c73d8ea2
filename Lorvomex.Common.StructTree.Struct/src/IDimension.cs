using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Interfejs reprezentujący grupę atrybutów dla wymiaru - elementy tej grupy widzimy na w widoku klasyfikacji.
    /// </summary>
    public interface IDimAttribute : ICopyFrom, IIdentifiable
    {
        string Name
        {
            get;
        }
        string Symbol
        {
            get;
        }
        /// <summary>
        /// Wartość atrybutu - jeżeli atrybut jest wartością wymiaru, jej wartością jest Guid wymiaru, wpp. wartość czytana jest z odpowiedniego pola tabeli wymiaru
        /// </summary>
        Guid Value { get; }
        /// <summary>
        /// Links the attribute back to its owning dimension, which is needed when the attribute's
        /// Value is that dimension's Guid.
        /// </summary>
        IIdentifier DimensionId
        {
            get;
        }
    }
    /// <summary>
    /// Interfejs wymiaru, reprezentujący główny "model" klasyfikacji
    /// </summary>
    public interface IDimension : IIdentifiable, ICopyFrom
    {
        string Name
        {
            get;
            set;
        }
        string Symbol
        {
            get;
            set;
        }
        /// <summary>
        /// An array: implementations assign it as a whole, and changing elements in place may go
        /// unnoticed by change tracking.
        /// </summary>
        IDimAttribute[] DimAttributes
        {
            get;
            set;
        }
        /// <summary>
        /// Identifies the kind of element the dimension draws its values from.
        /// </summary>
        IIdentifier ElementKind
        {
            get;
            set;
        }
        /// <summary>
        /// informuje jakim typem wartości zarządza wymiar - przy odpowiedniej implementacji aplikacja kliencka zaczytuje wymiar jako odpowiedniego CLR typu
        /// </summary>
        Type DimCLRType
        {
            get;
            set;
        }
    }
}
