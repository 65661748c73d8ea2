/*
 * Lets a document expose its DocumentPositionIdentity through one read-only property.
 */
using PrilaDex.HandelBusinessLayer.Entities.Documents;

namespace PrilaDex.HandelBusinessLayer.Interfaces.Documents
{
    public interface IIdentifiableDocument
    {
        DocumentPositionIdentity DocumentIdentity { get; }
    }
}
