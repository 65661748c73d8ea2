/*
 * Streams objects implementing IXmlExport as XML into a caller's stream. Each object writes itself
 * through ExportToXml, under an element named Lorvomex.Common.DataObject, using a cloned copy of
 * the process options. Writes are serialized by locking the shared XmlWriter and flushed after
 * each object. Exports can run synchronously, asynchronously through FCommonServer.BeginInvoke, or
 * as raw XML text and comments, and a subclass counts the objects written.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Collections;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Writes exported objects under a root element named lorvomex.common.data. The root is opened
    /// here and closed only in Dispose, so the XML is complete only after Dispose. Dispose also
    /// closes the given stream.
    /// </summary>
    public class XmlExportProcess : IDisposable
    {
        private Stream stream;
        private XmlWriter writer;
        private XmlExportOptions options;
        private bool disposed = false;

        #region Constructors

        /// <summary>
        /// Constructor
        /// Takes a Stream object as a parameter, where exported XML will be written into.
        /// </summary>
        public XmlExportProcess(Stream stream)
            : this(stream, new XmlExportOptions())
        {
        }

        /// <summary>
        /// Refuses to start while replication is in progress.
        /// </summary>
        public XmlExportProcess(Stream stream, XmlExportOptions options)
        {
            if (ReplicationScope.ReplicationInProgress)
                throw new XmlExImReplicationInProgressException();

            this.stream = stream;
            this.options = options;
            XmlWriterSettings lSettings = new XmlWriterSettings();
            lSettings.Indent = true;
            lSettings.IndentChars = "\t";
            lSettings.NewLineHandling = NewLineHandling.Entitize; // dodane dla wersji 1.220912 usunięcie tego spowoduje, ze gdy w string jest '\n' to zniknie w plik
            // Character checking is off here, and XmlImportProcess also turns it off when reading,
            // so characters outside the XML range pass through both sides.
            lSettings.CheckCharacters = false;
            writer = XmlWriter.Create(stream, lSettings);
            writer.WriteStartElement("lorvomex.common.data");
        }

        #endregion

        #region Destructors

        /// <summary>
        /// Exceptions during finalization are swallowed, since an exception escaping a finalizer
        /// ends the process.
        /// </summary>
        ~XmlExportProcess()
        {
            try
            {
                Dispose();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Export methods, informacje

        public IResult Export(System.Collections.IEnumerable data)
        {
            CResult rslt = EVRIVIKParamsValidator.Validate("Export");
            if (rslt.Error)
                return rslt;
            try
            {
                List<IXmlExport> o = new List<IXmlExport>();
                // Every item is checked before anything is written, so one item that isn't
                // IXmlExport aborts the call with nothing exported.
                foreach (object d in data)
                {
                    IXmlExport xmlExportEntry = d as IXmlExport;
                    if (null == xmlExportEntry)
                    {
                        throw new XmlExImObjectNotExportableException(d);
                    }
                    o.Add(xmlExportEntry);
                }
                _ExportAll(o);
            }
            catch (Exception E)
            {
                rslt.Add(E);
            }
            return rslt;
        }

        public IResult Export(params IXmlExport[] data)
        {
            // The cast selects the IEnumerable<IXmlExport> overload; without it, the call would
            // resolve back to this params method.
            return Export((IEnumerable<IXmlExport>)data);
        }

        public IResult Export(IEnumerable<IXmlExport> data)
        {
            CResult rslt = EVRIVIKParamsValidator.Validate("Export");
            if (rslt.Error)
                return rslt;
            try
            {
                _ExportAll(data);
            }
            catch (Exception E)
            {
                rslt.Add(E);
            }
            return rslt;
        }

        /// <summary>
        /// Only failures in starting the work reach the returned result; errors raised during the
        /// export itself don't appear in it.
        /// </summary>
        public IResult ExportAsync(IEnumerable<IXmlExport> data, out IAsyncResult asyncResult)
        {
            asyncResult = null;
            CResult rslt = EVRIVIKParamsValidator.Validate("ExportAsync");
            if (rslt.Error)
                return rslt;
            try
            {
                asyncResult = _ExportAllAsync(data);
            }
            catch (Exception E)
            {
                rslt.Add(E);
            }
            return rslt;
        }

        public IResult ExportComment(string comment, params object[] p)
        {
            CResult rslt = EVRIVIKParamsValidator.Validate("ExportComment");
            if (rslt.Error)
                return rslt;
            try
            {
                _ExportComment(EVRIVIKUtility.FormatString(comment, p));
            }
            catch (Exception E)
            {
                rslt.Add(E);
            }
            return rslt;
        }

        private void _ExportComment(string theComment)
        {
            writer.WriteComment(theComment);
        }

        private delegate void AsyncWork(IEnumerable<IXmlExport> data);
        private IAsyncResult _ExportAllAsync(IEnumerable<IXmlExport> data)
        {
            return FCommonServer.BeginInvoke(new AsyncWork(_AsyncExport), null, data);
        }
        private void _AsyncExport(IEnumerable<IXmlExport> data)
        {
            _ExportAll(data);
        }
        private void _ExportAll(IEnumerable<IXmlExport> data)
        {
            CResult alerts = new CResult("Proces eksportu");
            // Each object is written and flushed under the writer lock, so objects from concurrent
            // calls never interleave. A failing object is recorded and the loop continues, and all
            // collected errors go to EVRIVIKUtility.Verify after the loop.
            foreach (IXmlExport i in data)
            {
                try
                {
                    lock (writer)
                    {
                        _ExportSingle(i, writer);
                        writer.Flush();
                    }
                }
                catch (Exception E)
                {
                    alerts.Add(E);
                }
            }
            EVRIVIKUtility.Verify(alerts);
        }

        /// <summary>
        /// Parses the given string as XML and copies its nodes into the output, including default
        /// attributes. A null or malformed string is reported in the result, though nodes read
        /// before the error may already have been written.
        /// </summary>
        public IResult ExportText(string nodeData)
        {
            CResult rslt = new CResult("Proces eksportu");
            try
            {
                lock (writer)
                {
                    using (TextReader tReader = new StringReader(nodeData))
                    {
                        XmlReaderSettings readerSettings = new XmlReaderSettings();
                        readerSettings.CheckCharacters = false;
                        using (XmlReader reader = XmlReader.Create(tReader, readerSettings))
                        {
                            writer.WriteNode(reader, true);
                            writer.Flush();
                        }
                    }
                }
            }
            catch (Exception E)
            {
                rslt.Add(E);
            }
            return rslt;
        }

        protected virtual void _ExportSingle(IXmlExport entity, XmlWriter writer)
        {
            // Each object gets its own clone of the options, so changes an object makes to them
            // don't carry over to the next. The element name is the one XmlImportProcess looks
            // for, ignoring case.
            EVRIVIKUtility.Verify(entity.ExportToXml(writer, "Lorvomex.Common.DataObject", (XmlExportOptions)options.Clone()));
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes object
        /// </summary>
        public void Dispose()
        {
            // Closing the root element here completes the document. Afterwards the writer and
            // stream are null, so later export calls can no longer write.
            if (!disposed)
            {
                if (writer != null)
                {
                    writer.WriteFullEndElement();
                    writer.Close();
                    writer = null;
                }

                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
                disposed = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Counts the objects passed through _ExportSingle; ErrorsCount is the number written without
    /// an exception.
    /// </summary>
    public class XmlExportImporterrorsProcess : XmlExportProcess
    {
        private int errorsCount;
        public XmlExportImporterrorsProcess(Stream stream)
            : this(stream, new XmlExportOptions())
        { }

        public XmlExportImporterrorsProcess(Stream stream, XmlExportOptions options)
            : base(stream, options)
        {
            errorsCount = 0;
        }

        public int ErrorsCount
        {
            get { return errorsCount; }
        }

        protected override void _ExportSingle(IXmlExport entity, XmlWriter writer)
        {
            base._ExportSingle(entity, writer);
            // Incremented only after the base export returns, so an object whose export throws
            // isn't counted.
            errorsCount++;
        }

    }
}
