using System;

namespace Lorvomex.Common.Defs.Server
{
	/// <summary>
	/// Marks a method as callable through the remote calls server.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	public class RemoteMethodAttribute : Attribute
	{
	}
}
