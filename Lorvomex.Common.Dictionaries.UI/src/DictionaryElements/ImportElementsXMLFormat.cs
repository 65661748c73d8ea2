/*
 * Imports dictionary elements from an XML file by handing the work to ExpImpProcess.
 * SelectDataSource stores the chosen path in fileName and shows the XML settings dialog over the
 * inherited settings. Import then builds the process for that file with the element import
 * scenario and passes the SaveAction hook to it. It runs the process inside an ImportScope that
 * holds the unique-constraint error texts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.ImportExport;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Dictionaries.UI.DictionaryElements
{
    public class ImportElementsXMLFormat:
        ImportElementsWithSettings, IImportFormat<CElement>, IDataTransferFormat<CElement>
    {       
        public string FormatName { get { return "Import elementów z pliku XML"; } }
        public string FormatDescription { get { return "Import elementów z pliku XML"; } }
        public string DataTypeName { get { return typeof(CElement).Name; } }
        public string DataTypeFullName { get { return typeof(CElement).FullName; } }
        public Version FormatVersion { get { return new Version(1, 0); } }
        /// <summary>
        /// Copied to the process's ImportElement hook each time Import builds a process, so a value
        /// set later does not reach an import already running.
        /// </summary>
        public Action<CElement> SaveAction
        {
            get { return _SaveAction; }
            set { _SaveAction = value; }
        }

        private Action<CElement> _SaveAction;

        string fileName = string.Empty;

        public ImportElementsXMLFormat() : base(null) { }

        
        

        /// <summary>
        /// Metoda dokonuje wyboru wejściowego pliku.
        /// </summary>
        public bool SelectDataSource()
        {
            // Import takes the same lock, so on one instance a new file cannot be chosen from
            // another thread while an import is running.
            lock (this)
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "(*.xml)|*.xml";
                if (dlg.ShowDialog() != DialogResult.OK) return false;
                fileName = dlg.FileName;
                if (string.IsNullOrEmpty(fileName)) return false;
                // True only when a file was chosen and the settings dialog was closed with OK.
                return ShowSettingDialog(new ImportElemsXMLSettingsCtrl(settings)) == DialogResult.OK;                
            }
        }


        /// <summary>
        /// Import wyszukanych elementów.
        /// </summary>
        public IResult Import() { return Import(null); }

        /// <summary>
        /// Import wyszukanych elementów.
        /// </summary>
        /// <param name="doWrkDelegate">Delegat wykonywania operacji import</param>
        public IResult Import(CanDoWork doWrkDelegate)
        {
            CResult result = new CResult("Import elementów w formacie XML");
            lock (this)
            {
                try
                {
                    // The process gets the file name stored by SelectDataSource, plus an empty
                    // list and an empty Guid-keyed dictionary for its last two arguments.
                    ExpImpProcess proc = new ExpImpProcess(fileName, ExImData.Elements, ExImOptions.ImportScenario,
                                                           new List<string>(),
                                                           new Dictionary<Guid, List<string>>());
                    proc.ImportElement = SaveAction;
                    using (proc)
                    {
                        using (ImportScope scope = new ImportScope("Importowanie", 10, doWrkDelegate))
                        {
                            // With these texts registered, the scope can interpret
                            // unique-constraint save errors raised while the process imports.
                            Dictionary<string, string> expInterpretations = FElements.GetExceptionInterpretations(typeof(DALSaveUQConstraintException));
                            if (expInterpretations != null && expInterpretations.Count > 0)
                                scope.ExceptionInterpretations.Add(typeof(DALSaveUQConstraintException), expInterpretations);
                            proc.Import(scope);
                        }
                    }
                }
                catch(Exception e)
                {                    
                    // Any exception from building, running or disposing the process or the scope
                    // becomes the content of the returned result.
                    result.Add(e);
                }
            }
            return result;
        }
    }
}
