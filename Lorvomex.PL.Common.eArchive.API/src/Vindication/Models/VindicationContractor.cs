/*
 * Contractor data for vindication: uuid, tax number, company name, street, locality, postal code,
 * email and phone, all as strings.
 */
namespace Lorvomex.PL.Common.eArchive.API.Vindication.Models
{
    public  class VindicationContractor
    {
        public string uuid { get; set; }
        public string taxNumber { get; set; }
        public string companyName { get; set; }
        public string street { get; set; }
        public string locality { get; set; }
        public string postalCode { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
    }
}
