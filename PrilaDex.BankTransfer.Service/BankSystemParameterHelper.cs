using System;
using System.Collections.Generic;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Check of a bank system's format parameters before they are used or saved.
    /// </summary>
    public static class BankSystemParameterHelper
    {
        /// <summary>
        /// Checks the given parameters: a value must fit its type (a yes/no value for bool, a name of the enum for an
        /// enum type), then the format checks them itself. Each parameter's ErrorText is set to its error or null.
        /// Returns true when none has an error. Without a format only the types are checked.
        /// </summary>
        public static bool ApplyBankSystemParameters(IBankFormat bankFormat, List<BankSystemParameter> bankSystemParameters)
        {
            if (bankSystemParameters == null)
                return true;

            bool valid = true;
            foreach (BankSystemParameter parameter in bankSystemParameters)
            {
                parameter.ErrorText = null;
                if (String.IsNullOrEmpty(parameter.Value) || parameter.Type == null)
                    continue;

                bool boolValue;
                if (parameter.Type == typeof(bool) && !Boolean.TryParse(parameter.Value, out boolValue))
                    parameter.ErrorText = "Wartość musi być wartością Tak/Nie";
                else if (parameter.Type.IsEnum && Array.IndexOf(Enum.GetNames(parameter.Type), parameter.Value) < 0)
                    parameter.ErrorText = "Wartość spoza listy dozwolonych wartości";

                if (parameter.ErrorText != null)
                    valid = false;
            }

            if (valid && bankFormat != null)
                valid = bankFormat.ValidateParameters(bankSystemParameters);

            return valid;
        }
    }
}
