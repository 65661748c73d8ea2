using System;
using System.Collections.Generic;

using System.Diagnostics;

using System.Text;

namespace Lorvomex.Common.Defs
{
   /// <summary>
   /// Informationsklasse, welche Informationen zum Benutzer enthält
   /// </summary>
   [Serializable]
   public class EVRIVIKUserInfo : ISCTUserInfo
   {
      private String userInfo;

      /// <summary>
      /// Info-String, welcher dem Benutzer angezeigt wird.
      /// </summary>
      public String UserInfo
      {
         get { return this.userInfo; }
         set { userInfo = value; }
      }

      private List<Exception> relations;

      /// <summary>
      /// Zugeordnete Exceptions zur Information.
      /// </summary>
      public List<Exception> Relations
      {
         get { return this.relations; }
         set { this.relations = value; }
      }

      /// <summary>
      /// Initialisiert eine Instanz mit der gegebenen Informationsklasse
      /// </summary>
      /// <param name="ui"></param>
      public EVRIVIKUserInfo(ISCTUserInfo ui)
      {
         this.userInfo = ui.UserInfo;
         // Copies the list, so later changes to the source list do not reach this instance. A null
         // Relations on the source makes the List constructor throw ArgumentNullException.
         this.relations = new List<Exception>(ui.Relations);
      }

      /// <summary>
      /// Initialisiert eine Instanz
      /// </summary>
      /// <param name="info"></param>
      /// <param name="relations"></param>
      public EVRIVIKUserInfo(String info, List<Exception> relations)
      {
         this.userInfo = info;
         // The list is kept by reference and stays shared with the caller. It may be null.
         this.relations = relations;
      }

      /// <summary>
      /// Initialisiert eine Instanz
      /// </summary>
      /// <param name="info"></param>
      /// <param name="exceptions"></param>
      public EVRIVIKUserInfo(String info, params Exception[] exceptions)
      {
         this.userInfo = info;
         // With no exceptions given, params yields an empty array, so Relations is an empty list
         // rather than null.
         List<Exception> rels = new List<Exception>(exceptions);
         this.relations = rels;
      }

      public EVRIVIKUserInfo(String info)
         :this(info, new List<Exception>())
      {
      }

      /// <summary>
      /// Instanziiert eine neue Instanz mit der gegebenen Exception.
      /// </summary>
      /// <param name="exception"></param>
      public EVRIVIKUserInfo(Exception exception)
         :this(String.Empty, new List<Exception>(new Exception[] {exception}))
      {
      }

      /// <summary>
      /// Gibt einen Wert zurück der ermittelt, ob Warnungen vorhanden sind oder nicht.
      /// </summary>
      public Boolean HasWarnings
      {
         get
         {
            // A null list means no warnings. Only EVRIVIKWarning entries, including subclasses, count.
            if (this.Relations != null)
            {
               for (int i = 0; i < this.Relations.Count; i++)
               {
                  if (this.Relations[i] is EVRIVIKWarning)
                     return true;
               }
            }
            return false;
         }
      }

      /// <summary>
      /// Gibt einen Wert zurück der ermittelt, ob Fehler vorhanden sind oder nicht.
      /// </summary>
      public Boolean HasExceptions
      {
         get
         {
            if (this.Relations != null)
            {
               for (int i = 0; i < this.Relations.Count; i++)
               {
                  // A null entry also counts here, because a null reference is never an
                  // EVRIVIKWarning.
                  if (!(this.Relations[i] is EVRIVIKWarning))
                     return true;
               }
            }
            return false;
         }
      }

      public override String ToString()
      {
         // The explicit text wins. Without it, the first related exception's message is shown, and
         // an empty list gives "".
         if(!String.IsNullOrEmpty(this.userInfo))
         {
            return this.userInfo;
         }
         else if (Relations != null && Relations.Count > 0)
         {
            return Relations[0].Message;
         }
         return String.Empty;
      }
   }

   /// <summary>
   /// Klasse zur Serialisierung einer Exception mit den original Stacktrace
   /// </summary>
   [Serializable]
   public class EVRIVIKSerializedException : EVRIVIKException, System.Runtime.Serialization.ISerializable
   {
      private string message;

