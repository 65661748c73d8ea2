using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Threading;

namespace Lorvomex.Common.Defs.Tracing
{
	/// <summary>
	/// Defines a value type used to temporarily hold all the tracing data required by a <see cref="EVRIVIKTraceSource"/> to invoke <see cref="EVRIVIKTraceSource.TraceEvent(EVRIVIKTraceInfoCache)"/> method.
	/// </summary>
	[Serializable, System.Runtime.InteropServices.ComVisible(false)]
	public struct EVRIVIKTraceInfoCache : ISerializable
	{
		#region Private fields

		private EVRIVIKTraceEventType eventType;
		private string id;
		private string message;
		private string machineName;
		private string userName;
		[NonSerialized]
		private Process process;
		private int pid;
		[NonSerialized]
		private Thread thread;
		private int tid;
		private object[] exData;
		private string source;
		private DateTime timeStamp;
		private string[] callstack;
		[NonSerialized]
		private bool traced;
		/// <summary>
		/// Shared by all instances. It is fetched on first use, so later events reuse one Process
		/// object instead of creating a new one each time.
		/// </summary>
		private static Process currentProcess;

		#endregion

		public bool Traced
		{
			get { return traced; }
			// The flag is one-way: it can go from false to true only, and assigning false
			// afterwards is ignored.
			internal set { if(!traced)if(value)traced=value;}
		}

		#region Constructors and instance finalizer

		public EVRIVIKTraceInfoCache(DSTraceLog.TraceLogRow row)
		{
			// The parse ignores case but throws if the stored text names no EVRIVIKTraceEventType
			// value.
			eventType = (EVRIVIKTraceEventType)Enum.Parse(typeof(EVRIVIKTraceEventType), row.EventType, true);
			id = row.EventId;
			message = row.Message;
			machineName = row.MachineName;
			userName = row.UserName;
			pid = row.ProcessId;
			tid = row.ThreadId;
			exData = new object[0];
			source = row.EventSource;
			timeStamp = row.DateTimeStamp;
			process = null;
			thread = null;
			callstack = new string[0];
			// Rows come from an existing log, so they count as already traced. They carry no live
			// process or thread and have empty extra data and call stack.
			traced = true;
		}

		/// <summary>
		/// Initializes new instance of the <see cref="EVRIVIKTraceInfoCache"/> structure.
		/// </summary>
		/// <param name="source">Name of the source which produced tracing data.</param>
		/// <param name="eventType">One of <see cref="EVRIVIKTraceEventType"/> values that determines the type of the event being traced.</param>
		/// <param name="id">Identifier of the event being traced.</param>
		/// <param name="message">Message being traced.</param>
		/// <param name="data">Additional data related to the event being traced.</param>
		public EVRIVIKTraceInfoCache(string source, EVRIVIKTraceEventType eventType, string id, string message, params object[] data)
		{
			this.timeStamp = EVRIVIKDateTime.Now;
			this.eventType = eventType;
			this.id = id;
			this.message = message;
			// A null data array throws here.
			bool isCallerInfoAvailable = data.Length > 0 && data[0] is CallerInfo;
			// A leading CallerInfo followed by an object[] is unwrapped to that inner array,
			// dropping the CallerInfo. With (ci, {1, 2}) the extra data is {1, 2}. With (ci, "x")
			// it stays {ci, "x"}.
			this.exData = isCallerInfoAvailable && data.Length > 1 && data[1] is object[]
				? (object[])data[1]
				: data;
			this.machineName = Environment.MachineName;
			this.userName = Environment.UserName;
			this.thread = Thread.CurrentThread;
			this.tid = this.thread.ManagedThreadId;
			if(currentProcess == null) currentProcess=Process.GetCurrentProcess(); 
			this.process = currentProcess;
			// The process id comes from the cached process; the thread id is taken per event from
			// the calling thread.
			this.pid = process.Id;
			this.source = source;
			this.callstack = new string[0];
			this.traced = false;
		}
		#endregion

		#region Public accessors

		/// <summary>
		/// Returns the information about the event type.
		/// </summary>
		public EVRIVIKTraceEventType EventType
		{
			get { return eventType; }
		}

		/// <summary>
		/// Returns the information about the event identifier.
		/// </summary>
		public string EventId
		{
			get { return id; }
		}

		/// <summary>
		/// Returns the problem description message traced.
		/// </summary>
		public string Message
		{
			get { return message; }
		}

		/// <summary>
		/// Returns the information about the machine name.
		/// </summary>
		public string Machine
		{
			get { return machineName; }
		}

		/// <summary>
		/// Returns the information about the user name.
		/// </summary>
		public string User
		{
			get { return userName; }
		}

		/// <summary>
		/// Returns the information about the process identifier (PID).
		/// </summary>
		public int ProcessId
		{
			get { return pid; }
		}

