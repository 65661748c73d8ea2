/*
 * Code and description of one licence validation error, with typed value equality.
 */
using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    public class ValidationError : IEquatable<ValidationError>
    {
        public ValidationError() { }

        public ValidationError(string description, string code)
        {
            Desctiption = description;
            Code = code;
        }

        /// <summary>
        /// Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Desctiption { get; set; }

        /// <summary>
        /// Two errors are equal when both description and code match ordinally. If the same field
        /// is null on both sides, that field counts as equal.
        /// </summary>
        public bool Equals(ValidationError other)
        {
            return string.Equals(this.Desctiption, other.Desctiption) && string.Equals(this.Code, other.Code);
        }
    }
}
