namespace PrilaDex.Administration.Interfaces.Models
{
    /// <summary>
    /// Data for the company page of the wizard.
    /// </summary>
    public interface ICompanyDataModel : ICompanyData
    {
        /// <summary>
        /// Field for older version of PrilaDex.Administration.Interfaces.Models.ICompanyDataModel interface.
        /// </summary>
        string CompanyName { get; set; }

        string ShortCompanyName { get; set; }

        string NIP { get; set; }

        /// <summary>
        /// LicenceNumber is used only when CompanyLicenced is true.
        /// </summary>
        bool CompanyLicenced { get; set; }

        string LicenceNumber { get; set; }

        string AdminName { get; set; }

        string AdminPassword { get; set; }

        string ErrorMessage { get; set; }

        /// <summary>
        /// LicenceRegistrationError is kept apart from ErrorMessage so licence problems are shown
        /// separately.
        /// </summary>
        string LicenceRegistrationError { get; set; }

		/// <summary>
		/// Contribution value needed for design Accident Insurance indexes.
		/// </summary>
		double AccidentInsuranceContribution { get; set; }
        
    }
}
