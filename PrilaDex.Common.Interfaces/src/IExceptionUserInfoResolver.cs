/*
 * Says whether it applies to an exception, and returns user-facing text for that exception.
 */
using System;

namespace PrilaDex.Common.Interfaces
{
	public interface IExceptionUserInfoResolver
	{
		bool CanResolve(Exception ex);
		string GetUserInfo(Exception ex);
	}
}
