/*
 * Validates a bank account number by removing each configured separator, then requiring digits
 * only, optionally preceded by 'PL' when WithoutIban is false; null and empty values pass.
 */
using System;
using System.Text.RegularExpressions;

namespace PrilaDex.Common.Wpf.Validation.Attributes
{
    /// <summary>
    /// Metoda do walidacji numeru konta z lub bez przedrostka iban.
    /// </summary>
    public class PLBankAccountNumberAttribute : ValidationAttribute
    {
        private string[] separators;
        /// <summary>
        /// True by default, so a 'PL' prefix is rejected unless the caller turns this off.
        /// </summary>
        private bool withoutIban = true;
        public bool WithoutIban
        {
            get { return withoutIban; }
            set { withoutIban = value; }
        }
        public string[] Separators
        {
            get { return separators; }
            set { separators = value; }
        }
        public override bool IsValid(object propertyValue)
        {
            bool isCorrect = false;

            if (propertyValue != null)
            {
                if (this.IsValidAccountNumber(propertyValue.ToString()))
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

        public bool IsValidAccountNumber(string accountNumber)
        {
            try
            {

                if (string.IsNullOrEmpty(accountNumber))
                {

                    { return true; }
                }

                // Example: Separators {" "} with WithoutIban false turn 'PL61 1090 1014' into
                // 'PL6110901014', which matches; with WithoutIban true the same input fails on the
                // letters.
                string pattern = accountNumber;
                if (separators != null)
                {

                    foreach (var item in separators)
                    {
                        pattern = pattern.Replace(item, "");
                    }

                }
                // Both patterns need at least one digit, so input made only of separators, such as
                // a lone space with Separators {" "}, becomes empty and fails.
                if (withoutIban)
                {
                    Regex regex1 = new Regex(@"^[\d]+$");
                    return regex1.IsMatch(pattern);
                }
                Regex regex = new Regex(@"^(PL)?[\d]+$");
                return regex.IsMatch(pattern);
            }
            catch
            {
                return false;
            }
        }

    }
}
