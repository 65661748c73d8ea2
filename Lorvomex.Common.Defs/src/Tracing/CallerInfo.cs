/*
 * Captures the call stack when constructed and picks as the client the first frame whose declaring
 * type's full name starts with none of the given non-client prefixes. Frames from the client
 * outward are cached as "Type!method" strings. ClientId, the prefix queries and ToString read that
 * cache. The default prefixes live in one static list shared by all instances. The one-argument
 * constructor snapshots that list at construction, and AddNonClientFrameNames and
 * RemoveNonClientFrameNames change it in place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace Lorvomex.Common.Defs.Tracing
{
	[Serializable]
	class CallerInfo
	{	  
        /// <summary>
        /// Matched as prefixes of declaring-type full names, so "Lorvomex.Common.Defs.Tracing" also
        /// covers FTrace and every other type in that namespace.
        /// </summary>
        static private readonly List<string> stdNonClientFrameNames = new List<string>(new string[]{  
                                                  "System.Diagnostics"
                                                  , "Lorvomex.Common.Defs.Tracing"
                                                   }
                                                   );

		#region Parameters

		/// <summary>
		/// One entry per kept frame, formatted as declaring type, "!", then MethodBase.ToString(),
		/// in stack order from the client frame outward.
		/// </summary>
		private List<string> stackTraceCache;
		private StackTrace stackTrace;
		/// <summary>
		/// Stays null, with clientId left at "Unknown", when every frame matches a non-client
		/// prefix.
		/// </summary>
		private StackFrame stackFrame;
        private string clientId;

       
        /// <summary>
        /// Adds one so that this constructor's own frame is skipped too. For example, CallerInfo(0)
        /// builds StackTrace(2), which drops both constructor frames and starts at the caller.
        /// </summary>
        public CallerInfo(int extraFramesToSkip)
            : this(extraFramesToSkip + 1, stdNonClientFrameNames.ToArray())
		{}

        public CallerInfo(int extraFramesToSkip, string[] nonClientFrameNames)
        {
            clientId = "Unknown";

            // Skipping 1 drops this constructor's frame. extraFramesToSkip drops further frames
            // above it.
            stackTrace = new StackTrace(1 + extraFramesToSkip);
            stackTraceCache = new List<string>(stackTrace.FrameCount);
            stackFrame = null;

            bool findingClient = true;

            for (int frame = 0; frame < stackTrace.FrameCount; frame++)
            {

                StackFrame lookedFrame = stackTrace.GetFrame(frame);
                bool isNonClientFrame = false;

                string newClientId = ExtractClientId(lookedFrame); 
                // Wyszukiwanie klienta
                if (findingClient)
                {                                      
                    // A frame whose method or declaring type is missing yields "<unknown>", which
                    // matches no default prefix and so can become the client.
                    foreach (string nonClientElement in nonClientFrameNames)
                    {
                        if (newClientId.StartsWith(nonClientElement))
                        {
                            isNonClientFrame = true;
                            break;                                                  
                        }                       
                    }                
                }

                // The prefix test runs only while the client is still being searched. After the
                // client is found, isNonClientFrame stays false and every later frame is cached,
                // tracing frames included.
                if (!isNonClientFrame)
                {
                    string cachedClient = this.GetShortenedClientName(newClientId);
                    
                    stackTraceCache.Add(cachedClient + "!" + ExtractClientMethod(lookedFrame));

                    if (findingClient)
                    {
                        clientId = cachedClient;
                        stackFrame = lookedFrame;                        
                        findingClient = false;
                    }
                }

            }

        }

        /// <summary>
        /// Returns the name unchanged, so ClientId equals the declaring type's full name.
        /// </summary>
        private string GetShortenedClientName(string clientId)
        {
            return clientId;
        }

        #endregion

        #region Methods

        private string ExtractClientMethod(StackFrame frame)
        {
            MethodBase mb = frame.GetMethod();
            if (mb != null)
                return mb.ToString();
            else            
                return "<unknown>";            
        }

        private string ExtractClientId(StackFrame frame)
        {
            
            MethodBase mb = frame.GetMethod();
            if (mb != null)
            {
                Type t = mb.DeclaringType;
                if (t != null)
                    return t.FullName;
                else
                    return "<unknown>";
            }
            else
                return "<unknown>";
        }

        public string ClientId
        {
            get
            {
                return clientId;
            }
        }

        /// <summary>
        /// A prefix test on the cached entries, so a namespace or type name is enough to match.
        /// Returns false when nothing was cached.
        /// </summary>
        public bool FrameInCallstack(string frameName)
        {
            foreach (string element in stackTraceCache)
                if (element.StartsWith(frameName))
                    return true;
            return false;
        }
               

        /// <summary>
        /// Leading frames dropped by the constructor are not in the cache, so a match can only come
        /// from the client frame or frames further out.
        /// </summary>
        public bool NonClientFramesInCallstack()
        {
            return this.NonClientFramesInCallstack(stdNonClientFrameNames.ToArray());
        }

        public bool NonClientFramesInCallstack(string[] nonClientFrameNames)
        {
            foreach (string element in nonClientFrameNames)
                if (this.FrameInCallstack(element))
                    return true;
            return false;
        }

        public string[] Callstack()
        {
            return stackTraceCache.ToArray();   
        }

        /// <summary>
        /// Ignores a null array and names already present, so the list holds no duplicates. The
        /// change affects instances created afterwards.
        /// </summary>
        static public void AddNonClientFrameNames(params string[] nonClientFrameNames)
        {                   
            if (nonClientFrameNames != null)
                foreach (string element in nonClientFrameNames)
                    if (!stdNonClientFrameNames.Contains(element))
                        stdNonClientFrameNames.Add(element);
        }

        static public void RemoveNonClientFrameNames(params string[] nonClientFrameNames)
        {
            if (nonClientFrameNames != null)
                foreach (string element in nonClientFrameNames)
                    if (stdNonClientFrameNames.Contains(element))
                        stdNonClientFrameNames.Remove(element);
        }


        /// <summary>
        /// Entries are joined with ";" plus a newline, giving for example "Client: A.B, StackTrace:
        /// A.B!Void M();" followed by a line break and the next entry.
        /// </summary>
        public override string ToString()
        {
            return "Client: " + this.clientId 
                    + ", StackTrace: " + string.Join(";" + Environment.NewLine,
                new List<string>(Callstack()).ToArray()
                                );
        }
        #endregion
    }
}
