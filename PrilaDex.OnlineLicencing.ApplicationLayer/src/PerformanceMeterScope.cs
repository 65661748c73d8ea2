/*
 * Creating a scope raises the static Constructed event so a listener can read its Operation and
 * Parameter and attach to Disposed, which fires when the scope is disposed.
 */
using System;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    public class PerformanceMeterScope : IDisposable
    {
        public static event Action<PerformanceMeterScope> Constructed;
        public event Action Disposed;

        public string Operation { get; set; }
        public string Parameter { get; set; }

        public PerformanceMeterScope(object obj, string operation, string parameter = null)
            : this(string.Join(".", new[] {obj.GetType().Name, operation}), parameter) { }

        public PerformanceMeterScope(string operation, string parameter = null)
        {
            Operation = operation;
            Parameter = parameter;

            // Raised only after both properties are set, so handlers see the final values.
            Constructed?.Invoke(this);
        }

        public void Dispose()
        {
            Disposed?.Invoke();
        }
    }
}
