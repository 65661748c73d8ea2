using System.ComponentModel;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Data from Salesforce Account to be returned in CreateNewOrganization response
    /// for pre-filling the organization creation form.
    /// </summary>
    [Description("Data from Salesforce Account to be returned in CreateNewOrganization response\r\nfor pre-filling the organization creation form.")]
    public class SalesforceAccountInfo
    {
        /// <summary>
        /// NIP (Tax Identification Number) from Salesforce Account
        /// </summary>
        [Description("NIP (Tax Identification Number) from Salesforce Account")]
        public string Nip{ get; set; }

        /// <summary>
        /// Account name from Salesforce
        /// </summary>
        [Description("Account name from Salesforce")]
        public string Name{ get; set; }

        /// <summary>
        /// Street address from Salesforce Account
        /// </summary>
        [Description("Street address from Salesforce Account")]
        public string Street{ get; set; }

        /// <summary>
        /// City from Salesforce Account
        /// </summary>
        [Description("City from Salesforce Account")]
        public string City{ get; set; }

        /// <summary>
        /// Postal code from Salesforce Account
        /// </summary>
        [Description("Postal code from Salesforce Account")]
        public string PostalCode{ get; set; }

        /// <summary>
        /// Country from Salesforce Account
        /// </summary>
        [Description("Country from Salesforce Account")]
        public string Country{ get; set; }

        /// <summary>
        /// Indicates if the account is an accounting office (Biuro Rachunkowe)
        /// </summary>
        [Description("Indicates if the account is an accounting office (Biuro Rachunkowe)")]
        public bool? IsBr{ get; set; }
    }
}
