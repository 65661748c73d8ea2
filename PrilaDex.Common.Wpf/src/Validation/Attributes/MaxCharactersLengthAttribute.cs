/*
 * Limits the length of a value's text after every occurrence of each Exclude string is removed, so
 * separators need not count; null and empty values pass.
 */
using System;

namespace PrilaDex.Common.Wpf.Validation.Attributes
{
    /// <summary>
    /// Maksymalna liczba znaków.
    /// </summary>
    public class MaxCharactersLengthAttribute : ValidationAttribute
    {
        /// <summary>
        /// Substrings are stripped in array order before counting; null means nothing is stripped.
        /// </summary>
        private string[] exclude;
        private int maxLength;
        public string[] Exclude
        {
            get { return exclude; }
            set { exclude = value; }
        }
        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }


        public MaxCharactersLengthAttribute(int maxLength)
        {
            this.maxLength = maxLength;
        }

        public override bool IsValid(object propertyValue)
        {
            bool isCorrect = false;

            if (propertyValue != null)
            {
                if (this.IsValidLength(propertyValue.ToString()))
                {
                    isCorrect = true;
                }
            }
            else // puste pole nie podlega tej walidacji
            {
                isCorrect = true;
            }

            return isCorrect;
        }

        public bool IsValidLength(string accountNumber)
        {
            try
            {

                if (string.IsNullOrEmpty(accountNumber))
                {

                    { return true; }
                }

                // Example: MaxLength 8 with Exclude {" ", "-"} turns '12 34-56 78' into
                // '12345678', eight characters, which passes; one more digit would fail.
                string pattern = accountNumber;
                if (exclude != null)
                {

                    foreach (var item in exclude)
                    {
                        pattern = pattern.Replace(item, "");
                    }

                }
                // The limit is inclusive: exactly MaxLength characters is valid.
                if (pattern.Length > maxLength)
                {
                    return false;
                }


                return true;
            }
            catch
            {
                // Any exception during replacement or counting reports the value as invalid
                // instead of propagating.
                return false;
            }
        }

    }
}
