/*
 * Returns the identifier of the added tag, or null when none was assigned.
 */
using System.ComponentModel;
using System;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji wykonania operacji dodawania taga")]
	public class AddTagForCurrentCompanyResponse
	{
		public Guid? TagId { get; set; }
	}
}
