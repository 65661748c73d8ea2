/*
 * Holds the data for creating an organization as ordinary auto-properties, so unlike the
 * attribute-backed argument classes nothing here goes into the inherited attributes dictionary.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class CreateOrganizationOperationArgs: ExecuteEArchiveOperationArgs
    {
        public String Nip {get; set;}
        public String CompanyName {get; set;}
        public String FirstName {get; set;}
        public String LastName {get; set;}
        public String PhoneNumber {get; set;}
        public String AddressLine {get; set;}
        public String ZipCode {get; set;}
        public String City {get; set;}
        public String State {get; set;}
        public String Country {get; set;}

        /// <summary>
        /// Takes nine values: State has no parameter and stays null until set directly, and the
        /// inherited id stays 0.
        /// </summary>
        public CreateOrganizationOperationArgs(String nip,String name, String firstName, String lastName, String phoneNumber, String addressline, String zipCode, String city, String country)
        {
            Nip = nip;
            CompanyName = name;
            FirstName = firstName;
            LastName = lastName;
            PhoneNumber = phoneNumber;
            AddressLine = addressline;
            ZipCode = zipCode;
            City = city;
            Country = country;
        }
    }
}
