using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Essets
{
    /// <summary>
    /// Definice e-setu (za kterym stoji tato definice).
    /// Hlavni podstata e-setu (tzn. definice na kterou setu metoda KeyValues() z IESetItem tak,
    /// aby vratila pole hodnot, ktere jsou treba pro udrzovani
    /// vztahu atributu).
    /// </summary>
    public interface IESetDefinition : IIdentifiable
    {
        /// <summary>
        /// Get structtree Id.
        /// </summary>
        IIdentifier TreeId { get; }
        /// <summary>
        /// ESet name
        /// </summary>
        string ESetName { get; }
    }
}
