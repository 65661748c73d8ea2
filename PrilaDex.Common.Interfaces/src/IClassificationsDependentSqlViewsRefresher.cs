using System;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Represents an entity which refreshes sql views which contains any classifications columns.
	/// </summary>
	public interface IClassificationsDependentSqlViewsRefresher
	{
		/// <summary>
		/// Registers sql view classification definition dependency.
		/// </summary>
		/// <param name="viewName">Name of the view.</param>
		/// <param name="classificationDefGuid">The classification definition unique identifier.</param>
		void RegisterSqlViewClassificationDefDependency(string viewName, Guid classificationDefGuid);

		/// <summary>
		/// Registers sql function classification definition dependency.
		/// </summary>
		/// <param name="functionName">Name of the function.</param>
		/// <param name="classificationDefGuid">The classification definition unique identifier.</param>
		void RegisterSqlFunctionClassificationDefDependency(string functionName, Guid classificationDefGuid);
	}
}
