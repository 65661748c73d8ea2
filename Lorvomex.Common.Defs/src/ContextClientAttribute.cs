/*
 * A class-level attribute, repeatable and inherited, that describes a subscription: which context
 * name and key to watch and which client property it concerns. It also carries a dispatch delay,
 * priority and flood-control setting, which default to the default context name, zero delay,
 * normal priority and multiple events.
 */
using System;

namespace Lorvomex.Common.Defs
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class ContextClientAttribute : Attribute
	{
		public string ContextName { get; set; } = "EVRIVIKReservedDefaultContextName";

		public string ContextKey { get; set; } = "";

		public string ClientProperty { get; set; } = "";

		public int DispatchDelay { get; set; }

		public SubscriberPriority Priority { get; set; } = SubscriberPriority.Normal;

		public SubscribersFloodControl FloodControl { get; set; } = SubscribersFloodControl.MultipleEvents;

		/// <summary>
		/// Sets only the key and the property, so the other settings keep their initializer
		/// defaults.
		/// </summary>
		public ContextClientAttribute(string contextKey, string clientProperty)
		{
			ContextKey = contextKey;
			ClientProperty = clientProperty;
		}

		public ContextClientAttribute(IContextKey contextKey, string clientProperty, int dispatchDelay, SubscriberPriority priority, SubscribersFloodControl floodControl)
		{
		}
	}
}
