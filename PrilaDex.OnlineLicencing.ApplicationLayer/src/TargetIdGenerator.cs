using System;
using PrilaDex.OnlineLicencing.Interfaces;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    /// <summary>
    /// TargetIds are GUIDs in their "D" text form (as the predefined and programmer TargetIds are);
    /// each call gives a new one.
    /// </summary>
    public class TargetIdGenerator : ITargetIdGenerator
    {
        public string GetNewTargetId()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
