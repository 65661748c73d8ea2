/*
 * Exposes the local clock through IDateTimeWrapper so that the current time can be substituted.
 */
using PrilaDex.Common.Interfaces.StaticDependenciesWrappers.Windows;
using System;

namespace PrilaDex.Common.Tools.StaticDependenciesWrappers.Windows
{
	public class DateTimeWrapper : IDateTimeWrapper
	{
		public DateTime Now => DateTime.Now;
	}
}
