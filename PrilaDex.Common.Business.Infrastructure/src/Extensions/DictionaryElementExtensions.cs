/*
 * Copies a Lorvomex IElement into a new business DictionaryElement, taking both the integer and
 * the GUID part of its Id, using the element kind's integer id as DictionaryId and mapping Active
 * to IsActive; the remaining fields carry across by name.
 */
using PrilaDex.Common.Business.Interfaces.Dictionaries.DTO;
using Lorvomex.Common.StructTree.Struct;

namespace PrilaDex.Common.Business.Infrastructure.Extensions
{
    public static class DictionaryElementExtensions
    {
        public static DictionaryElement ToElement(this IElement cmnElement)
        {
            return new DictionaryElement
            {
                Id = cmnElement.Id.IntId,
                Guid = cmnElement.Id.GuidId,
                Title = cmnElement.Title,
                AccountNo = cmnElement.AccountNo,
                Description = cmnElement.Description,
                DictionaryId = cmnElement.ElementKind.IntId,
                IsActive = cmnElement.Active,
                Position = cmnElement.Position,
                Shortcut = cmnElement.Shortcut,
                ExtendedAttributes = cmnElement.ExtendedAttributes
            };
        }
    }
}
