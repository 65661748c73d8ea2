/*
 * Writes a flat list of elements to an XML file under a LorvomexElements root, each as an Element
 * node with the same tag the dictionary export uses, so ExpImpProcess imports them as standalone
 * elements. Progress is reported per element, and a stop request from the scope ends the loop
 * early.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.ImportExport
{
    /// <summary>
    /// Eksport elementów słownika do pliku XML (elementy "Element"); plik czyta ExpImpProcess (ExImData.Elements).
    /// </summary>
    public class ExpElementsProcess : IDisposable
    {
        internal const string RootTag = "LorvomexElements";

        private readonly string fileName;
        private readonly IEnumerable<CElement> elements;

        public ExpElementsProcess(string fileName, IEnumerable<CElement> elements)
        {
            this.fileName = fileName;
            this.elements = elements;
        }

        public void Export(ExportScope scope)
        {
            List<CElement> list = new List<CElement>(elements ?? new CElement[0]);
            // Each element gets an equal share of the scope's steps; with no elements the step is
            // zero and nothing is divided.
            double step = list.Count > 0 ? scope.AllSteps / list.Count : 0;
            XmlExportOptions options = new XmlExportOptions();
            using (XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(RootTag);
                foreach (CElement element in list)
                {
                    // On a stop request the root is still closed below, leaving a well-formed
                    // partial file.
                    if (!scope.DoWork)
                        break;
                    scope.Begin("Eksport elementu {0}", element.Title);
                    // The export result goes straight to End, so a failed element is reported and
                    // the next one is still written.
                    scope.End(scope.CurrentSteps + step, element.ExportToXml(writer, ExpDictsProcess.ElementTag, options));
                }
                writer.WriteFullEndElement();
                writer.WriteEndDocument();
            }
        }

        public void Dispose()
        {
        }
    }
}
