/*
 * Accepts TCP connections on a port and answers one remote call per connection through a nested
 * dispatcher. The outer loop polls the listener and hands each accepted client to the dispatcher's
 * queue, which is the only state the two loops share and is guarded by a lock. The dispatcher runs
 * its own loop, takes clients one at a time, reads a serialized RemoteCallData, runs it on the
 * IRemoteInvoker and writes the same object back as the response. Startup order matters: the
 * dispatcher is started before the listener and is stopped after it, so queued clients can still
 * be served while the listener shuts down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using PrilaDex.Tools;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Defs.Server
{
	/// <summary>
	/// Represents a specialized, TCP/IP-based server used to process remote calls.
	/// </summary>
	public class RemoteCallsServer : EVRIVIKServer
	{
		/// <summary>
		/// Represents the default port number the <seealso cref="RemoteCallsServer"/> will try to open unless specified otherwise in the constructor.
		/// </summary>
		public const int DEFAULT_PORT_NUMBER = 32342;

		#region Private fields

		/// <summary>
		/// Effective listening port, already passed through _DeterminePortNumber.
		/// </summary>
		private int port;
		private TcpListener listener;
		private ResponseDispatcher dispatcher;

		#endregion

		#region Contructors and instance initializer/finalizer

		/// <summary>
		/// Initializes new instance of the <see cref="RemoteCallsServer"/> class 
		/// </summary>
		/// <param name="port">Port number this server will accept connections from.</param>
		/// <param name="srv">Target <see cref="IRemoteInvoker"/> which will be used to execute remote methods.</param>
		public RemoteCallsServer(int port, IRemoteInvoker srv)
			: base(EVRIVIKUtility.FormatString("EVRIVIKRemoteCallsServer[Invoker: '{0}'; Port: '{1}']", srv.GetType().Name, _DeterminePortNumber(port)))
		{
			// The port is computed twice, once for the base name and once here; the helper is a
			// pure static, so both give the same value.
			this.port = _DeterminePortNumber(port);
			dispatcher = new ResponseDispatcher(
				EVRIVIKUtility.FormatString("RemoteCallsResponseDispatcher[{0}]", Name),
				srv);
			listener = new TcpListener(IPAddress.Any, this.port);
		}

		/// <summary>
		/// Determines the port number used for listening.
		/// </summary>
		/// <param name="port">Port number</param>
		/// <returns><paramref name="port"/>, if it is greater than 1000; otherwise - returns the <seealso cref="DEFAULT_PORT_NUMBER"/> constant value.</returns>
		private static int _DeterminePortNumber(int port)
		{
			// For example, 80 or 1000 becomes 32342, while 1001 is kept as 1001.
			if (port <= 1000)
				return DEFAULT_PORT_NUMBER;
			return port;
		}

		#endregion

		#region Class methods

		/// <summary>
		/// Polls instead of blocking in AcceptTcpClient, so ExitRequested is checked at least every
		/// 10 ms when no connection is pending.
		/// </summary>
		protected override void _Run()
		{
			try 
			{
				Log(EVRIVIKTraceEventType.Start, "Remote Calls Server entering _Run()", Name);
				dispatcher.Run();
				try
				{
					Log(EVRIVIKTraceEventType.Information, "Dispatcher started: '{0}'", dispatcher.Name);
					listener.Start();
					try
					{
						Log(EVRIVIKTraceEventType.Information, "Listener started on port '{0}'. Running inner loop...", port);
						while (!ExitRequested)
						{
							TcpClient client = null;
							try
							{
								// check if a connection has been made
								if (listener.Pending())
								{
									client = listener.AcceptTcpClient();
									if (client != null)
										dispatcher.QueueClient(client);
								}
								else
									Thread.Sleep(10);
							}
							catch (Exception ex)
							{
								// A stop issued by _Stop closes the listener under this loop, and
								// the resulting exception is not logged once exit has been
								// requested.
								if (!ExitRequested)
									Log(EVRIVIKTraceEventType.Error, "Error: '{0}'", new object[] { ex.Message }, ex);
							}
						} //end while
					}
					finally 
					{
						Log(EVRIVIKTraceEventType.Information, "Stopping listener...");
						// The listener is closed before the dispatcher so that no client is queued
						// after the dispatcher stops.
						listener.Stop();
					}//end try
				}
				finally 
				{
					Log(EVRIVIKTraceEventType.Information, "Stopping dispatcher...");
					dispatcher.Stop(new TimeSpan(0, 0, 30), true);
				}//end try
				return;
			}
			catch (ThreadAbortException)
			{
				Log(EVRIVIKTraceEventType.Information, "Abort command received");
				return;
			} 
			catch (Exception ex)
			{
				Log(EVRIVIKTraceEventType.Critical, "Abnormal thread exception with error '{0}'", new object[] { ex.Message }, ex);
				return;
			}
			finally 
			{
				Log(EVRIVIKTraceEventType.Stop, "Remote Calls Server leaving _Run()");
			}//end try
		}

		/// <summary>
		/// Repeats the cleanup from the finally blocks of _Run, so both stop calls may run for one
		/// shutdown.
		/// </summary>
		protected override void _Stop()
		{
			listener.Stop();
			dispatcher.Stop(new TimeSpan(0, 0, 30), true);
		}

		#endregion

		#region Internal classes

		/// <summary>
		/// Represents a worker thread which processes incoming client requests and executes respective methods.
		/// </summary>
		class ResponseDispatcher : EVRIVIKServer
		{
			#region Private fields

			private string						workingSession;
			private Queue<TcpClient>			pendingClients;
			private IRemoteInvoker				target;

			#endregion

			#region Constructors

			public ResponseDispatcher(string name, IRemoteInvoker target)
				: base(name)
			{
				// The session is captured on the thread that builds the server and is re-entered
				// in _Run, so every invocation runs inside it.
				FCommonServer.EnsureSessionOpened();
				this.workingSession = FCommonServer.CurrentSession.SessionId;
				this.target = target;
				this.pendingClients = new Queue<TcpClient>(8);
			}

			#endregion

			#region Class methods

			protected override void _Run()
			{
				// The scope lasts for the whole loop and is left only when exit is requested.
				using (SessionScope ss = new SessionScope(this.workingSession))
				{
					while (!this.ExitRequested)
					{
						TcpClient nextClient = null;
						// The lock is held only for the dequeue, so a slow request never blocks
						// QueueClient on the listener loop.
						lock (this.pendingClients)
						{
							if (pendingClients.Count > 0)
								nextClient = pendingClients.Dequeue();
						}
						// Requests are processed one after another; an empty queue costs a 100 ms
						// sleep.
						if (nextClient != null)
							this._ProcessRequest(nextClient);
						else
							Thread.Sleep(100);
					} //while
				} //using
			}

			private void _ProcessRequest(TcpClient client)
			{
				using (new PerformanceMeterScope("Przetwarzanie żądania klienta"))
				{
					string callerAddress = "<unknown>";
					try
					{
						// Resolved first so that later error logs can name the caller.
						callerAddress = client.Client.RemoteEndPoint?.ToString() ?? "<unknown>";

						using (SecuredNetworkServerClient worker = new SecuredNetworkServerClient(client.GetStream()))
						{
							if (worker != null)
							{
								IFormatter formatter;
								CResult.Verify(FFormatter.GetBinaryFormatter(out formatter, true, false));
								RemoteCallData data = worker.ReceiveAndDeserialize(formatter);
								if (data != null)
								{
									DateTime startTime = DateTime.Now;
									this.Log(EVRIVIKTraceEventType.Data, "Client request received from '{0}': '{1}'", new object[] { callerAddress, data.Name }, data);

									try
									{
										var parms = data.RawParameters;
										bool executed;
										// The parameter array given to the invoker is stored back
										// on the request before the response is sent.
										object returnValue = target.Invoke(data.Name, out executed, parms);
										if (!executed)
											data.ReturnValue = new RemoteParameter(returnValue, RemoteParameterDirection.ReturnValue);
										data.RawParameters = parms;
									}
									catch (Exception ex)
									{
										// An exception from the invoker is returned to the client
										// in the response instead of ending the dispatcher loop.
										data.State = RemoteCallState.Error;
										data.ErrorMessage = ex.Message;
									}

									// The response goes back on the same stream and the connection
									// ends when the worker is disposed.
									worker.SerializeAndSend(formatter, data);

									if (data.State == RemoteCallState.OK)
										Log(EVRIVIKTraceEventType.Data, "Response sent to client '{0}'. ResponseTime: {1} ms", callerAddress, (DateTime.Now - startTime).TotalMilliseconds);
									else
										Log(EVRIVIKTraceEventType.Data, "Error preparing and/or sending response to client '{0}'.", callerAddress, data.ErrorMessage);
								}
							}
							else
								Log(EVRIVIKTraceEventType.Warning, "NetworkStream transported from client '{0}' is null.", callerAddress);
						}
					}
					catch (SocketException ex)
					{
						Log(EVRIVIKTraceEventType.Error, "Error processing client '{0}'. Socket message: '{1}'", new object[] { callerAddress, EVRIVIKUtility.Messages.GetSocketErrorMessage(ex.SocketErrorCode) }, ex);
					}
					catch (Exception ex)
					{
						Log(EVRIVIKTraceEventType.Error, "Error processing client '{0}'. Native message: '{1}'", new object[] { callerAddress, ex.Message }, ex);
					}
				}
			}

			/// <summary>
			/// Called from the listener loop and shares the lock with _Run.
			/// </summary>
			public void QueueClient(TcpClient client)
			{
				lock (pendingClients)
				{
					pendingClients.Enqueue(client);
				}
			}

            #endregion
        }

        #endregion
    }
}
