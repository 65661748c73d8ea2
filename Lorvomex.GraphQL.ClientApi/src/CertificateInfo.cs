/*
 * Describes one certificate by id, type and text, and lists the companies tied to it as
 * AssignedCompany records.
 */
using System.ComponentModel;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class CertificateInfo
    {
		public System.Nullable<System.Guid> Id
		{ get; set; }
		public System.Nullable<CertificateType> CertificateType
		{ get; set; }
		public System.String Description
		{ get; set; }
		/// <summary>
		/// The collection has no initializer, so it stays null until assigned and must be checked
		/// before iterating.
		/// </summary>
		public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AssignedCompany> AssignedCompanies
		{ get; set; }
	}
}
