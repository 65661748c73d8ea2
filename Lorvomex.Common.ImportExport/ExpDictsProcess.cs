/*
 * Writes the given dictionaries to an XML file under a LorvomexDictionaries root. Each dictionary
 * becomes a Dictionary element, followed at once by a DictionaryElements block that holds its
 * elements and carries the dictionary's Guid. The tag constants are shared with ExpElementsProcess
 * and ExpImpProcess, which write and read the same layout. Export reports progress per dictionary
 * through the ExportScope and stops early when the scope asks.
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
    /// Eksport słowników do pliku XML: każdy słownik (element "Dictionary") z jego elementami ("DictionaryElements").
    /// Plik czyta ExpImpProcess.
    /// </summary>
    public class ExpDictsProcess : IDisposable
    {
        internal const string RootTag = "LorvomexDictionaries";
        internal const string DictionaryTag = "Dictionary";
        internal const string DictionaryElementsTag = "DictionaryElements";
        internal const string DictionaryAttribute = "dictionary";
        internal const string ElementTag = "Element";

        private readonly string fileName;
        private readonly IEnumerable<CDict> dicts;

        public ExpDictsProcess(string fileName, IEnumerable<CDict> dicts)
        {
            this.fileName = fileName;
            this.dicts = dicts;
        }

        public void Export(ExportScope scope)
        {
            List<CDict> list = new List<CDict>(dicts ?? new CDict[0]);
            // Progress is split evenly across dictionaries, e.g. 100 steps over 4 dictionaries
            // gives 25 each; the Count check avoids dividing by zero when there is nothing to
            // export.
            double step = list.Count > 0 ? scope.AllSteps / list.Count : 0;
            XmlExportOptions options = new XmlExportOptions();
            using (XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(RootTag);
                foreach (CDict dict in list)
                {
                    // A stop request only breaks the loop, so the root is still closed below and
                    // the file stays well-formed with the dictionaries already written.
                    if (!scope.DoWork)
                        break;
                    scope.Begin("Eksport słownika {0}", dict.Name);
                    CResult result = new CResult("Eksport słownika");
                    // If the dictionary itself fails to export, its elements are neither fetched
                    // nor written.
                    if (result.Check(dict.ExportToXml(writer, DictionaryTag, options)))
                    {
                        DREnumerable<CElement> elements;
                        if (result.Check(FElements.GetElements(out elements, dict.Id, null, null, null, -1)))
                        {
                            writer.WriteStartElement(DictionaryElementsTag);
                            // The importer maps this Guid to the dictionary read from the
                            // preceding Dictionary element, so that element must be written first.
                            writer.WriteAttributeString(DictionaryAttribute, dict.Id.GuidId.ToString());
                            using (elements)
                            {
                                foreach (CElement element in elements)
                                    result.Check(element.ExportToXml(writer, ElementTag, options));
                            }
                            writer.WriteFullEndElement();
                        }
                    }
                    scope.End(scope.CurrentSteps + step, result);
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
