/*
 * Imports dictionaries from an XML file the user chooses. SelectDataSource stores the path, and
 * Import then runs an ExpImpProcess over that file inside an ImportScope. Before importing, Import
 * merges the unique-constraint exception interpretations from both elements and dictionaries into
 * one table and registers it on the scope, so that save conflicts from either source can be
 * interpreted. Exceptions are caught and returned in the result. Both public entry points lock on
 * the instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.DAL;
using Lorvomex.Common.ImportExport;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Dictionaries.UI.Dictionaries
{
    public class ImportDictionariesXMLFormat : IImportFormat<CDict>, IDataTransferFormat<CDict>
    {

        public string FormatName
        {
            get { return "Import słowników z pliku XML"; }
        }

        public string FormatDescription
        {
            get { return "Import słowników z pliku XML"; }
        }

        public string DataTypeName
        {
            get { return typeof(CDict).Name; }
        }

        public string DataTypeFullName
        {
            get { return typeof(CDict).FullName; }
        }

        public System.Version FormatVersion
        {
            get { return new System.Version(1, 0); }
        }

        /// <summary>
        /// The getter always returns null and the setter discards its value, so a save action
        /// cannot be attached to this format.
        /// </summary>
        public Action<CDict> SaveAction
        {
            get
            {
                return null;
            }
            set
            {

            }
        }



        string fileName = string.Empty;

        public bool SelectDataSource()
        {
            lock (this)
            {
                OpenFileDialog selectFile = new OpenFileDialog();
                selectFile.Filter = "(*.xml)|*.xml";
                if (selectFile.ShowDialog() != DialogResult.OK)
                    return false;
                fileName = selectFile.FileName;
                return !string.IsNullOrEmpty(fileName);
            }
        }

        public IResult Import()
        {
            return Import(null);
        }

        public IResult Import(CanDoWork doWrkDelegate)
        {
            CResult gr = new CResult("Import słowników w formacie XML");
            lock (this)
            {
                try
                {
                    // The import covers dictionaries, categories and category content, with
                    // creation enabled for each; the two remaining collections are passed empty.
                    ExpImpProcess edi = new ExpImpProcess(fileName, ExImData.Dictionary | ExImData.Category | ExImData.CategoryContent, ExImOptions.CreateDict | ExImOptions.CreateCategory | ExImOptions.CreateCategoryContent, new List<string>(), new Dictionary<Guid, List<string>>());
                    using (edi)
                    using (var scope = new ImportScope("Importowanie", 10, doWrkDelegate))
                    {
                        var keys = FElements.GetExceptionInterpretations(typeof(DALSaveUQConstraintException));
                        var dicKeys = FDicts.GetExceptionInterpretations(typeof(DALSaveUQConstraintException));
                        // Element interpretations win on a clash. If both tables contain the same
                        // key, the element entry is kept and the dictionary entry is skipped. If
                        // only the dictionary table exists, it is used as is.
                        if (keys == null)
                            keys = dicKeys;
                        else
                            if (dicKeys != null)
                                foreach (String key in dicKeys.Keys)
                                    if (!keys.ContainsKey(key))
                                        keys.Add(key, dicKeys[key]);
                        // The table is registered only when it has at least one entry, which
                        // avoids adding an empty map.
                        if (keys != null && keys.Count > 0)
                            scope.ExceptionInterpretations.Add(typeof(DALSaveUQConstraintException), keys);
                            // This call runs whether or not interpretations were registered.
                            edi.Import(scope);
                    }
                }
                catch (Exception ex)
                {
                    gr.Add(ex);
                }
                // The result is returned while the lock is still held; exceptions are already
                // folded into it.
                return gr;
            }

        }    
    }
}
