/*
 * Two-state switch for the service handling KSeF tasks. INACTIVE is 0 and thus the default.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Stan serwisu realizującego zadania w KSeF")]
    public enum CompanyKsefServicesStatusEnum
    {

		        [Description("Nieaktywny")]
        INACTIVE,

        [Description("Aktywny")]
        ACTIVE
    }
}
