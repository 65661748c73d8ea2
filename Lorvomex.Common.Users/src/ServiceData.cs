/*
 * ServiceData adds nothing to LoginData; it only gives it a separate type.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
	public class ServiceData:LoginData
	{
		public ServiceData()
		{
		}
	}
}
