using System;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Element that tells itself apart from others of its kind, e.g. which list an event is for.
    /// </summary>
    public interface IUniqueElement
    {
        /// <summary>
        /// Identifier of this element.
        /// </summary>
        Guid UniqueId { get; }
    }
}
