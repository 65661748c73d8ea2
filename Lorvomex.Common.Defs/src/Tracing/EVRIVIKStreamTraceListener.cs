using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Lorvomex.Common.Defs.Security.Cryptography;


namespace Lorvomex.Common.Defs.Tracing
{
    internal class EVRIVIKMonitorTraceListener : EVRIVIKTraceListener
    {
        private EVRIVIKTracer tracer;
        public EVRIVIKMonitorTraceListener(EVRIVIKTracer tracer) : base(tracer.Name + " monitor") { this.tracer = tracer; }
        public override void TraceEvent(EVRIVIKTraceInfoCache tic)
        {
            tracer.MessageProcessed(tic);
        }
    }

    /// <summary>
    /// Used to consume tracing information and write it into a <see cref="Stream"/>.
    /// </summary>
    /// <remarks>
    /// Formatting and persisting data to the <see cref="Stream"/> is implemented in the <see cref="EVRIVIKStreamTraceListener.PutDataIntoStream"/> method overrides.
    /// To invoke consumption of tracing information, call the inherited <see cref="EVRIVIKTraceListener.TraceEvent"/> method.
    /// </remarks>
    public abstract class EVRIVIKStreamTraceListener : EVRIVIKTraceListener, IDisposable
    {
        #region Private fields

        private Stream stream;
        private bool autoFlush;
        private IFormatter bf;
        private int chunkSize;
        private readonly object streamLock = new object();

        #endregion

        #region Abstract methods

        /// <summary>
        /// When overriden in derived class, formats and writes tracing data to the given <see cref="Stream"/>.
        /// </summary>
        /// <param name="stream">Stream associated with this listener.</param>
        /// <param name="data">Event data being traced.</param>
        protected abstract void PutDataIntoStream(Stream stream, EVRIVIKTraceInfoCache data);

        /// <summary>
        /// When overriden in derived class, allows derivee to create and return new <see cref="Stream"/> object.
        /// </summary>
        /// <param name="currentChunk">Currently used stream chunk.</param>
        /// <returns>new <see cref="Stream"/> to which trace logs will be written from now on and a pointer to it,
        /// or <b>null</b> if no new stream can be instantiated.</returns>
        /// <remarks>new stream must not be <paramref name="currentChunk">currently used stream chunk</paramref> if it is possible.</remarks>
        protected abstract Stream CreateNewChunk(Stream currentChunk);
        #endregion

        #region Constructors and instance initializers/finalizers

        /// <summary>
        /// Constructs and initializes an instance a <see cref="EVRIVIKStreamTraceListener"/> object.
        /// </summary>
        /// <param name="name">The name of this instance.</param>
        /// <param name="stream">The stream to send formatted trace output to.</param>
        /// <param name="autoFlush">When <b>true</b>, call <see cref="Stream.Flush"/> after every call to <see cref="EVRIVIKTraceListener.TraceEvent"/>; otherwise <b>false</b>.</param>
        public EVRIVIKStreamTraceListener(string name, Stream stream, bool autoFlush)
            : base(name)
        {
            this.chunkSize = -1;
            this.stream = stream;
            this.autoFlush = autoFlush;
            CResult.Verify(FFormatter.GetBinaryFormatter(out bf));
        }

        #endregion

        public int ChunkSize
        {
            get { return chunkSize; }
            protected set
            {
                if (value < 1024 * 1024 && value >= 0) return;
                if (value < -1) return;
                // chunk size align - to 10 KB of storage
                if (value > 0) value = value - value % (10 * 1024);
                this.chunkSize = value;
            }
        }

        #region Class methods

        public override void TraceEvent(EVRIVIKTraceInfoCache tic)
        {
            bool serialized = false;
            byte[] encryptedData;
            using (var memory = new MemoryStream())
            {
                try
                {
                    this.PutDataIntoStream(memory, tic);
                    serialized = true;
                }
                catch (SerializationException)
                {
                    try
                    {
                        memory.SetLength(0);
                        memory.Capacity = 0;
                        memory.Position = 0;
                        tic.DropExtraData();
                        this.PutDataIntoStream(memory, tic);
                        serialized = true;
                    }
                    catch
                    {
                    }
                }
                if (memory.Length <= 0 || !serialized)
                    return;

                memory.Seek(0, SeekOrigin.Begin);
                var result = FCrypt.Symmetric.Encrypt(memory);
                if (result.Success)
                    encryptedData = memory.ToArray();
                else
                    encryptedData = System.Text.Encoding.ASCII.GetBytes("EVRIVIKStreamTraceListener.TraceEvent: CANNOT ENCRYPT TRACE ENTRY: " + result.ToString());
            }
            lock (streamLock)
            {
                if (stream == null)
                {
                    stream = this.CreateNewChunk(null);
                    if (stream == null)
                        throw new InvalidOperationException("Cannot create first data chunk");
                }

                bf.Serialize(stream, encryptedData);
                if (autoFlush) stream.Flush();

                // check if it's necessary to produce new log file
                if (this.chunkSize != -1 && stream.Length > this.chunkSize)
                {
                    stream.Flush();
                    try
                    {
                        var newStream = CreateNewChunk(stream);
                        if (newStream != null && newStream.CanWrite && newStream != stream)
                        {
                            stream.Close();
                            stream = newStream;
                        }
                    }
                    catch { }
                }
            }
        }

