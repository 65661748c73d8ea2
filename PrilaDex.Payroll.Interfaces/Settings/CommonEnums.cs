namespace PrilaDex.Payroll.Interfaces
{
    /// <summary>
    /// Enumerations shared by the payroll application.
    /// </summary>
    public static class CommonEnums
    {
        /// <summary>
        /// The edition of the HRsys service (stored, as its number, in the MODE_SMTP setting). The
        /// payroll application's numbering is not in this program: the values follow the order of the
        /// names only.
        /// </summary>
        public enum SumlynEdition
        {
            Small,
            Small_Superv,
        }
    }
}
