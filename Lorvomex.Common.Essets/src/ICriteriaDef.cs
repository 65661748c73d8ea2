using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree;

namespace Lorvomex.Common.Essets
{
    /// <summary>
    /// Definition for calculation of element set.
    /// </summary>
    public interface ICriteriaDef
    {
        /// <summary>
        /// The identifier.
        /// </summary>
        IIdentifier Id { get; }

        /// <summary>
        /// The name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The attribute type id.
        /// </summary>
        IIdentifier AttributeTypeId { get; }

        /// <summary>
        /// The element kind id.
        /// </summary>
        IIdentifier ElementKindId { get; }

        /// <summary>
        /// The condition.
        /// </summary>
        ICondition Condition { get; }
    }
}
