/*
 * Reads objects back from XML written under a lorvomex.common.data root and hands them out one at
 * a time, acting as its own enumerator. For each element under the root, the outer XML is copied
 * into a string and a nested reader opened on it is pushed onto a stack of readers. An element
 * named lorvomex.common.dataobject becomes an object of the type named in its type attribute,
 * filled through ImportFromXml, after which the nested reader is popped. A per-session flag marks
 * an import in progress from construction until Dispose, so an opened session is required. After
 * each MoveNext, LastResult holds that object's errors and source XML.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    public class XmlImportProcess : IDisposable, IEnumerator, IEnumerable
    {
        private class CSessionData
        {
            /// <summary>
            /// Shared by every import in one session; stays true until Dispose clears it.
            /// </summary>
            public bool XmlImportInProgress = false;
        }

        private static CSessionData SessionData
        {
            get
            {
                string lSessionKey = typeof(XmlImportProcess).Name;
                CSessionData lData = FCommonServer.CurrentSession.GetData<CSessionData>(lSessionKey);
                if (null == lData)
                {
                    lData = new CSessionData();
                    FCommonServer.CurrentSession[lSessionKey] = lData;
                }
                return lData;
            }
        }

        private Stream stream;
        private XmlReader reader;
        /// <summary>
        /// Maps type attribute strings to resolved types. Only successful resolutions are stored,
        /// so an unknown name is searched for again each time.
        /// </summary>
        private Dictionary<String, Type> typeCache;
        private XmlImportOptions options;
        private CImportResult lastResult;
        /// <summary>
        /// Stack of readers: index 0 is the reader over the stream, and each later reader reads the
        /// outer XML of an element taken from the one before. textStreams holds the matching
        /// StringReaders, one fewer than subReaders.
        /// </summary>
        private List<XmlReader> subReaders;
        private List<TextReader> textStreams;
        private bool disposed = false;
        // Reader already positioned on an unread node after ReadOuterXml.
        private XmlReader positionedReader;

        /// <summary>
        /// Object produced by the last successful MoveNext; it may be null when creating or
        /// importing it failed.
        /// </summary>
        object current;

        public IImportResult LastResult
        {
            get { return lastResult; }
        }

        public XmlImportProcess(Stream stream)
            : this(stream, new XmlImportOptions())
        {
        }

        public XmlImportProcess(Stream stream, XmlImportOptions options)
        {
            // Set first, so the constructor throws when no session is opened; the flag is cleared
            // again if any later step fails.
            xmlimport_in_progress = true;
            try
            {
                if (ReplicationScope.ReplicationInProgress)
                    throw new XmlExImReplicationInProgressException();
                this.stream = stream;
                lastResult = new CImportResult("");

                this.options = options;
                this.typeCache = new Dictionary<string, Type>();
                XmlReaderSettings lSettings = new XmlReaderSettings();
                lSettings.CheckCharacters = false;
                this.reader = XmlReader.Create(stream, lSettings);
                this.subReaders = new List<XmlReader>();
                this.subReaders.Add(this.reader);
                this.textStreams = new List<TextReader>();
            }
            catch
            {
                xmlimport_in_progress = false;
                throw;
            }
        }

        #region Dispose


        /// <summary>
        /// The finalizer passes true, so an exception from clearing the session flag is swallowed;
        /// Dispose() passes false and lets such an exception through.
        /// </summary>
        ~XmlImportProcess()
        {
            Dispose(true);
        }

        public void Dispose()
        {
            Dispose(false);
        }

        public void Dispose(bool finalizying)
        {
            // subReaders still holds the stream reader at index 0, so the loop closes it too.
            if (!disposed)
            {
                reader = null;

                if (this.subReaders != null)
                {
                    foreach (XmlReader reader in this.subReaders)
                    {
                        reader.Close();
                    }
                    this.subReaders = null;
                }

                if (this.textStreams != null)
                {
                    foreach (TextReader reader in this.textStreams)
                    {
                        reader.Close();
                    }
                    this.textStreams = null;
                }

                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
            }
            // This sits outside the disposed check, so every call clears the session flag again.
            try
            {
                xmlimport_in_progress = false;
            }
            catch // Nie przejmuj się ...
            {
                if (!finalizying)
                    throw;
            }
        }
        #endregion

        #region Methods generating type String objects from XML string

        public object Current
        {
            get { return this.current; }
        }

        public bool MoveNext()
        {
            // Discards the errors and XML item of the previous object.
            this.lastResult = new CImportResult("");
            return this.SearchForObject();
        }

        /// <summary>
        /// Openes a reader from node of current reader. The outer reader doesn't move.
        /// </summary>
        /// <returns></returns>
        private string SetNextReader()
        {
            int lSubTextReadersCnt = this.textStreams.Count;
            if (lSubTextReadersCnt == 0)
            {
                // Only the stream reader at depth 0 sits on the root, which is checked by name
                // ignoring case and then moved to its first child element. A root with no child
                // element returns an empty string, which ends the enumeration.
                if (this.reader.Depth == 0)
                {
                    if (this.reader.Name.Trim().ToLower().Equals("lorvomex.common.data"))
                    {
                        Boolean nodeErr;
                        do
                        {
                            nodeErr = !this.reader.Read();
                            if (nodeErr)
                                return String.Empty;
                            nodeErr = this.reader.NodeType.Equals(XmlNodeType.Element);
                        } while (!nodeErr);
                    }
                    else
                    {
                        throw new XmlExImFormatException(
                            "Nieprawidłowy format pliku XML. Błędny element główny"
                        );
                    }
                }
            }
            else
            {
                // Reached when a top-level element not named lorvomex.common.dataobject contains a
                // child element. The exception propagates out of MoveNext rather than into
                // LastResult.
                throw new XmlExImFormatException("Nieprawidłowy format pliku XML. Błędnie umieszczony węzeł: {0}.",
                                                          this.reader.Name);
            }

            // ReadOuterXml leaves the stream reader on the node after the element.
            // positionedReader marks that reader so the next _ReaderRead doesn't call Read and
            // skip that sibling; e.g. with <a/><b/>, the reader sits on b once a has been copied.
            string outerXml = this.reader.ReadOuterXml();
            this.positionedReader = this.reader;
            TextReader lTxtReader = new StringReader(outerXml);
            // The nested reader reuses the stream reader's settings, including disabled character
            // checking.
            XmlReader lXmlReader = XmlReader.Create(lTxtReader, this.reader.Settings);
            this.subReaders.Add(lXmlReader);
            this.textStreams.Add(lTxtReader);
            this.reader = lXmlReader;
            return outerXml;
        }

        /// <summary>
        /// Moves to previous reader in the readers list. Returns true if it actualy did move.
        /// </summary>
        /// <returns></returns>
        private Boolean SetPreviousReader()
        {
            // Index 0 is never popped, so the stream reader stays until Dispose.
            if (this.subReaders.Count > 1)
            {
                this.reader = this.subReaders[this.subReaders.Count - 2];
                this.subReaders[this.subReaders.Count - 1].Close();
                this.subReaders.RemoveAt(this.subReaders.Count - 1);
                this.textStreams[this.textStreams.Count - 1].Close();
                this.textStreams.RemoveAt(this.textStreams.Count - 1);
                return true;
            }
            return false;
        }

        private Boolean SearchForObject()
        {
            if (this._ReaderRead())
                return true;
            // When the current reader runs out, the stack is popped and the search resumes in the
            // reader below. It stops when only the stream reader remains and that reader is
            // exhausted.
            return SetPreviousReader() && SearchForObject();
        }

        private bool _ReaderRead()
        {
            bool lPositioned = Object.ReferenceEquals(this.reader, this.positionedReader);
            if (lPositioned)
                this.positionedReader = null;
            // A reader marked as positioned is used where it stands if it is still readable;
            // otherwise Read advances it. Non-element nodes such as whitespace or comments are
            // skipped by recursion.
            if ((lPositioned && this.reader.ReadState == ReadState.Interactive) || this.reader.Read())
            {
                if (this.reader.NodeType.Equals(XmlNodeType.Element))
                {
                    string xmlNode = this.SetNextReader();
                    if (String.IsNullOrEmpty(xmlNode))
                        return false;
                    return this.ReadNodeElement(xmlNode);
                }
                else
                {
                    return this._ReaderRead();
                }
            }
            return false;
        }

        /// <summary>
        /// Only an element named lorvomex.common.dataobject, compared ignoring case, becomes an
        /// object. Any other element is read further inside the nested reader.
        /// </summary>
        private Boolean ReadNodeElement(string xmlNode)
        {
            // The first Read moves the fresh nested reader onto the copied element itself.
            if (this.reader.Read())
            {
                string name = this.reader.Name.ToLower();

                if (name == "lorvomex.common.dataobject")
                {
                    IXmlImport obj = this._ProcessXmlElement();
                    this.current = obj;
                    // The object is returned even when creating or importing it failed, so callers
                    // check LastResult after each MoveNext.
                    this.lastResult.XMLItem = xmlNode;
                    // Popping here returns to the stream reader, which is marked as positioned on
                    // the next top-level node.
                    this.SetPreviousReader();
                    return true;
                }
                else
                {
                    return this._ReaderRead();
                }
            }
            return false;
        }

        private IXmlImport _ProcessXmlElement()
        {
            IXmlImport imp = null;
            try
            {
                if (this.reader.AttributeCount == 0)
                    throw new XmlExImFormatException(
                        "Wymagany atrybut-xml o nazwie 'type'"
                    );
                String type = this.reader.GetAttribute("type");
                if (String.IsNullOrEmpty(type))
                    throw new XmlExImFormatException(
                        "Wymagany atrybut-xml o nazwie 'type'"
                    );
                Type t = null;
                if (!typeCache.ContainsKey(type))
                {
                    // Type.GetType finds assembly-qualified names, and other names in the calling
                    // assembly or the core library. Otherwise every loaded assembly is searched in
                    // order and the first hit is taken.
                    t = Type.GetType(type, false);
                    if (t == null)
                    {
                        foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                        {
                            t = a.GetType(type, false);
                            if (t != null)
                                break;
                        }
                    }
                    if (t != null)
                        typeCache.Add(type, t);
                }
                else
                    t = typeCache[type];
                if (t == null)
                    throw new XmlExImCannotResolveTypeException(type);
                if (!typeof(IXmlImport).IsAssignableFrom(t))
                    throw new XmlExImObjectNotImportableException(t);
                // The type has already passed the IXmlImport check; it needs a constructor that
                // can be called without arguments.
                object obj = t.InvokeMember(
                                    string.Empty,
                                   BindingFlags.CreateInstance, null, null, null);
                imp = obj as IXmlImport;
                if (imp == null)
                    throw new XmlExImObjectNotImportableException(obj);

                // ImportFromXml reads only the subtree of the dataobject element, with its own
                // clone of the options. Any exception in this method lands in lastResult, not with
                // the caller.
                EVRIVIKUtility.Verify(imp.ImportFromXml(this.reader.ReadSubtree(), (XmlImportOptions)this.options.Clone()));
            }
            catch (Exception E)
            {
                this.lastResult.Add(E);
            }
            return imp;
        }

        public void Reset()
        {
            this.stream.Seek(0, SeekOrigin.Begin);
        }

        #endregion

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            // The process is its own enumerator, so a foreach continues from wherever earlier
            // MoveNext calls stopped.
            return this;
        }

        #endregion

        public static bool XmlImportProcessInProgress
        {
            get { return xmlimport_in_progress; }
        }

        /// <summary>
        /// Both reading and writing throw XmlEximNoOpenedSessionFoundException when the current
        /// session isn't open.
        /// </summary>
        private static bool xmlimport_in_progress
        {
            get
            {
                if (FCommonServer.CurrentSessionOpened)
                {
                    return SessionData.XmlImportInProgress;
                }
                throw new XmlEximNoOpenedSessionFoundException();
            }
            set
            {
                if (FCommonServer.CurrentSessionOpened)
                {
                    SessionData.XmlImportInProgress = value;
                }
                else
                    throw new XmlEximNoOpenedSessionFoundException();
            }
        }
    }
}