      public string OriginalMessage
      {
         get { return message; }
         set { message = value; }
      }
      private string stackTrace;

      public string OriginalStackTrace
      {
         get { return stackTrace; }
         set { stackTrace = value; }
      }
      private string source;

      public string OriginalSource
      {
         get { return source; }
         set { source = value; }
      }
      private string targetSite;

      public string OriginalTargetSite
      {
         get { return targetSite; }
         set { targetSite = value; }
      }
      private EVRIVIKSerializedException innerException;

      public EVRIVIKSerializedException OriginalInnerException
      {
         get { return innerException; }
         set { innerException = value; }
      }
      private string helpLink;

      public string OriginalHelpLink
      {
         get { return helpLink; }
         set { helpLink = value; }
      }
      private string type;

      public string OriginalType
      {
         get { return type; }
         set { type = value; }
      }

      /// <summary>
      /// Serialisierungskonstruktor
      /// </summary>
      /// <param name="info"></param>
      /// <param name="context"></param>
      public EVRIVIKSerializedException(System.Runtime.Serialization.SerializationInfo info,
                                    System.Runtime.Serialization.StreamingContext context)
         
      {
         this.type = info.GetString("OType");
         this.message = info.GetString("OMessage");
         this.stackTrace = info.GetString("OStackTrace");
         this.source = info.GetString("OSource");
         this.targetSite = info.GetString("OTragetSite");
         var inex = info.GetValue("OInnerException", typeof(EVRIVIKSerializedException));
         // GetValue returns null when null was stored, which is the case for an exception without
         // an inner exception.
         this.innerException = inex != null ? inex as EVRIVIKSerializedException : null;
         this.helpLink = info.GetString("OHelpLink");
      }

      internal EVRIVIKSerializedException(Exception ex)
      {
         // The type is kept only as its full name, so the original exception type itself is not
         // part of the serialized data.
         this.type = ex.GetType().FullName;
         this.message = ex.Message;
         this.stackTrace = ex.StackTrace;
         this.source = ex.Source;
         // TargetSite is null for an exception that was never thrown. It is stored as "" in that
         // case.
         this.targetSite = (ex.TargetSite != null) ? ex.TargetSite.ToString() : "";
         if (ex.InnerException != null)
         {
            // The inner chain is converted recursively, so every link becomes an
            // EVRIVIKSerializedException that keeps its own message, stack trace and type name.
            this.innerException = new EVRIVIKSerializedException(ex.InnerException);
         }
         else
         {
            this.innerException = null;
         }
         this.helpLink = ex.HelpLink;
      }

