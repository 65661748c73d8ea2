using System;

namespace PrilaDex.App.Interfaces.Links
{
    /// <summary>
    /// A control that a frame refers to by a fixed id (the id of the child form in the frame that
    /// opened it).
    /// </summary>
    public interface ILinkIdProvider
    {
        Guid ControlId { get; }
    }
}
