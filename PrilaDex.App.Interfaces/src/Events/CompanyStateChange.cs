namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Represents the possible states of lifecycle of a company.
    /// </summary>
    public enum CompanyStateChange : short
    {
        /// <summary>
        /// nothing
        /// </summary>
        Undef,

        /// <summary>
        /// The opening state.
        /// </summary>
        Opening,

        /// <summary>
        /// The opened state.
        /// </summary>
        Opened,

        /// <summary>
        /// The closind state.
        /// </summary>
        Closing,

        /// <summary>
        /// The closed state.
        /// </summary>
        Closed,

        /// <summary>
        /// No company is identified yet: pooled views are read only.
        /// </summary>
        IdenificationNoCompanyREADONLY,

        /// <summary>
        /// The identified company has changed: pooled views are made anew.
        /// </summary>
        IdenificationCompanyCHANGED
    }
}