      public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                        System.Runtime.Serialization.StreamingContext context)
      {
         // The base data is written first, and the original details are added under their own keys
         // alongside it.
         base.GetObjectData(info, context);
         info.AddValue("OType", this.type);
         info.AddValue("OMessage", this.message);
         info.AddValue("OStackTrace", this.stackTrace);
         info.AddValue("OSource", this.source);
         // The key names, including the spelling OTragetSite, must match those read in the
         // serialization constructor exactly, or reading the stream fails.
         info.AddValue("OTragetSite", this.targetSite);
         info.AddValue("OInnerException", this.innerException);
         info.AddValue("OHelpLink", this.helpLink);
      }
   }

   [Serializable]
   public class EVRIVIKSerializedWarning : EVRIVIKWarning, System.Runtime.Serialization.ISerializable
   {
      private string message;

      public string OriginalMessage
      {
         get { return message; }
         set { message = value; }
      }
      private string stackTrace;

      public string OriginalStackTrace
      {
         get { return stackTrace; }
         set { stackTrace = value; }
      }
      private string source;

      public string OriginalSource
      {
         get { return source; }
         set { source = value; }
      }
      private string targetSite;

      public string OriginalTargetSite
      {
         get { return targetSite; }
         set { targetSite = value; }
      }
      private EVRIVIKSerializedException innerException;

      public EVRIVIKSerializedException OriginalInnerException
      {
         get { return innerException; }
         set { innerException = value; }
      }
      private string helpLink;

      public string OriginalHelpLink
      {
         get { return helpLink; }
         set { helpLink = value; }
      }
      private string type;

      public string OriginalType
      {
         get { return type; }
         set { type = value; }
      }

      /// <summary>
      /// Serialisierungskonstruktor
      /// </summary>
      /// <param name="info"></param>
      /// <param name="context"></param>
      public EVRIVIKSerializedWarning(System.Runtime.Serialization.SerializationInfo info,
                                  System.Runtime.Serialization.StreamingContext context)
      {
         this.type = info.GetString("OType");
         this.message = info.GetString("OMessage");
         this.stackTrace = info.GetString("OStackTrace");
         this.source = info.GetString("OSource");
         this.targetSite = info.GetString("OTragetSite");
         // Same key set and order as EVRIVIKSerializedException, so both types read and write
         // identical data.
         var inex = info.GetValue("OInnerException", typeof(EVRIVIKSerializedException));
         this.innerException = inex != null ? inex as EVRIVIKSerializedException : null;
         this.helpLink = info.GetString("OHelpLink");
      }

      internal EVRIVIKSerializedWarning(EVRIVIKWarning ex)
      {
         this.type = ex.GetType().FullName;
         this.message = ex.Message;
         this.stackTrace = ex.StackTrace;
         this.source = ex.Source;
         this.targetSite = (ex.TargetSite != null) ? ex.TargetSite.ToString() : "";
         if (ex.InnerException != null)
         {
            this.innerException = new EVRIVIKSerializedException(ex.InnerException);
         }
         else
         {
            this.innerException = null;
         }
         this.helpLink = ex.HelpLink;
      }

      public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                         System.Runtime.Serialization.StreamingContext context)
      {
         base.GetObjectData(info, context);
         info.AddValue("OType", this.type);
         info.AddValue("OMessage", this.message);
         info.AddValue("OStackTrace", this.stackTrace);
         info.AddValue("OSource", this.source);
         info.AddValue("OTragetSite", this.targetSite);
         info.AddValue("OInnerException", this.innerException);
         info.AddValue("OHelpLink", this.helpLink);
      }
   }

   /// <summary>
   /// Eventargs für einen Abbruch
   /// </summary>
   [Serializable]
   public class EVRIVIKCancelEventArgs : System.ComponentModel.CancelEventArgs
   {
      private String cancelReason = null;

      /// <summary>
      /// Standardkonstruktor
      /// </summary>
      public EVRIVIKCancelEventArgs()
      {
      }

      /// <summary>
      /// Grund des Abbruches
      /// </summary>
      public String CancelReason
      {
         get { return cancelReason; }
      }

      /// <summary>
      /// Brechen des Vorgangs/Event
      /// </summary>
      /// <param name="reason"></param>
      public void CancelEvent(String reason)
      {
         base.Cancel = true;
         if (!String.IsNullOrEmpty(reason))
         {
            this.cancelReason = reason;
         }
         else
         {
            // A null or empty reason is replaced by the resource text, so after a cancel
            // CancelReason is never empty.
            this.cancelReason = Resources.EventCancelled;
         }
      }

      /// <summary>
      /// Hides the base setter, so through this type a cancel goes only through CancelEvent and
      /// always gets a reason. Setting Cancel through a CancelEventArgs reference still works but
      /// leaves CancelReason null.
      /// </summary>
      public new bool Cancel
      {
         get
         {
            return base.Cancel;
         }
      }

      private CResult warnings = null;

      public CResult Warnings
      {
         get 
         {
            // The result is created on first access, so Warnings never returns null.
            if(warnings == null)
            {
               warnings = new CResult("Result with Warnings");
            }
            return warnings; 
         }
      }


      /// <summary>
      /// One shared instance for all callers, so cancelling it or adding warnings to it is seen by
      /// everyone who uses Empty.
      /// </summary>
      public static new readonly EVRIVIKCancelEventArgs Empty = new EVRIVIKCancelEventArgs();
   }

   /// <summary>
   /// Eventargs für einen Abbruch einer DB-Veränderung
   /// </summary>
   [Serializable]
   public class EVRIVIKCancelDataChangingEventArgs : EVRIVIKCancelEventArgs
   {
      private DataChangeType changeType;
      private Boolean testOnly = false;
      /// <summary>
      /// Stays CIdentifier.Empty until CancelChange sets it.
      /// </summary>
      private IIdentifier operationId = CIdentifier.Empty;

      /// <summary>
      /// Standardkonstuktor
      /// </summary>
      public EVRIVIKCancelDataChangingEventArgs()
      {
      }

      /// <summary>
      /// Konstuktor mit der gegebenen Änderungsart
      /// </summary>
      /// <param name="changeType"></param>
      public EVRIVIKCancelDataChangingEventArgs(DataChangeType changeType)
      {
         this.changeType = changeType;
      }

      /// <summary>
      /// Konstruktor mit gegebener Änderungsart und Test-Info
      /// </summary>
      /// <param name="changeType"></param>
      /// <param name="testOnly"></param>
      public EVRIVIKCancelDataChangingEventArgs(DataChangeType changeType, Boolean testOnly)
      {
         this.changeType = changeType;
         this.testOnly = testOnly;
      }

      /// <summary>
      /// Art der Änderung
      /// </summary>
      public DataChangeType ChangeType
      {
         get { return changeType; }
      }

      /// <summary>
      /// Abfrage ob nur getestet wird
      /// </summary>
      public Boolean TestOnly
      {
         get { return testOnly; }
         set { testOnly = value; }
      }

      /// <summary>
      /// Id der Operation um Subprozesse zu unterbrechen
      /// </summary>
      public IIdentifier OperationId
      {
         get
         {
             return this.operationId;
         }
      }

      /// <summary>
      /// Cancelt alle Events denen gerade die OperationId übergeben wird
      /// </summary>
      /// <param name="operId"></param>
      /// <param name="reason"></param>
      /// <param name="param"></param>
      public void CancelChange(IIdentifier operId, string reason, params object[] param)
      {
          // A null or empty id is normalised to CIdentifier.Empty. Any other id is wrapped in a
          // new CIdentifier instead of keeping the caller's instance.
          if (CIdentifier.IsNullOrEmpty(operId))
              this.operationId = CIdentifier.Empty;
          else
              this.operationId = new CIdentifier(operId);
          // Formatting is skipped for an empty reason, which CancelEvent then replaces with the
          // default text.
          this.CancelEvent(!string.IsNullOrEmpty(reason) ? EVRIVIKUtility.FormatString(reason, param) : reason);
      }

      /// <summary>
      /// Cancelt auch alle Sub-Events
      /// </summary>
      public void CancelChange(string reason, params object[] param)
      {
          // Passes the empty id, so OperationId ends up as CIdentifier.Empty.
          this.CancelChange(CIdentifier.Empty, reason, param);
      }
   }

   /// <summary>
   /// Klasse zur Steuerung der ReadData-Methode des SettingsReaders
   /// </summary>
   [Serializable]
   [System.Runtime.InteropServices.ComVisible(false)]
   [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
   public class ReadDataParameters : DataSupplierParameters
   {
      private DataChangedParameters m_DataChangedParameters = null;

      /// <summary>
      /// Konstruktor
      /// </summary>
      public ReadDataParameters() { }

      public ReadDataParameters(IEnumerable<KeyValuePair<String, Object>> readParams) : base(readParams) { }

      /// <summary>
      /// Die DataChangedParameters der DataSupplySource
      /// </summary>
      public DataChangedParameters DataChangedParameters
      {
         get
         {
            // An entry stored under the type name "DataChangedParameters" takes priority over the
            // field. If that entry holds another type, the cast yields null even when the field is
            // set.
            if (this.ContainsKey(typeof(DataChangedParameters).Name))
            {
               return this[typeof(DataChangedParameters).Name] as DataChangedParameters;
            }
            else
            {
               return m_DataChangedParameters;
            }
         }
         set
         {
            // Both stores are written so they stay in step. Assigning null stores a null entry, so
            // the getter then returns null from the dictionary.
            this[typeof(DataChangedParameters).Name] = value;
            m_DataChangedParameters = value;
         }
      }
   }
}
