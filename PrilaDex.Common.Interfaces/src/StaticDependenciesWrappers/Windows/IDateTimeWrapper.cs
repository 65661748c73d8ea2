/*
 * Instance property Now, in the same shape as the static DateTime.Now.
 */
using System;

namespace PrilaDex.Common.Interfaces.StaticDependenciesWrappers.Windows;

public interface IDateTimeWrapper
{
  DateTime Now { get; }
}
