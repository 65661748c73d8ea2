/*
 * Records measurements as XML for one thread. StartNew pushes items onto a stack, and
 * FinalizeCurrent pops and stops the top item, attaching it to the enclosing item or, for an
 * outermost item, adding it to a list of roots. Whenever the stack is empty after finishing, every
 * root is written to an XML file under an Environment header, and the roots are cleared afterwards
 * if clear is set. LoadData and LoadDocument read such a file back into an XmlNode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Diagnostics;
using Lorvomex.Common.Defs;

namespace PrilaDex.Tools
{
    internal class XmlFileManager : IPerformanceMeterManager
    {
        private readonly List<PerformanceItem> _list;
        private readonly Stack<PerformanceItem> _stack;
        private readonly bool _clear;
        private readonly int _min_duration;
        private readonly object _lockObj = new object();

        public XmlFileManager(bool clear, int min_duration)
        {
            _list = new List<PerformanceItem>();
            _stack = new Stack<PerformanceItem>();
            _clear = clear;
            _min_duration = min_duration;
        }

        public void StartNew(PerformanceItem performanceItem)
        {
            _stack.Push(performanceItem);
        }

        public void FinalizeCurrent(string directory, string fileName)
        {
            // With clear on and exactly one root already listed, its operation name is prefixed to
            // the file name, for example "Load" + "<id>_..." gives "Load<id>_...". This check runs
            // before the current item is added.
            if (_clear)
            {
                if (_list.Count == 1)
                    fileName = _list[0].ToString() + fileName;
            }

            // A call with an empty stack pops nothing but still flushes.
            if (_stack.Count > 0)
            {
                PerformanceItem current = _stack.Pop();
                current.Stop();

                // A nested item becomes a child of the enclosing one; AddSubItem ignores it if
                // that parent has already stopped.
                if (_stack.Count > 0)
                    _stack.Peek().AddSubItem(current);
                else
                {
                    // Guards the root list, which FlushThreadData reads and clears under the same
                    // lock.
                    lock (_lockObj)
                    {
                        _list.Add(current);
                    }
                }
            }

            // The file is written only when the outermost item finishes; without clear, each write
            // repeats every root gathered so far.
            if (_stack.Count == 0)
                FlushThreadData(directory, fileName);
        }

        private void FlushThreadData(string directory, string fileName)
        {
            lock (_lockObj)
            {
                StringBuilder sb = new StringBuilder();

                Dictionary<string, string> atributes = new Dictionary<string, string>();
                // Uses the open session's id, or a fixed placeholder text when no session is open.
                atributes.Add("SessionId", FCommonServer.CurrentSessionOpened ? FCommonServer.CurrentSession.SessionId : "Brak sesji");
                atributes.Add("Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,ffff"));
                atributes.Add("MachineName", System.Environment.MachineName);
                atributes.Add("UserName", System.Environment.UserName);
                atributes.Add("ProcessorCount", System.Environment.ProcessorCount.ToString());
                atributes.Add("System", System.Environment.OSVersion.ToString());

                // A null value yields a self-closing Environment element that carries only
                // attributes.
                sb.Append(XmlBuilder.Property("Environment", null, atributes));

                foreach (PerformanceItem item in _list)
                {
                    // Each root renders its own subtree, filtered by the minimum duration.
                    sb.Append(item.ToXml(_min_duration));
                }

                SaveData(sb.ToString(), Path.Combine(directory, fileName + ".xml"));

                if (_clear)
                {
                    _list.Clear();
                }
            }
        }

        private void SaveData(string xmlData, string path)
        {
            try
            {
                // Wrapping the content in a PerformanceMeter root and parsing it checks that it is
                // well-formed; on a parse error the exception is traced and no file is written.
                string s = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + XmlBuilder.Property("PerformanceMeter", xmlData);

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(s);

                SaveDocument(doc, path);
            }
            catch (Exception exception)
            {
                Trace.TraceError(exception.ToString());
            }
        }

        private void SaveDocument(XmlDocument doc, string path)
        {
            StreamWriter streamWr = null;

            try
            {
                // The file is overwritten (append is false) using the system default encoding.
                streamWr = new StreamWriter(path, false, Encoding.Default);
                doc.Save(streamWr);
                streamWr.Flush();
                streamWr.Close();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
            finally
            {
                if (streamWr != null)
                {
                    streamWr.Dispose();
                    streamWr = null;
                }
            }
        }

        /// <summary>
        /// Errors and warnings go into the result; node stays null when the file cannot be loaded
        /// or no node matches.
        /// </summary>
        public IResult LoadData(out XmlNode node, string mainNodeName, string path, bool omnitFileNotFound)
        {
            CResult result = new CResult("XmlFileManager.LoadData");
            node = null;

            try
            {
                XmlDocument doc = null;
                result.Add(LoadDocument(out doc, path, omnitFileNotFound));

                if (doc != null)
                {
                    // The XPath is evaluated from the document, so mainNodeName must match the
                    // root element's name.
                    node = doc.SelectSingleNode(mainNodeName);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        private IResult LoadDocument(out XmlDocument doc, string path, bool omnitFileNotFound)
        {
            CResult result = new CResult("XmlFileManager.LoadDocument");
            doc = new XmlDocument();

            try
            {
                doc.Load(path);
            }
            catch (System.IO.FileNotFoundException exception)
            {
                // Setting doc to null tells LoadData to skip node selection; omnitFileNotFound
                // turns a missing file into a warning instead of an error.
                doc = null;
                if (omnitFileNotFound)
                {
                    result.Add(new EVRIVIKWarning("File not exists."));
                }
                else
                {
                    result.Add(exception);
                }
            }
            catch (Exception exception)
            {
                doc = null;
                result.Add(exception);
            }

            return result;
        }
    }
}
