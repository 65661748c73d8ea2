/*
 * Delivers progress changes to registered handlers on a background task instead of on the caller's
 * thread. OnProgressChanged slows down bursts of calls, queues each event argument under a lock,
 * and creates and starts one delivery task the first time it runs. That task polls the queue and
 * passes each argument to every handler until the scope is disposed. DoWork asks the supplied
 * delegate whether work should go on.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Collections;
using Lorvomex.Common.Resources;
using System.Runtime.CompilerServices;

namespace Lorvomex.Common.Defs
{
	public class ImportExportScope : OperationProgressScope
	{
		private Task runTask = null;
		private CanDoWork doWrkDelegate = null;
		private bool disposed = false;

		private Queue<ProgressChangedEventArgs> argsQueue = new Queue<ProgressChangedEventArgs>();

		protected ImportExportScope(string scopeName, double steps, CanDoWork doWrkDelegate)
             : base(scopeName, steps)
         {
             this.doWrkDelegate = doWrkDelegate;
         }

		/// <summary>
		/// Returns true when no delegate was given or when the delegate throws, so work stops only
		/// when the delegate explicitly answers false.
		/// </summary>
		public bool DoWork
		{
			get
			{
				if (doWrkDelegate == null)
				{
					return true;
				}
				try
				{
					return doWrkDelegate();
				}
				catch
				{
					return true;
				};
			}
		}

		protected override void OnProgressChanged(ProgressChangedEventArgs e)
		{
			// If this call comes less than 10 ms after the previous one (for example 4 ms), it
			// sleeps MinDelay before queueing.
			if (new TimeSpan(DateTime.Now.Ticks - this.lastChange.Ticks).TotalMilliseconds < 10)
			{
				Thread.Sleep(MinDelay);
			}
			lastChange = DateTime.Now;
			lock (argsQueue)
			{
				argsQueue.Enqueue(e);
			}
			// Later calls only add to the queue and reuse the task created here.
			if (runTask == null)
			{
				runTask = new Task(() =>
				{
					// Polls every 20 ms while the queue is empty; arguments wait in the queue
					// while no handlers are registered.
					while (!disposed)
					{
						if (argsQueue.Count == 0)
						{
							if (disposed)
							{
								break;
							}
							Thread.Sleep(20);
						}
						if (argsQueue.Count != 0 && m_ProgressChangedHandlers != null && m_ProgressChangedHandlers.Count != 0)
						{
							if (disposed)
							{
								break;
							}
							ProgressChangedEventArgs args = null;
							lock (argsQueue)
							{
								args = argsQueue.Dequeue();
							}
							if (args != null && m_ProgressChangedHandlers != null)
							{
								lock (m_ProgressChangedHandlers)
								{
									foreach (EventHandler<ProgressChangedEventArgs> hndl in m_ProgressChangedHandlers)
									{
										if (hndl != null)
										{
											if (disposed)
											{
												break;
											}
											hndl(this, args);
										}
									}
								}
							}
						}
					}
				});
				if (!disposed)
				{
					runTask.Start();
				}
			}
		}


		~ImportExportScope()
		{
			Dispose(false);
		}

		public override void Dispose()
		{
			// Gives the delivery task about 100 ms to drain pending arguments before the disposed
			// flag ends its loop.
			if (argsQueue.Count > 0)
			{
				Thread.Sleep(100);
			}
			base.Dispose();
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				disposed = true;
			}
		}

	}
}
