/*
 * Exposes the System.Type that an implementer reports for its value member.
 */
using System;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    public interface IValueMemberTypeProvider
    {
        Type ValueMemberType { get; }
    }
}
