/*
 * Checks that a company name contains at least three letters or digits, counting Polish diacritic
 * letters; a null value passes.
 */
using System;
using System.Text.RegularExpressions;

namespace PrilaDex.Common.Wpf.Validation.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class CompanyNameAttribute : ValidationAttribute
    {
        public override bool IsValid(object propertyValue)
        {
            bool isCorrect = false;

            if (propertyValue != null)
            {

                // The value is checked through ToString, so non-string properties are judged by
                // their text.
                if (this.IsValidCompanyName(propertyValue.ToString()))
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

        public bool IsValidCompanyName(string companyName)
        {
            try
            {
                // The three characters may sit anywhere in the text, so 'A & B & C' passes while
                // 'A&B', with only two, fails; any exception is reported as invalid.
                Regex regex = new Regex(@"(.*[a-zA-ZąćęłńóśźżĄĆĘŁŃÓŚŹŻ0-9]+.*[a-zA-ZąćęłńóśźżĄĆĘŁŃÓŚŹŻ0-9]+.*[a-zA-ZąćęłńóśźżĄĆĘŁŃÓŚŹŻ0-9]+.*)$");
                Match match = regex.Match(companyName);

                if (!match.Success || companyName.Length < 3)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
