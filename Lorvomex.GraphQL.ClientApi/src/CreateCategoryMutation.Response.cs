/*
 * Returns a nullable done flag together with the created category's identifier.
 */
using System;

namespace Lorvomex.GraphQL.ClientApi
{
	public class CreateCategoryMutationResponse
	{
		public bool? IsDone { get; set; }

		public Guid? NewCategoryId { get; set; }
	}
}
