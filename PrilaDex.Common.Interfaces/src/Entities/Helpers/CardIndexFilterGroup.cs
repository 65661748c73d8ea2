/*
 * Wraps a string label as a value object: two groups are equal when their Value strings match, and
 * implicit conversions let groups and strings stand in for each other. Three shared instances hold
 * the predefined groups.
 */
using System;

namespace PrilaDex.Common.Interfaces.Entities.Helpers
{
    public class CardIndexFilterGroup : IEquatable<CardIndexFilterGroup>
    {
        private string value;

        public static CardIndexFilterGroup Current { get; } = new CardIndexFilterGroup("Bieżące");
        public static CardIndexFilterGroup Custom { get; } = new CardIndexFilterGroup("Własne");
        public static CardIndexFilterGroup LinkFilterGroup { get; } = new CardIndexFilterGroup("Wybór");

        public string Value 
        {
            get => value;
            // A null label is stored as an empty string, so a group built through the public
            // constructor never holds a null Value.
            private set => this.value = value ?? string.Empty;
        }

        private CardIndexFilterGroup() { }

        public CardIndexFilterGroup(string value)
        {
            Value = value;
        }

        public static implicit operator CardIndexFilterGroup(string value)
        {
            return value == null ? null : new CardIndexFilterGroup(value);
        }

        public static implicit operator string(CardIndexFilterGroup group)
        {
            return group?.Value;
        }

        public bool Equals(CardIndexFilterGroup other)
        {
            // Casting to object keeps the null test from calling the overloaded == operator, which
            // would lead back into Equals.
            if ((object)other == null) return false;

            if ((object)this == other) return true;

            return Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            if ((object)this == obj) return true;

            return (obj.GetType() == GetType()) && Equals((CardIndexFilterGroup)obj);
        }

        public override int GetHashCode() => Value?.GetHashCode() ?? 0;

        /// <summary>
        /// The static object.Equals returns true for two nulls and false for one null, and
        /// otherwise calls the virtual Equals(object).
        /// </summary>
        public static bool operator ==(CardIndexFilterGroup left, CardIndexFilterGroup right) => Equals(left, right);

        public static bool operator !=(CardIndexFilterGroup left, CardIndexFilterGroup right) => !Equals(left, right);

        public override string ToString() => Value;
    }
}
