using System;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A DTO of a collection element: its items are elements named collectionElementName, wrapped
    /// by DTOs of type collectionElementType.
    /// </summary>
    public interface ICollectionTypeWrapper : IMetadataDTOWrapper
    {
        Type collectionElementType { get; }
        string collectionElementName { get; }
        int Count { get; }
        T Get<T>(int index) where T : IMetadataDTOWrapper;
    }
}