        public void Flush()
        {
            lock (streamLock)
            {
                if (stream != null)
                    stream.Flush();
            }
        }


        #endregion

        public void Dispose()
        {
            if (this.stream != null)
            {
                this.stream.Flush();
                this.stream.Close();
            }
        }
    }

    /// <summary>
    /// Represents a listener derived from the <see cref="EVRIVIKStreamTraceListener"/> class, that is used to consume trace information and write it to the file.
    /// </summary>
    public class EVRIVIKFileTraceListener : EVRIVIKStreamTraceListener
    {
        private int chunkNo;
        private string fileName;
        private FileMode mode;
        private List<String> chunkFiles;
        private IFormatter formatter;
        /// <summary>
        /// Initializes new instance of the <see cref="EVRIVIKFileTraceListener"/> class.
        /// </summary>
        /// <param name="traceListenerName">Name of this listener instance.</param>
        /// <param name="fileName">The name of the file to wich traces shall be written.</param>
        /// <param name="mode">One of <see cref="FileMode"/> values that determines the way in which given file is to be opened.</param>
        public EVRIVIKFileTraceListener(string traceListenerName, string fileName, FileMode mode)
            : base(traceListenerName, null, true)
        {
            this.fileName = fileName;
            this.mode = mode;
            this.chunkNo = 1;
            this.chunkFiles = new List<string>();
            CResult.Verify(FFormatter.GetBinaryFormatter(out this.formatter));
            this.ChunkSize = 20 * 1024 * 1024;
        }

        /// <summary>
        /// Serializes tracing data into the stream.
        /// </summary>
        /// <param name="stream">The stream the data shall be inserted into.</param>
        /// <param name="data">Trace event data to be serialized.</param>
        protected override void PutDataIntoStream(Stream stream, EVRIVIKTraceInfoCache data)
        {
            formatter.Serialize(stream, data);
        }

