/*
 * Validates a phone number by matching its text against one pattern anchored at both ends; null
 * and empty values pass, and any exception counts as invalid.
 */
using System.Text.RegularExpressions;

namespace PrilaDex.Common.Wpf.Validation.Attributes
{
    /// <summary>
    /// Metoda do walidacji  telefonow
    /// </summary>
    public class PhoneAttribute : ValidationAttribute
    {

        public override bool IsValid(object propertyValue)
        {
            bool isCorrect = false;

            if (propertyValue != null)
            {
                if (this.IsValidPhone(propertyValue.ToString()))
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

        public bool IsValidPhone(string phone)
        {
            try
            {

                if (string.IsNullOrEmpty(phone))
                {

                    { return true; }
                }

                string pattern = phone;
                {
                    // The pattern starts with an optional plus and an optional two-digit group
                    // that may sit in parentheses, followed by three digits; the rest of the text
                    // must fit the remaining character classes.
                    Regex regex1 = new Regex(@"^[\+]?([(]?[0-9]{2}[)]?)?[0-9]{3}[-\s\]?[0-9]+[-\s\]?[0-9]*$");
                    return regex1.IsMatch(pattern);
                }
            }
            catch
            {
                return false;
            }
        }

    }
}
