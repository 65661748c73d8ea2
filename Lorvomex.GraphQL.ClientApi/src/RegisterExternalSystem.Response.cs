/*
 * Reports the outcome of registering an external system as one nullable flag.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik rejestracji systemu zewnętrznego")]
	public class RegisterExternalSystemResponse
	{
		public bool? Result { get; set; }
	}
}
