/*
 * Join record linking one Invoice to one Tag, with its own id and created and modified stamps.
 * Invoice holds a collection of these records, so the two types refer to each other.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class InvoiceTags
    {
		/// <summary>
		/// This reference points back to the Invoice whose InvoiceTags collection holds this
		/// record.
		/// </summary>
		[DescriptionAttribute("")]
		public global::Lorvomex.GraphQL.ClientApi.Invoice Invoice
		{ get; set; }
		[DescriptionAttribute("")]
		public global::Lorvomex.GraphQL.ClientApi.Tag Tag
		{ get; set; }
		[DescriptionAttribute("")]
		public System.Nullable<System.Guid> Id
		{ get; set; }
		[DescriptionAttribute("")]
		public System.Nullable<System.DateTime> CreatedAt
		{ get; set; }
		[DescriptionAttribute("")]
		public System.String CreatedBy
		{ get; set; }
		[DescriptionAttribute("")]
		public System.Nullable<System.DateTime> ModifiedAt
		{ get; set; }
		[DescriptionAttribute("")]
		public System.String ModifiedBy
		{ get; set; }
	}
}
