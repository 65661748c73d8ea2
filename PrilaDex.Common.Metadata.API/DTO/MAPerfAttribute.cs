using System;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// Marks a method of the metadata layer whose runs the performance meter reports (as PerformanceMeterMAScope
    /// does for a step); it carries no data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class MAPerfAttribute : Attribute
    {
    }
}
