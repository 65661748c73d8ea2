/*
 * Handles exceptions, optionally with an operation title, an owner object and a warning flag. It
 * also accepts resolvers that supply user-facing information.
 */
using System;

namespace PrilaDex.Common.Interfaces
{
	public interface IExceptionHandler
	{
		void HandleException(Exception ex);
		void HandleException(Exception ex, string operationTitle, object owner = null, bool isWarning = false);

		void RegisterUserInfoResolver(IExceptionUserInfoResolver resolver);
	}
}
