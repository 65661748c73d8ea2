/*
 * Wraps one trace log entry for display in a grid, built either from a typed data row or by
 * copying another record. The row constructor fills the read-only fields and picks a severity icon
 * once; the message and the extra XML data stay in stored form until first asked for. XmlExtraInfo
 * decrypts and parses its text on first read, then turns the parsed objects into readable text
 * through a recursive chain of format helpers that handle values, exceptions, enumerables and
 * arbitrary objects via reflection. Two flags record that each lazy step has run, so later reads
 * return the cached result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Controls;
using AppResources = Lorvomex.Common.UI.DAL.DALResources;

namespace Lorvomex.Common.UI.DAL
{
    /// <summary>
    ///		Hold a trace log data.
    /// </summary>
    public class TraceLogRecord : IControlData
    {
        #region Private data members

        /// <summary>
        /// Icons are static, so every record points at the same three instances rather than owning
        /// its own.
        /// </summary>
        private static readonly Icon ErrorIcon = FResources.ErrorIcon;
        private static readonly Icon WarningIcon = FResources.WarningIcon;
        private static readonly Icon InfoIcon = FResources.InfoIcon;

        /// <summary>
        /// Stays at DateTime.MinValue unless the row constructor or a copy overwrites it.
        /// </summary>
        private DateTime dateTimeStamp = new DateTime();
        private EVRIVIKTraceEventType eventType;
        private string eventID;
        private string machineName;
        private string userName;
        private string eventSource;
        private string message;
        private string xmlExtraInfo;
        /// <summary>
        /// Remains null for a record made with the parameterless constructor; only the row
        /// constructor chooses an icon.
        /// </summary>
        private Icon icon = null;
        /// <summary>
        /// Set once the extra data has been decrypted and formatted, after which xmlExtraInfo holds
        /// display text instead of stored text.
        /// </summary>
        private bool xmlExtraInfo_Loaded;
        /// <summary>
        /// Set after the first DecryptMessage call, whether or not decryption happened or
        /// succeeded.
        /// </summary>
        private bool message_decrypted;

        #endregion Private data members

        #region Constructor(s) & destructor

        public TraceLogRecord()
        {
        }

        public TraceLogRecord(TraceLogRecord log)
        {
            // Copies the lazy-state flags too, so a copy of an already processed record does not
            // decrypt or parse its formatted text a second time.
            CopyFrom(log);
        }

        /// <summary>
        /// Initializes a new instance of the TraceLogRecord class.
        /// </summary>
        /// <param name="row">DSTraceLog row stored in datasat object of type DSTraceLog</param>
        public TraceLogRecord(DSTraceLog.TraceLogRow row)
        {
            // Parsing ignores case but throws on text that names no EVRIVIKTraceEventType member, so
            // one bad row fails the whole construction.
            this.eventType = (EVRIVIKTraceEventType)Enum.Parse(typeof(EVRIVIKTraceEventType), row.EventType, true);
            this.message = row.Message;
            this.machineName = row.MachineName;
            this.userName = row.UserName;
            this.eventSource = row.EventSource;
            this.dateTimeStamp = row.DateTimeStamp;
            eventID = row.EventId;
            xmlExtraInfo = row.XMLExtraInfo;

            // Critical shares the error icon with Error; every other type, such as Information or
            // Verbose, falls through to the info icon.
            if (eventType == EVRIVIKTraceEventType.Error || eventType == EVRIVIKTraceEventType.Critical)
            {
                icon = ErrorIcon;
            }
            else if (eventType == EVRIVIKTraceEventType.Warning)
            {
                icon = WarningIcon;
            }
            else
            {
                icon = InfoIcon;
            }
        }

        #endregion Constructor(s) & destructor

        #region Public properties

        [DisplayName(AppResources.DateTimeStampTitle)]
        [Filterable]
        public DateTime DateTimeStamp
        {
            get { return dateTimeStamp; }
        }

        [DisplayName(AppResources.EventTypeTitle)]
        [Filterable]
        public EVRIVIKTraceEventType EventType
        {
            get { return eventType; }
        }

        [DisplayName(AppResources.EventIDTitle)]
        [DataColumnName("EventId")]
        [Filterable]
        public string EventID
        {
            get { return eventID; }
        }

        [DisplayName(AppResources.MachineNameTitle)]
        [Filterable]
        public string MachineName
        {
            get { return machineName; }
        }

        [DisplayName(AppResources.UserNameTitle)]
        [Filterable]
        public string UserName
        {
            get { return userName; }
        }

        [DisplayName(AppResources.EventSourceTitle)]
        [Filterable]
        public string EventSource
        {
            get { return eventSource; }
        }

        [DisplayName(AppResources.EventMessageTitle)]
        [Filterable]
        public string Message
        {
            get { return message; }
            // The only setter on the record, letting callers replace the message text after
            // construction.
            set { message = value; }
        }

        [DisplayName(AppResources.XMLExtraDataTitle)]
        public string XmlExtraInfo 
        { 
            get
            {
                //lazy loading of XML data
                if (!xmlExtraInfo_Loaded)
                {
                    // The decrypt call rewrites xmlExtraInfo in place through the ref argument; if
                    // it throws, the text is left as stored and the finally block still parses it.
                    try
                    {

                        EVRIVIKUtility.Verify(FCrypt.Symmetric.DecryptString(ref xmlExtraInfo));
                    }
                    catch (Exception)
                    {
                       
                    }
                    finally
                    {
                        // The parsed ExtraData objects are rendered into text and that text
                        // replaces the raw field, so later reads skip both decryption and parsing.
                        // The flag is set only after this step, so if parsing or formatting
                        // throws, the next read tries again.
                        xmlExtraInfo = ProcessExtraData(EVRIVIKUtility.LoadXMLElement(xmlExtraInfo, "ExtraData", false));
                        xmlExtraInfo_Loaded = true;
                    }
                }
                return xmlExtraInfo; 
            }
        }

        public Icon Icon
        {
            get { return icon; }
        }

        #endregion Public properties

        #region Public Method

        public void DecryptMessage()
        {
            // Guard that makes the method run its work at most once per record.
            if (message_decrypted == true)
            {
                return;
            }

            try
            {
                // Decryption is tried only for text that has no spaces and begins with the fixed
                // marker, so ordinary readable messages are left untouched. A null message makes
                // this check throw, which the catch absorbs.
                if(!message.Contains(' ') && message.StartsWith("q6GvhrjJXGq"))
                {
                    FCrypt.Symmetric.DecryptString(ref message);
                }
            }
            catch (Exception)
            {
                // it might not be encrypted
            }
            finally
            {
                // Runs even after a failed decryption, so the message is always trimmed and marked
                // done; a null message stays null.
                if(message != null)
                {
                    message = message.Trim();
                }
                message_decrypted = true;
            }
        }
        #endregion Public Method

        /// <summary>
        /// A log record never reports data for the control data checker.
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool HasData(DataState state)
        {
            return false;
        }

        public string DataName
        {
            get { return "Log"; }
        }
        #region Private Methods

        private void CopyFrom(TraceLogRecord log)
        {
            this.dateTimeStamp = log.DateTimeStamp;
            this.eventType = log.EventType;
            this.eventID = log.EventID;
            this.machineName = log.MachineName;
            this.userName = log.UserName;
            this.eventSource = log.EventSource;
            this.message = log.message;
            this.xmlExtraInfo = log.xmlExtraInfo;
            this.icon = log.Icon;
            this.xmlExtraInfo_Loaded = log.xmlExtraInfo_Loaded;
            this.message_decrypted = log.message_decrypted;
        }

        /// <summary>
        /// Convert EVRIVIKTraceEventType to string description.
        /// </summary>
        /// <param name="type">Value to converting.</param>
        /// <returns>Description of EVRIVIKTraceEventType type.</returns>
        private string ConvertEventType(EVRIVIKTraceEventType type)
        {
            // Returns the description text registered for the enum value.
            return EVRIVIKEnumDescription.GetDescription(type);
        }

        /// <summary>
        /// Return EVRIVIKTraceEventType value base on its string description.
        /// </summary>
        /// <param name="description">Description of EVRIVIKTraceEventType.</param>
        /// <returns>EVRIVIKTraceEventType value, null if description was not recognize.</returns>
        internal static EVRIVIKTraceEventType? GetEventTypeByDescription(string description)
        {
            // Null or empty input returns null before the first-character lookup, which would
            // otherwise index past the end of an empty string.
            if (string.IsNullOrEmpty(description))
            {
                return null;
            }

            // An exact description match wins; the first-letter switch below runs only when no
            // description matches.
            EVRIVIKTraceEventType? result = EVRIVIKEnumDescription.GetValueByDescription(
                typeof(EVRIVIKTraceEventType), description) as EVRIVIKTraceEventType?;

            if (result != null)
            {
                return result;
            }

            //Try recognize type by first letter.
            switch (description.ToLower()[0])
            {
                case 'a':
                    return EVRIVIKTraceEventType.Critical;
                case 'b':
                    return EVRIVIKTraceEventType.Error;
                case 'i':
                    return EVRIVIKTraceEventType.Information;
                case 'w':
                    return EVRIVIKTraceEventType.Access;
                case 'z':
                    return EVRIVIKTraceEventType.Information;
                case 'o':
                    return EVRIVIKTraceEventType.Warning;
                case 's':
                    return EVRIVIKTraceEventType.Verbose;
                case 'k':
                    return EVRIVIKTraceEventType.Performance;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Create nice looking description of object from IList of object.
        /// </summary>
        /// <param name="extraData"></param>
        /// <returns></returns>
        private string ProcessExtraData(IList<object> extraData)
        {
            string description = "";
            // An empty list returns an empty string; otherwise each object's text is appended in
            // list order.
            if (!extraData.Any())
            {
                return "";
            }
            else
            {
                foreach (object obj in extraData)
                {
                    description += ProcessObject(obj);
                }
            }
            return description;
        }

        /// <summary>
        /// Create nice looking description of object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string ProcessObject(object obj)
        {
            string result = "";
            // Formats one object by kind, checked in order: null, string or value type, IResult or
            // IIdentifier, Exception, then anything else.
            if (obj == null)
            {
                result += "\nObject: null \n";
            }
            else if (obj is string || obj.GetType().IsValueType)
            {
                // Value example: the integer 42 gives a newline, "Object type: System.Int32", a
                // newline and "42". Unlike the other branches, no trailing newline is added here.
                // Strings are caught here first, so they are never walked as enumerables further
                // down.
                result += string.Format("\nObject type: {0}\n{1}", obj.GetType().FullName, obj);
            }
            else if (obj is IResult || obj is IIdentifier)
            {
                result += obj.ToString() + "\n";
            }
            else if (obj is Exception)
            {
                result += ProcessException(obj as Exception) + "\n";
            }
            else
            {
                result += ProcessUnknownObject(obj) + "\n";
            }
            return result;
        }

        /// <summary>
        /// Create nice looking description of exception.
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private string ProcessException(Exception ex)
        {
            string result = "";
            // Builds a text block with type, message and target site, recursing into inner
            // exceptions so each level of the chain adds its own block after an "InnerException"
            // header.
            if (ex == null)
            {
                return result;
            }
            result += "\n" + "Exception";
            result += "\n" + @"Type: " + ex.GetType().FullName;
            result += "\n" + @"Message: " + ex.Message;
            if (ex.TargetSite != null)
            {
                result += "\nTargetSite: " + ex.TargetSite;
            }
            // A stack trace takes priority; caller information stored in Data is printed only when
            // the stack trace is empty.
            if (!string.IsNullOrEmpty(ex.StackTrace))
            {
                result += "\n" + @"StackTrace: " + ex.StackTrace;
            }
            else if (ex.Data != null && ex.Data.Count > 0 && ex.Data.Contains("CallerInfo"))
            {
                result += "\n" + @"CallerInfo: " + String.Join("\n", (string[])ex.Data["CallerInfo"]);
            }
            if (ex.InnerException != null)
            {
                result += "\n" + @"InnerException";
                result += ProcessException(ex.InnerException);
            }
            return result;
        }

        /// <summary>
        /// Create nice looking description of unhandled object (or enumerable, or properties of object).
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string ProcessUnknownObject(object obj)
        {
            string result = "";
            if (obj == null)
            {
                return result;
            }
            // Enumerables are listed element by element through ProcessObject, so nested
            // collections and exceptions inside them are formatted by the same rules.
            if (obj is System.Collections.IEnumerable)
            {
                result += "\n" + @"Enumerable type = " + obj.GetType().FullName;
                foreach (object o in (obj as System.Collections.IEnumerable))
                {
                    result += ProcessObject(o);
                }
            }
            else
            {
                // Non-enumerable objects get a header, a localized not-recognized note, their type
                // and ToString value, followed by a dump of their properties.
                result += "\n" + @"UnknownObject";
                result += "\n" + AppResources.NotRecognizedLogEntry;
                result += "\n" + @"Type: " + obj.GetType().FullName;
                result += "\n" + @"Value: " + obj.ToString();
                result += ProcessUnknownObjectProperties(obj);
            }
            return result;
        }

        /// <summary>
        /// Gets and process all properties of passed object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string ProcessUnknownObjectProperties(object obj)
        {
            string result = "";
            if (obj == null)
            {
                return result;
            }
            result += "\n" + @"Properties";
            result += "\n" + AppResources.NotRecognizedLogEntry;

            // Reads public and non-public, instance and static properties, so private state of the
            // object also appears in the text.
            foreach (PropertyInfo info in obj.GetType().GetProperties(
                BindingFlags.NonPublic | BindingFlags.Public |
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.SetProperty | BindingFlags.GetProperty))
            {
                // Each property adds its own block; the order is whatever reflection returns.
                result += ProcessProperty(obj, info);
            }
            return result;
        }

        /// <summary>
        /// Process single propert of an object.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pi"></param>
        /// <returns></returns>
        private string ProcessProperty(object obj, PropertyInfo pi)
        {
            string result = "";
            if (pi == null)
            {
                return result;
            }
            result += "\n" + @"Property " + "name= " + pi.Name + " " + "type= " + pi.PropertyType.FullName + " " + "CanRead= " + pi.CanRead + " " + "CanWrite= " + pi.CanWrite + "";
            // Indexed properties cannot be read with a null index array, so only a localized note
            // is written for them.
            if (pi.GetIndexParameters().Length == 0)
            {
                try
                {
                    // A static property is read the same way; the object argument is ignored for
                    // it.
                    object o = pi.GetValue(obj, null);
                    result += "\n" + @"Value: " + ((o != null) ? o.ToString() : "null");
                }
                catch (Exception ex)
                {
                    // A getter that throws writes the type of the innermost exception as its
                    // value, so one failing property does not stop the rest of the dump.
                    result += "\n" + @"Value: " + ex.GetBaseException().GetType().FullName;
                }
            }
            else
            {
                result += "\n" + AppResources.PropertyIndexed;
            }
            return result;
        }

        #endregion Private Methods
    }
}
