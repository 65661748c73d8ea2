using System;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Represents log for the certain exceptions
	/// </summary>
	public interface IExceptionsLog
	{
		/// <summary>
		/// Logs a pipeline exception handling task.
		/// </summary>
		/// <param name="ex">The exception.</param>
		void LogPipelineException(Exception ex);

		/// <summary>
		/// Logs an unhandled exception.
		/// </summary>
		/// <param name="ex">The exception.</param>
		void LogUnhandledException(Exception ex);
	}
}
