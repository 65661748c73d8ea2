/*
 * Returns the modified tag's identifier, name and active state, each of which may be null.
 */
using System.ComponentModel;
using System;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik modyfikacji taga")]
	public class UpdateTagForCurrentCompanyResponse
	{
		public Guid? TagId { get; set; }

		public string Name { get; set; }

		public bool? IsActive { get; set; }
	}
}
