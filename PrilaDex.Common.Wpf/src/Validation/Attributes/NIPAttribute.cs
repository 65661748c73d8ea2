/*
 * Checks the layout of a Polish tax identifier: null and empty values pass, and other text must
 * match one of three digit layouts.
 */
using System;
using System.Text.RegularExpressions;

namespace PrilaDex.Common.Wpf.Validation.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class NIPAttribute : ValidationAttribute
    {
        public override bool IsValid(object propertyValue)
        {
            bool isCorrect = false;

            if (propertyValue != null)
            {
                if (!string.IsNullOrEmpty(propertyValue.ToString()))
                {
                    if (this.IsValidNIP(propertyValue.ToString()))
                    {
                        isCorrect = true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                isCorrect = true;
            }

            return isCorrect;
        }


        public bool IsValidNIP(string email)
        {
            try
            {
                // Accepted layouts are ten plain digits or dashed groups 3-3-2-2 or 3-2-2-3, e.g.
                // '1234567890', '123-456-78-90' and '123-45-67-890'; spaces or other separators
                // fail.
                Regex regex = new Regex(@"^((\d{3}-\d{3}-\d{2}-\d{2})|(\d{3}-\d{2}-\d{2}-\d{3})|(\d{10}))$");
                Match match = regex.Match(email);

                // Each accepted layout already has at least ten characters.
                if (!match.Success || email.Length < 10)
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
