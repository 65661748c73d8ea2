/*
 * Accepts a property value when it is null, empty, or text that the System.Net.Mail.MailAddress
 * constructor parses without throwing.
 */
using System;
using System.Net.Mail;

namespace PrilaDex.Common.Wpf.Validation.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class EmailAttribute : ValidationAttribute
    {
        public override bool IsValid(object propertyValue)
        {
            bool isCorrect = false;

            if (propertyValue != null)
            {
                // The value is checked through ToString, so non-string values are validated by
                // their text form.
                if (this.IsValidEmail(propertyValue.ToString()))
                {
                    isCorrect = true;
                }
            }
            else
            {
                isCorrect = true;
            }

            return isCorrect;
        }

        public bool IsValidEmail(string email)
        {
            try
            {
                if (string.IsNullOrEmpty(email))
                {
                    return true;
                }

                // The parsed address is discarded; only whether the constructor throws matters,
                // and any exception becomes false.
                new MailAddress(email);
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
