/*
 * Service-installer exception built from the fixed Service_OpenProblem resource message and the
 * caller's error code.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.WindowsServices.Utility
{
	[Serializable]
	public class OpenServiceException : FServiceInstallerException
	{
		public OpenServiceException(int errorCode) : base(WinServicesResources.Service_OpenProblem, errorCode)
		{
			
		}
	}
}
