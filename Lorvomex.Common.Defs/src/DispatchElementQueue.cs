/*
 * A time-ordered queue of dispatch elements, kept in a sorted list keyed by tick count, with a
 * manual-reset event that is signalled while it holds elements. In immediate mode the key is the
 * insertion time; in delayed mode it is the insertion time plus the client's dispatch delay. Get
 * and Peek take the smallest key, so consumers can wait on QueueNotEmptyEvent and then take
 * elements in due-time order. Put, Get, Peek and DeleteElementIfContainsClient lock the queue
 * itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Lorvomex.Common.Defs
{
	internal class DispatchElementQueue : IEnumerable<DispatchElement>, IEnumerable
	{
		private DispatchQueueWorkMode mode;

		/// <summary>
		/// Keys are unique ticks; an element whose time is already taken moves up one tick at a
		/// time, which keeps the order of arrival.
		/// </summary>
		private SortedList<long, DispatchElement> queueList = new SortedList<long, DispatchElement>();

		private ManualResetEventEx queueNotEmptyEvent = new ManualResetEventEx();

		public DispatchElementQueue(DispatchQueueWorkMode queueMode)
		{
			mode = queueMode;
		}

		public void Put(DispatchElement element)
		{
			lock (this)
			{
				lock (element)
				{
					// Stamps the insertion time on the element's client before the key is chosen.
					element.Client.InsertedToQueue = CtxTimeProvider.GetDate();
					try
					{
						switch (mode)
						{
						case DispatchQueueWorkMode.WorkAsImmediateQueue:
						{
							long key;
							// Walks up from the time until a free key is found, so two elements at
							// tick T get the keys T and T+1.
							for (key = element.Client.InsertedToQueue.Ticks; queueList.ContainsKey(key); key++)
							{
							}
							queueList.Add(key, element);
							break;
						}
						case DispatchQueueWorkMode.WorkAsDelayedQueue:
						{
							long key;
							// Example: a 250 ms delay adds 2,500,000 ticks, so an element inserted
							// at tick T sorts at T+2,500,000, after anything due earlier.
							for (key = element.Client.InsertedToQueue.Add(TimeSpan.FromMilliseconds(element.Client.DispatchDelay)).Ticks; queueList.ContainsKey(key); key++)
							{
							}
							queueList.Add(key, element);
							break;
						}
						default:
							throw new ContextException(EVRIVIKUtility.FormatString("Unimplemented queue work mode: {0}", mode));
						}
					}
					finally
					{
						// Runs even for an unknown mode, so the event still reflects elements
						// already queued; a failed Set is raised as an internal exception.
						if (queueList.Count > 0 && !queueNotEmptyEvent.Set())
						{
							throw new EVRIVIKInternalCommonDefsException("this.notEmptySynchro.Set() failed");
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes and returns the earliest element, or null when the queue is empty. The finally
		/// block resets the event once the queue is empty, so waiters block again.
		/// </summary>
		public DispatchElement Get()
		{
			lock (this)
			{
				try
				{
					if (queueList.Count > 0)
					{
						DispatchElement result = queueList.Values[0];
						queueList.RemoveAt(0);
						return result;
					}
					return null;
				}
				finally
				{
					if (queueList.Count == 0)
					{
						queueNotEmptyEvent.Reset();
					}
				}
			}
		}

		public WaitHandle QueueNotEmptyEvent => queueNotEmptyEvent;

		/// <summary>
		/// Returns the earliest element without removing it, or null when the queue is empty.
		/// </summary>
		public DispatchElement Peek()
		{
			lock (this)
			{
				if (queueList.Count > 0)
				{
					return queueList.Values[0];
				}
				return null;
			}
		}

		/// <summary>
		/// Compares each element's client handler target with the client by reference and removes
		/// every match; a null client matches nothing. The index advances only when nothing was
		/// removed, because a removal shifts later elements down.
		/// </summary>
		public bool DeleteElementIfContainsClient(object client)
		{
			if (client == null)
			{
				return false;
			}
			lock (this)
			{
				int removed = 0;
				for (int i = 0; i < queueList.Values.Count;)
				{
					DispatchElement dispatchElement = queueList.Values[i];
					if (dispatchElement.Client.ClientHandler.Target == client)
					{
						queueList.RemoveAt(queueList.IndexOfValue(dispatchElement));
						removed++;
					}
					else
					{
						i++;
					}
				}
				return removed > 0;
			}
		}

		public int Count => queueList.Count;

		public IEnumerator<DispatchElement> GetEnumerator()
		{
			return queueList.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return queueList.Values.GetEnumerator();
		}

		/// <summary>
		/// Collects the wait handles of queued elements whose arguments name this element's key and
		/// its owner context.
		/// </summary>
		internal List<WaitHandle> ReturnWaitHandles(IContextElement contextElement)
		{
			List<WaitHandle> list = new List<WaitHandle>();
			foreach (DispatchElement value in queueList.Values)
			{
				if (value.Arguments.Key == contextElement.Key && value.Arguments.Context == contextElement.Owner.Name)
				{
					list.Add(value.WaitHandle);
				}
			}
			return list;
		}

		/// <summary>
		/// Collects the wait handles of queued elements whose arguments name this context, whatever
		/// the key.
		/// </summary>
		internal List<WaitHandle> ReturnWaitHandles(IContext context)
		{
			List<WaitHandle> list = new List<WaitHandle>();
			foreach (DispatchElement value in queueList.Values)
			{
				if (value.Arguments.Context == context.Name)
				{
					list.Add(value.WaitHandle);
				}
			}
			return list;
		}
	}
}
