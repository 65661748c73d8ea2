/*
 * Holds the identifiers of refreshed invoices. Each entry may itself be null.
 */
using System.Collections.Generic;
using System;

namespace Lorvomex.GraphQL.ClientApi
{
	public class RefreshedInvoicesListType
	{
		public ICollection<Guid?> Result { get; set; }
	}
}
