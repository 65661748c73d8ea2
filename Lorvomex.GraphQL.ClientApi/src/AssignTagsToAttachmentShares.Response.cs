/*
 * Wraps the tag-to-share assignment records returned by the operation in a single collection
 * property, which is null until assigned.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji przypisania tagów do udostępnienia")]
	public class AssignTagsToAttachmentSharesResponse
	{
		[Description("Lista przypisanych tagów")]
		public ICollection<AttachmentShareTagAssignment> AttachmentShareTagAssignments { get; set; }
	}
}
