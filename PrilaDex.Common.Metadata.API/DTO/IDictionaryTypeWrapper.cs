using System.Collections;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A DTO of a value chosen from a dictionary (the related data of the field).
    /// </summary>
    public interface IDictionaryTypeWrapper<T> : ISimpleTypeWrapper<T>
    {
        IEnumerable DictionaryData { get; }
        string ValueMember { get; }
        string DisplayMember { get; }
        string DisplayValue { get; set; }
        object GetByValue(T value);
        object GetByDisplayValue(string value);
    }
}
