/*
 * Reads an exchange file written by ExpDictsProcess or ExpElementsProcess in one forward pass and
 * stores what the ExImData flags select and the ExImOptions flags allow to be created. Dictionary
 * nodes come first in document order and record, in a Guid-to-identifier map, where each
 * dictionary lives in the database. The DictionaryElements block that follows uses that map to
 * place its elements. Dictionaries and elements already present under the same Guid are left
 * unchanged, and newly saved dictionaries get references for the configured applications.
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
    /// Import z pliku wymiany XML (ExpDictsProcess, ExpElementsProcess): słowniki i ich elementy albo same elementy,
    /// według danych (ExImData) i opcji tworzenia (ExImOptions). Słowniki i elementy rozpoznawane są po Guid: istniejące
    /// w bazie nie są zmieniane. Aplikacje z listy apps (i z dictApps dla danego słownika) dostają referencję do
    /// importowanego słownika.
    /// </summary>
    public class ExpImpProcess : IDisposable
    {
        private readonly string fileName;
        private readonly ExImData data;
        private readonly ExImOptions options;
        private readonly List<string> apps;
        private readonly Dictionary<Guid, List<string>> dictApps;

        public ExpImpProcess(string fileName, ExImData data, ExImOptions options, List<string> apps, Dictionary<Guid, List<string>> dictApps)
        {
            this.fileName = fileName;
            this.data = data;
            this.options = options;
            // Null arguments become empty collections, so the later Count and TryGetValue calls
            // need no null checks.
            this.apps = apps ?? new List<string>();
            this.dictApps = dictApps ?? new Dictionary<Guid, List<string>>();
        }

        /// <summary>
        /// Wywoływane dla każdego importowanego elementu przed jego zapisem (może go zmienić, np. przenieść do słownika).
        /// </summary>
        public Action<CElement> ImportElement { get; set; }

        public void Import(ImportScope scope)
        {
            XmlImportOptions xmlOptions = new XmlImportOptions();
            // Identyfikatory w bazie słowników z pliku (po ich Guid), dla elementów zapisanych przy słowniku.
            Dictionary<Guid, IIdentifier> dictIds = new Dictionary<Guid, IIdentifier>();
            using (XmlReader reader = XmlReader.Create(fileName))
            {
                // Positions the reader on the root element; its name matches no case below, so the
                // loop simply reads past it.
                reader.MoveToContent();
                // Skip() stawia czytnik już na następnym węźle: wtedy pętla nie czyta dalej.
                bool skipped = false;
                // After Skip the reader already stands on the next node; calling Read again would
                // step over it and could lose a directly adjacent sibling element.
                while (scope.DoWork && (skipped || reader.Read()))
                {
                    skipped = false;
                    if (reader.NodeType != XmlNodeType.Element)
                        continue;
                    switch (reader.Name)
                    {
                        case ExpDictsProcess.DictionaryTag:
                            // Either flag enables dictionary import; otherwise the whole
                            // Dictionary subtree is skipped.
                            if ((data & (ExImData.Dictionary | ExImData.Category)) != 0)
                                ImportDict(reader, xmlOptions, scope, dictIds);
                            else
                            {
                                reader.Skip();
                                skipped = true;
                            }
                            break;
                        case ExpDictsProcess.DictionaryElementsTag:
                            if ((data & ExImData.CategoryContent) != 0)
                            {
                                // The Guid constructor throws if the attribute is missing or is
                                // not a valid Guid.
                                Guid dictGuid = new Guid(reader.GetAttribute(ExpDictsProcess.DictionaryAttribute));
                                IIdentifier dictId;
                                // If the dictionary was neither found nor created, or dictionary
                                // import was off, dictId stays null and each element keeps the
                                // dictionary named in its own XML.
                                dictIds.TryGetValue(dictGuid, out dictId);
                                using (XmlReader inner = reader.ReadSubtree())
                                {
                                    // The first Read lands on the DictionaryElements node itself,
                                    // so the loop starts with its children.
                                    inner.Read();
                                    while (scope.DoWork && inner.Read())
                                    {
                                        if (inner.NodeType == XmlNodeType.Element && inner.Name == ExpDictsProcess.ElementTag)
                                            ImportElementNode(inner, xmlOptions, scope, dictId, (options & ExImOptions.CreateCategoryContent) != 0);
                                    }
                                }
                            }
                            else
                            {
                                reader.Skip();
                                skipped = true;
                            }
                            break;
                        case ExpDictsProcess.ElementTag:
                            if ((data & ExImData.Elements) != 0)
                                ImportElementNode(reader, xmlOptions, scope, null, true);
                            else
                            {
                                reader.Skip();
                                skipped = true;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Parses one Dictionary node. It then maps the Guid to the existing dictionary, or saves a
        /// new one when creation is allowed and maps the Guid to the new identifier. A parse
        /// failure is reported without a Begin/End pair.
        /// </summary>
        private void ImportDict(XmlReader reader, XmlImportOptions xmlOptions, ImportScope scope, Dictionary<Guid, IIdentifier> dictIds)
        {
            CDict dict = new CDict();
            CResult result = new CResult("Import słownika");
            using (XmlReader inner = reader.ReadSubtree())
            {
                if (!result.Check(dict.ImportFromXml(inner, xmlOptions)))
                {
                    scope.AddResult("Błąd importu słownika", result);
                    return;
                }
            }
            Guid guid = dict.Id.GuidId;
            scope.Begin("Import słownika {0}", dict.Name);
            IDict existing;
            // An existing dictionary is only mapped, never updated; a failed lookup leaves the
            // Guid unmapped and nothing is saved.
            if (result.Check(FDicts.GetDictByGuid(guid, out existing)) && existing != null)
            {
                dictIds[guid] = existing.Id;
            }
            else if (result.Success && (options & (ExImOptions.CreateDict | ExImOptions.CreateCategory)) != 0)
            {
                // The Guid is registered with the scope before saving, whether or not the save
                // then succeeds.
                scope.AddImportedObjGuid(guid);
                IResult saved = FDicts.SaveDict(dict);
                // If TryInteprete handles the save error, the method returns without calling End.
                if (saved.Error && scope.TryInteprete(saved))
                    return;
                if (result.Check(saved))
                {
                    dictIds[guid] = dict.Id;
                    // Global applications get references first, then those listed for this
                    // dictionary's Guid.
                    if (apps.Count > 0)
                        result.Check(FDicts.AddDictReferences(dict.Id, apps));
                    List<string> ownApps;
                    if (dictApps.TryGetValue(guid, out ownApps) && ownApps.Count > 0)
                        result.Check(FDicts.AddDictReferences(dict.Id, ownApps));
                }
            }
            // Passing CurrentSteps unchanged closes the step with its result without advancing
            // progress.
            scope.End(scope.CurrentSteps, result);
        }

        /// <summary>
        /// Builds one element from its Element node. It is saved unless it already exists, creation
        /// is not allowed, or ImportScenario is off and its dictionary is unknown.
        /// </summary>
        private void ImportElementNode(XmlReader reader, XmlImportOptions xmlOptions, ImportScope scope, IIdentifier dictId, bool create)
        {
            CElement element = new CElement();
            CResult result = new CResult("Import elementu");
            using (XmlReader inner = reader.ReadSubtree())
            {
                if (!result.Check(element.ImportFromXml(inner, xmlOptions)))
                {
                    scope.AddResult("Błąd importu elementu", result);
                    return;
                }
            }
            // A dictionary resolved from the enclosing block replaces the kind read from XML; the
            // hook below runs afterwards and can still change it.
            if (dictId != null)
                element.ElementKind = dictId;
            if (ImportElement != null)
                ImportElement(element);
            // An element without a Guid gets a fresh one, so it never matches an existing element
            // and is treated as new.
            if (element.Id == null || element.Id.GuidId == Guid.Empty)
                element.Id = new CIdentifier(Guid.NewGuid());

            IElement existing;
            // If the lookup itself fails, the element is treated as missing and the import goes
            // on.
            if (FElements.GetElementByGuid(element.Id.GuidId, out existing).Success && existing != null)
                return;
            if (!create)
                return;
            // Without ImportScenario an element must name a dictionary present in the database;
            // otherwise an error is added and nothing is saved.
            if ((options & ExImOptions.ImportScenario) == 0)
            {
                IDict dict;
                if (CIdentifier.IsNullOrEmpty(element.ElementKind) || FDicts.GetDict(element.ElementKind, out dict).Error || dict == null)
                {
                    scope.AddResult("Błąd importu: brak słownika elementu " + element.Title, new CResult("Błąd importu", new ImportExportException("Brak słownika elementu " + element.Title)));
                    return;
                }
            }

            scope.Begin("Import elementu {0}", element.Title);
            // Registered before validation, so the Guid is recorded even when the element is then
            // rejected.
            scope.AddImportedObjGuid(element.Id.GuidId);
            if (!result.Check(FElements.ValidateElement(element)))
            {
                scope.End(scope.CurrentSteps, result);
                return;
            }
            IResult saved = FElements.SaveElement(element);
            if (saved.Error && scope.TryInteprete(saved))
                return;
            result.Check(saved);
            scope.End(scope.CurrentSteps, result);
        }

        public void Dispose()
        {
        }
    }
}
