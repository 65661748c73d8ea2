using System;
using System.Collections.Generic;
using PrilaDex.Tools;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// Meters a step of the metadata layer with the program's performance meter; the operation's
    /// details are joined with commas into the meter parameter ("Read,/Invoice").
    /// </summary>
    public sealed class PerformanceMeterMAScope : IDisposable
    {
        private readonly PerformanceMeterScope scope;

        public PerformanceMeterMAScope(string operation, params string[] details)
        {
            var parameter = details == null ? null : string.Join(",", details);
            if (!PerformanceMeterMA.IsExcluded(operation, parameter))
                scope = new PerformanceMeterScope(operation, parameter);
        }

        public void Dispose()
        {
            scope?.Dispose();
        }
    }

    /// <summary>
    /// Operations (with their parameter) that the metadata layer leaves out of the metering.
    /// </summary>
    public static class PerformanceMeterMA
    {
        private static readonly HashSet<Tuple<string, string>> excluded = new HashSet<Tuple<string, string>>();

        public static void Exclude(string operation, string parameter)
        {
            lock (excluded)
                excluded.Add(Tuple.Create(operation, parameter));
        }

        public static bool IsExcluded(string operation, string parameter)
        {
            lock (excluded)
                return excluded.Contains(Tuple.Create(operation, parameter));
        }
    }
}
