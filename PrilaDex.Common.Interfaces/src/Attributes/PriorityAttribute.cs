/*
 * Attaches one integer priority to a class. AllowMultiple is false, so a class takes at most one,
 * and the value is fixed at construction.
 */
using System;

namespace PrilaDex.Common.Interfaces.Attributes
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class PriorityAttribute : Attribute
	{
		public PriorityAttribute(int priority)
		{
			Priority = priority;
		}

		public int Priority { get; private set; }
	}
}
