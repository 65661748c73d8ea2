/*
 * Holds a set of Participant items, with TotalCount stored apart from Items. The two values need
 * not equal each other.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class ParticipantSet
    {
		public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.Participant> Items
		{ get; set; }
		public System.Nullable<System.Int64> TotalCount
		{ get; set; }
	}
}
