namespace PrilaDex.HandelBusinessLayer.Entities.Documents
{
    /// <summary>
    /// Identity of a document position (IIdentifiableDocument.DocumentIdentity).
    /// </summary>
    public class DocumentPositionIdentity
    {
    }
}
