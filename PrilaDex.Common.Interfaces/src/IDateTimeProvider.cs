using System;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Abstraction over time so that the application date can be supplied from outside.
	/// </summary>
	public interface IDateTimeProvider
	{
		/// <summary>
		/// Returns Minimum DateTime for using it as default value, for example
		/// </summary>
		DateTime Minimum { get; }

		/// <summary>
		/// Returns Maximum DateTime for using it as default value, for example
		/// </summary>
		DateTime Maximium { get; }

		/// <summary>
		/// Returns current date and time of application often in its "Date manager service"
		/// </summary>
		DateTime Now { get; }
	}
}
