/*
 * Holds a saved card-index filter definition and gives it a total ordering, so lists of filters
 * sort by entity type, then sort order, then name, then Id. The typed CompareTo does all the
 * comparing. The object overload only screens out null, the same reference and wrong types before
 * handing over to it.
 */
using PrilaDex.Common.Interfaces.Entities.Helpers;
using System;
using System.Diagnostics;

namespace PrilaDex.Common.Interfaces.Entities
{
    [DebuggerDisplay(@"Id={" + nameof(Id) + "}, Name={" + nameof(Name) + "}, Group={" + nameof(FilterGroupValue) + "}, Type={" + nameof(FilterType) + "}")]
    public class CardIndexFilter : IComparable<CardIndexFilter>, IComparable
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string FilterFields { get; set; }
        public string EntityType { get; set; }
        public bool Irremovable { get; set; }
        public CardIndexFilterGroup FilterGroup { get; set; }
        public int SortOrder { get; set; }

        /// <summary>
        /// Yields null when FilterGroup is null, so a filter without a group still works and shows
        /// Group=null in the debugger display.
        /// </summary>
        public string FilterGroupValue => FilterGroup?.Value;
        public CardIndexFilterType FilterType { get; set; }

        public static readonly int CustomFilterGroupSortOrderValue = 65000;

        public int CompareTo(CardIndexFilter other)
        {
            // If other is not a valid object reference, this instance is greater.
            if (other is null)
            {
                return 1;
            }

            // If the objects are the same reference, return 0.
            if(ReferenceEquals(this, other))
            {
                return 0;
            }

            // If the objects have different EntityType, compare EntityType first
            var compareEntityTypeResult = String.Compare(EntityType, other.EntityType, StringComparison.InvariantCultureIgnoreCase);
            if(compareEntityTypeResult != 0)
            {
                return compareEntityTypeResult;
            }

            // Than compare SortOrder
            var compareSortOrderResult = SortOrder.CompareTo(other.SortOrder);
            if (compareSortOrderResult != 0)
            {
                return compareSortOrderResult;
            }
            
            // Compare Name then
            var compareNameResult = String.Compare(Name, other.Name, StringComparison.InvariantCultureIgnoreCase);
            if (compareNameResult != 0)
            {
                return compareNameResult;
            }

            // Finally compare Id
            return Id.CompareTo(other.Id);
        }
        public int CompareTo(object obj)
        {
            // A null object ranks below this instance, the same as in the typed overload, so both
            // overloads sort nulls first.
            if (obj == null) return 1;

            if (ReferenceEquals(this, obj))
            {
                return 0;
            }

            // Any object that is not a CardIndexFilter cannot be ranked against a filter and
            // throws instead of returning a value.
            if (!(obj is CardIndexFilter other))
            {
                throw new ArgumentException("Object must be of type CardIndexFilter");
            }

            return CompareTo(other);
        }
    }
}