		/// <summary>
		/// Returns the information about the thread identifier (TID).
		/// </summary>
		public int ThreadId
		{
			get { return tid; }
		}

		/// <summary>
		/// Returns the information about the process' name.
		/// </summary>
		public string Source
		{
			get { return source; }
		}

		/// <summary>
		/// Returns mixed array of additional data (if any).
		/// </summary>
		/// <returns>
		/// Depending on actual case- empty array, one-element array, or two-element array containing additional <see cref="CallerInfo"/>.
		/// </returns>
		public object[] ExtraData
		{
			get { return exData; }
		}

		/// <summary>
		/// Returns the information about timestamp the event had occurred.
		/// </summary>
		public DateTime Timestamp
		{
			get { return timeStamp; }
		}

		/// <summary>
		/// Returns an array of strings describing call stack at the moment the event had occurred.
		/// </summary>
		public string[] CallStack
		{
			get { return callstack; }
		}

		/// <summary>
		/// Returns <b>null</b>; <see cref="CallerInfo"/> data is not kept with the trace event.
		/// </summary>
		internal CallerInfo CallerInfo
		{
			get { return null; }
		}

		/// <summary>
		/// Returns a <see cref="Process"/> associated with given trace event.
		/// </summary>
		internal Process Process
		{
			get { return process; }
		}

		/// <summary>
		/// Returns a <see cref="Thread"/> associated with given trace event.
		/// </summary>
		internal Thread Thread
		{
			get { return thread; }
		}

		/// <summary>
		/// Returns comma-separated string representation of the information stored by the structure.
		/// </summary>
		/// <returns>Comma-separated string representation of the information stored by the structure.</returns>
		public override string ToString()
		{
			return EVRIVIKUtility.FormatString("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}",
				this.Timestamp, this.EventType, this.EventId, this.Source, this.Machine, this.User, this.ProcessId, this.ThreadId, this.Message,
				this.ExtraData != null ? "<Extra Data Present>" : "<No Extra Data>");
		}
		#endregion

		#region Serialization related

		public EVRIVIKTraceInfoCache(SerializationInfo info, StreamingContext context)
		{
			// Process and thread belong to the deserializing side. The pid and tid keep the values
			// that were sent, so these can differ from Process.Id and ManagedThreadId.
			this.process = Process.GetCurrentProcess();
			this.thread = Thread.CurrentThread;
			eventType = (EVRIVIKTraceEventType)info.GetValue("eventType", typeof(EVRIVIKTraceEventType));
			id = info.GetString("id");
			message = info.GetString("message");
			machineName = info.GetString("machineName");
			userName = info.GetString("userName");
			pid = info.GetInt32("pid");
			tid = info.GetInt32("tid");
			exData = (object[])info.GetValue("extraData", typeof(object[]));
			source = info.GetString("source");
			timeStamp = info.GetDateTime("timeStamp");
			callstack = (string[])info.GetValue("callStack", typeof(string[]));
			// Deserialized events are always treated as already traced.
			traced = true;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// exData needs checking because some types of arguments are serializable but 
			// still they lack serializability hence cannot be shared between AppDomains. //
			// For example many types exist from "WindowsBase.dll" assembly 
			// that define empty constructor with protected modifier.
			List<object> data = new List<object>(exData);
			// The index advances only when nothing is removed, because RemoveAt shifts the next
			// element into the same index. Null entries are kept.
			for (int i = 0; i < data.Count;)
			{
				object extraDataCell = data[i];
				if (extraDataCell == null)
				{
					++i;
					continue;
				}
				// An element survives if its runtime type itself carries [Serializable] or
				// implements ISerializable; all others are silently removed from the serialized
				// copy only.
				bool serializable = extraDataCell.GetType().IsDefined(typeof(SerializableAttribute), false);
				bool serializableObject = extraDataCell is ISerializable;

				if (!serializable && !serializableObject)
					data.RemoveAt(i);
				else
					++i;
			}

			info.AddValue("eventType", eventType);
			info.AddValue("id", id);
			info.AddValue("message", message);
			info.AddValue("machineName", machineName);
			info.AddValue("userName", userName);
			info.AddValue("pid", pid);
			info.AddValue("tid", tid);
			info.AddValue("extraData", data.ToArray());
			info.AddValue("source", source);
			info.AddValue("timeStamp", timeStamp);
			info.AddValue("callStack", callstack);
		}

		#endregion

		/// <summary>
		/// Elements are overwritten in place, so the array keeps its length. Every copy of this
		/// struct sharing the array, and the caller's params array, sees the replaced strings.
		/// </summary>
		internal void DropExtraData()
		{
			for (int i = 0; i < exData.Length; ++i)
			{
				exData[i] = EVRIVIKUtility.FormatString(
					">>Dropped due to non-serializable object<<: {0}",
					exData[i] != null ? exData[i].ToString() : "<null>");
			}
		}
	}
}
