using System;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// One setting of a bank system's format, edited in the bank system's parameter grid.
    /// </summary>
    public class BankSystemParameter
    {
        /// <summary>
        /// Label of the parameter in the grid.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Type of the value: bool gives a check box, string a text cell, an enum a list of its names.
        /// </summary>
        public Type Type { get; set; }

        /// <summary>
        /// Description of the parameter.
        /// </summary>
        public string Info { get; set; }

        /// <summary>
        /// Current value, as text.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Value the format proposes; restored when the format of the bank system changes.
        /// </summary>
        public string ValueDefault { get; set; }

        /// <summary>
        /// Value last saved; restored when changes are rejected.
        /// </summary>
        public string ValueLast { get; set; }

        /// <summary>
        /// Error of the last check of the value; null when it passed.
        /// </summary>
        public string ErrorText { get; set; }
    }
}
