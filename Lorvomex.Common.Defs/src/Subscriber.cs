/*
 * Holds one subscriber's settings for context-change delivery: the client handler, a dispatch
 * delay in milliseconds, a priority, a flood-control mode and the subscription whose context it
 * registers. Every constructor overload chains into the five-argument one, filling in zero delay,
 * Normal priority, SingleEvent flood control and the shared subscription. The queue timestamp is
 * set at construction and can be reset through InsertedToQueue, and TimeToDeliver, IsLate and
 * Lifetime all measure from it using CtxTimeProvider. Clone copies every setting, including that
 * timestamp, into a new instance.
 */
using System;
		
namespace Lorvomex.Common.Defs
{
	[Serializable()]
	class Subscriber : System.IDisposable, ICloneable 
	{
		/// <summary>
		/// With a delay of zero, IsDelayed is false for subscribers built without an explicit
		/// delay.
		/// </summary>
		public const int DEFAULT_EVENT_DELAY = 0;
		private int dispatchDelay;
		private SubscriberPriority priority;
		private SubscribersFloodControl floodControl;
		private ContextChangedEvHandler clientHandler;
		/// <summary>
		/// Private event that holds the same handler as clientHandler; Dispose removes it, and
		/// Clone attaches the handler to the copy's own event.
		/// </summary>
		private event ContextChangedEvHandler ElementChanged;
		/// <summary>
		/// timestamp used for deffered notifications
		/// </summary>
		private DateTime insertedToQueue;

		//inner subscription used to register subscriber's context
		[System.Runtime.Serialization.OptionalField(VersionAdded=2)]
		private Subscription subscription = Subscription.Shared;

		#region construction
		/// <summary>
		/// Implements cloning technique - prototype pattern
		/// from <see cref="ICloneable"/>
		/// </summary>
		private Subscriber()
		{
		}

		public Subscriber(Subscription subscription, ContextChangedEvHandler handler, int dispatchDelay, 
			SubscriberPriority subscriberPriority, SubscribersFloodControl floodControl)
		{
			clientHandler = handler;
			ElementChanged += handler;
			this.dispatchDelay = dispatchDelay;
			priority = subscriberPriority;
			this.floodControl = floodControl;
			// Because the clock starts here, TimeToDeliver counts down from the full delay
			// straight away.
			insertedToQueue = CtxTimeProvider.GetDate();
			this.subscription = subscription;
		}

		public Subscriber(ContextChangedEvHandler handler, int dispatchDelay, SubscriberPriority subscriberPriority, SubscribersFloodControl floodControl) 
			: this(Subscription.Shared, handler, dispatchDelay, subscriberPriority, floodControl)
		{
		}

		public Subscriber(ContextChangedEvHandler handler, int dispatchDelay, SubscriberPriority subscriberPriority) 
			:this(handler,dispatchDelay,subscriberPriority,SubscribersFloodControl.SingleEvent)
		{
		}

		public Subscriber(ContextChangedEvHandler handler, int dispatchDelay) :this(handler,dispatchDelay,SubscriberPriority.Normal,
			SubscribersFloodControl.SingleEvent)
		{
		}


		public Subscriber(Subscription subscription, ContextChangedEvHandler handler) :this(subscription,handler,DEFAULT_EVENT_DELAY,SubscriberPriority.Normal,
			  SubscribersFloodControl.SingleEvent)
		{
		}

		public Subscriber(ContextChangedEvHandler handler) :this(handler,DEFAULT_EVENT_DELAY,SubscriberPriority.Normal,
			SubscribersFloodControl.SingleEvent)
		{
		}
		#endregion;

		#region properties

		public bool IsDelayed 
		{
			get
			{
				// Negative delays also count as not delayed.
				return dispatchDelay > 0;
			}
		}

		public bool IsLate
		{
			get
			{
				return this.TimeToDeliver < 0; 
			}
		}

		/// <summary>
		/// Negative value == "is late", so trigger it to execute immediately
		/// </summary>
		public int TimeToDeliver
		{
			get
			{
				// Delay minus the milliseconds elapsed since insertedToQueue: a 500 ms delay
				// queued 200 ms ago gives 300, and one queued 700 ms ago gives -200, which makes
				// IsLate true.
				return (int)(dispatchDelay - CtxTimeProvider.GetDate().Subtract(insertedToQueue).TotalMilliseconds);
			}
		}

		public int DispatchDelay 
		{
			get
			{
				return dispatchDelay;
			}
		}


		/// <summary>
		/// Gets the Subscription object.
		/// </summary>
		public Subscription Subscription
		{
			get
			{
				return subscription;
			}
		}

		public SubscriberPriority Priority 
		{
			get
			{
				return priority;
			}
		}

		public SubscribersFloodControl FloodControl 
		{
			get
			{
				return floodControl;
			}
		}

		public ContextChangedEvHandler ClientHandler 
		{
			get 
			{
				return clientHandler;
			}
		}

		public DateTime InsertedToQueue 
		{
			get
			{
				return insertedToQueue;
			}
			set
			{
				// Resetting this restarts the countdown used by TimeToDeliver and Lifetime.
				insertedToQueue = value;
			}
		}

		public TimeSpan Lifetime 
		{
			get
			{
				return CtxTimeProvider.GetDate().Subtract(insertedToQueue);
			}
		}
#endregion

		public void Dispose()
		{
			// This only detaches the handler from the private event; clientHandler stays set, so
			// ClientHandler still returns it.
			ElementChanged -= clientHandler;
		}

		#region ICloneable Members

		/// <summary>
		/// returns new Subscriber with the same data as original one and the client handler subscribed
		/// </summary>
		/// <returns>clone</returns>
		public object Clone()
		{
			// The empty private constructor applies no defaults and no fresh timestamp, so the
			// clone keeps the source's queue time and the same TimeToDeliver.
			Subscriber sClone = new Subscriber();
            sClone.clientHandler = clientHandler;
            sClone.ElementChanged += clientHandler;
			
			sClone.dispatchDelay = dispatchDelay;
			sClone.priority = priority;
			sClone.floodControl = floodControl;
			sClone.insertedToQueue = insertedToQueue;
			sClone.subscription = this.subscription;
			
			return sClone;

		}

		#endregion
	}
}
