using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Zakres dat Od - Do
    /// </summary>
    [DescriptionAttribute("Zakres dat Od - Do")]
    public  class DateRangeSchemaModel
    {
		/// <summary>
		/// Data Od
		/// </summary>
		[DescriptionAttribute("Data Od")]
		public System.Nullable<System.DateTime> DateFrom
		{ get; set; }
		/// <summary>
		/// Data Do
		/// </summary>
		[DescriptionAttribute("Data Do")]
		public System.Nullable<System.DateTime> DateTo
		{ get; set; }
	}
}
