/*
 * An element of a dictionary, as the element repository returns it. ExtendedAttributes holds
 * StructTree IExAttribute values. GetElements lets a caller skip reading them, so the array may
 * then be left unfilled.
 */
using System;
using Lorvomex.Common.StructTree.Struct;

namespace PrilaDex.Common.Business.Interfaces.Dictionaries.DTO
{
    /// <summary>
    /// An element of a dictionary, with its extended attributes.
    /// </summary>
    public class DictionaryElement
    {
        public int Id { get; set; }

        public Guid Guid { get; set; }

        /// <summary>
        /// The owning dictionary's Id. Unlike CmnDictionaryElement, this type does not carry the
        /// dictionary's Guid.
        /// </summary>
        public int DictionaryId { get; set; }

        public string Shortcut { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string AccountNo { get; set; }

        public int Position { get; set; }

        public bool IsActive { get; set; }

        public IExAttribute[] ExtendedAttributes { get; set; }
    }
}
