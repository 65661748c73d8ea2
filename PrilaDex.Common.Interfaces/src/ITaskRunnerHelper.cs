/*
 * Starts actions or value-returning functions as tasks, either immediately or after a delay, each
 * taking an optional TaskScheduler that defaults to null.
 */
using System;
using System.Threading.Tasks;

namespace PrilaDex.Common.Interfaces;

public interface ITaskRunnerHelper
{
  Task Run(Action action, TaskScheduler taskScheduler = null);

  Task RunAfter(TimeSpan delay, Action action, TaskScheduler taskScheduler = null);

  Task<T> Run<T>(Func<T> function, TaskScheduler taskScheduler = null);

  Task<T> RunAfter<T>(TimeSpan delay, Func<T> function, TaskScheduler taskScheduler = null);
}
