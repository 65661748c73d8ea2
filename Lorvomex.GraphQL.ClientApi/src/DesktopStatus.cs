/*
 * Steps of connecting two applications, from NOT_CONNECTED through waiting for an agent to
 * CONNECTED.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Status połączenia między aplikacjami")]
    public enum DesktopStatus
    {

		        [Description("Nie połączono")]
        NOT_CONNECTED,

        /// <summary>
        /// This member is kept though marked obsolete. Its value 1 holds WAITING_FOR_CONNECTION at
        /// 2 and CONNECTED at 3.
        /// </summary>
        [Description("Tworzona jest infrastruktura do komunikacji")]
        [System.Obsolete("No longer supported.")]
        CREATING_INFRASTRUCTURE,

        [Description("Oczekiwanie na podłączenie agenta")]
        WAITING_FOR_CONNECTION,

        [Description("Połączono")]
        CONNECTED
    }
}
