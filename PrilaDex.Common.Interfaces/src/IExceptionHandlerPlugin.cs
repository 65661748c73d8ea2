/*
 * A plugin that says whether it can handle an exception, handles it, and reports whether a message
 * is shown.
 */
using System;

namespace PrilaDex.Common.Interfaces
{
	public interface IExceptionHandlerPlugin
	{
		bool ShowMessage { get; }
		bool CanHandle(Exception exception);
		void Handle(Exception exception);
	}
}
