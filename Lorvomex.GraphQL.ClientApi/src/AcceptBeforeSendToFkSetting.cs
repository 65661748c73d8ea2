/*
 * Holds two optional yes/no flags, each null until a value is assigned.
 */
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class AcceptBeforeSendToFkSetting
    {
		public System.Nullable<System.Boolean> IsActive
		{ get; set; }
		public System.Nullable<System.Boolean> CanAcceptOwn
		{ get; set; }
	}
}