        /// <summary>
        /// Creates the next numbered log file next to the configured file name and removes the oldest chunk files.
        /// </summary>
        /// <returns>New <see cref="Stream"/> object to which further log entries will be saved.</returns>
        protected override Stream CreateNewChunk(Stream currentChunk)
        {
            string newFileName = EVRIVIKUtility.FormatString("{0}_#{1}({3}){2}", System.IO.Path.GetFileNameWithoutExtension(fileName), chunkNo++, System.IO.Path.GetExtension(fileName), FEnvironment.Commons.Version);
            string finalFileName = string.Empty;
            for (; (finalFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fileName), newFileName)).Length > 260 && newFileName.Length > 1; newFileName = newFileName.Substring(1, newFileName.Length - 1))
                ;
            if (newFileName.Length <= 1)
                finalFileName = System.IO.Path.GetTempFileName();
            this.chunkFiles.Add(finalFileName);
            while (chunkFiles.Count > 2 && chunkFiles.Count > 100 * 1024 * 1024 / this.ChunkSize)
            {
                for (int i = 0; i < 4; ++i)
                {
                    try { System.IO.File.Delete(chunkFiles[0]); }
                    catch { continue; }
                    break;
                }
                chunkFiles.RemoveAt(0);
            }
            return new FileStream(finalFileName, this.mode, FileAccess.Write, FileShare.Read, 2048, FileOptions.WriteThrough);
        }
    }
    /// <summary>
    /// Wrapping class for native .NET TraceListeners.
    /// </summary>
    public class EVRIVIKTraceDotNetListenerWrapper : EVRIVIKTraceListener
    {
        private TraceListener traceListener;
        public EVRIVIKTraceDotNetListenerWrapper(TraceListener traceListener)
            : base(traceListener.Name)
        {
            this.traceListener = traceListener;
        }

        public static TraceEventType MapEVRIVIKTraceEventType2TraceEventType(EVRIVIKTraceEventType tet)
        {
            switch (tet)
            {
                case EVRIVIKTraceEventType.Information:
                case EVRIVIKTraceEventType.ImportantInformation:
                    return TraceEventType.Information;
                case EVRIVIKTraceEventType.Error:
                    return TraceEventType.Error;
                case EVRIVIKTraceEventType.Critical:
                    return TraceEventType.Critical;
                case EVRIVIKTraceEventType.Verbose:
                case EVRIVIKTraceEventType.Access:
                case EVRIVIKTraceEventType.NotSpecified:
                    return TraceEventType.Verbose;
                case EVRIVIKTraceEventType.Data:
                    return TraceEventType.Transfer;
                case EVRIVIKTraceEventType.Resume:
                    return TraceEventType.Resume;
                case EVRIVIKTraceEventType.Start:
                    return TraceEventType.Start;
                case EVRIVIKTraceEventType.Stop:
                    return TraceEventType.Stop;
                case EVRIVIKTraceEventType.Suspend:
                    return TraceEventType.Suspend;
                case EVRIVIKTraceEventType.Warning:
                    return TraceEventType.Warning;
                default:
                    return (TraceEventType)tet;
            }
        }

        public override void TraceEvent(EVRIVIKTraceInfoCache tic)
        {
            lock (traceListener)
            {
                List<String> messages = new List<string>();
                for (int i = 0; i < tic.Message.Length; i += 20000)
                {
                    messages.Add(tic.Message.Substring(i, Math.Min(20000, tic.Message.Length - i)));
                }
                foreach (string message in messages)
                {
                    try
                    {
                        switch (tic.EventType)
                        {
                            case EVRIVIKTraceEventType.Data:
                                this.traceListener.TraceData(
                                    new TraceEventCache(),
                                    tic.Source, TraceEventType.Transfer, -1,
                                    new object[] { message, Environment.NewLine, tic.ExtraData });
                                break;
                            case EVRIVIKTraceEventType.Access:
                                try
                                {
                                    var successful = (bool)tic.ExtraData[0];
                                    traceListener.TraceEvent(
                                        new TraceEventCache(),
                                        tic.Source,
                                        successful ? TraceEventType.Information : TraceEventType.Error,
                                        -1,
                                        message);
                                }
                                catch (Exception)
                                {
                                    traceListener.TraceEvent(
                                        new TraceEventCache(),
                                        tic.Source,
                                        TraceEventType.Warning,
                                        -1,
                                        message);
                                }
                                break;
                            default:
                                this.traceListener.TraceEvent(
                                    new TraceEventCache(),
                                    tic.Source, MapEVRIVIKTraceEventType2TraceEventType(tic.EventType), (int)tic.EventType,
                                    message);
                                break;
                        }
                    }
                    catch (Exception) { }
                } //for
            } //lock
        }
    }

    /// <summary>
    /// Represents a class derived from the <see cref="EVRIVIKTraceDotNetListenerWrapper"/> class, which uses <see cref="EventLog"/> object in order to write tracing data to the Windows NT Event Logs.
    /// </summary>
    public class EVRIVIKEventLogTraceListener : EVRIVIKTraceDotNetListenerWrapper
    {
        /// <summary>
        /// Initializes new instance of the <see cref="EVRIVIKEventLogTraceListener"/> class using specified <see cref="EventLog"/> object.
        /// </summary>
        /// <param name="log"><see cref="EventLog"/> to which trace entries will be written.</param>
        public EVRIVIKEventLogTraceListener(EventLog log)
            : base(new EventLogTraceListener(log))
        {
        }

        /// <summary>
        /// Initializes new instance of the <see cref="EVRIVIKEventLogTraceListener"/> class responsible for writing trace messages to the Windows NT Event Log.
        /// </summary>
        /// <param name="source">.NET <see cref="EventLog.Source"/> property value indicating the source of Windows NT Event Log entries.</param>
        public EVRIVIKEventLogTraceListener(string source)
            : base(new EventLogTraceListener(source))
        {
        }
    }

    /// <summary>
    /// Represents a trace listener which uses console as the trace log.
    /// </summary>
    public class EVRIVIKConsoleTraceListener : EVRIVIKTraceListener
    {
        /// <summary>
        /// Initializes new instance of the EVRIVIKConsoleTraceListener.
        /// </summary>
        /// <param name="listenerName">Name of this listener instance.</param>
        public EVRIVIKConsoleTraceListener(string listenerName) : base(listenerName)
        {
        }

        /// <summary>
        /// Writes tracing data to the console standard output.
        /// </summary>
        /// <param name="tic">Event cache- information about event being traced.</param>
        public override void TraceEvent(EVRIVIKTraceInfoCache tic)
        {
            Console.WriteLine(tic.Message);
        }
    }
}
