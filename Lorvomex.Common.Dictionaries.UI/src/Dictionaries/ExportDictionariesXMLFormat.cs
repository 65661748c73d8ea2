/*
 * Exports a set of CDict objects to an XML file the user picks. A caller sets Data2Export, calls
 * SelectDataTarget to choose the path through a save dialog, and then calls Export. Export passes
 * the stored path and data to ExpDictsProcess, which runs inside an ExportScope. Exceptions are
 * caught and returned inside the result rather than thrown. SelectDataTarget and Export both lock
 * on the instance, so one of them cannot change the file name while the other is using it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.DAL;
using Lorvomex.Common.ImportExport;

namespace Lorvomex.Common.Dictionaries.UI.Dictionaries
{
    public class ExportDictionariesXMLFormat : IExportFormat<CDict>, IDataTransferFormat<CDict>
    {

        public string FormatName
        {
            get { return "Export do XML"; }
        }

        public string FormatDescription
        {
            get { return "Export słowników do XML"; }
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

        IEnumerable<CDict> data2Export;

        public IEnumerable<CDict> Data2Export
        {
            get
            {
                return data2Export;
            }
            set
            {
                data2Export = value;
            }
        }

        /// <summary>
        /// Only SelectDataTarget sets this. If Export is called before a path has been chosen, the
        /// empty string is passed to ExpDictsProcess.
        /// </summary>
        string fileName = string.Empty;

        public bool SelectDataTarget()
        {
            lock (this)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "(*.xml)|*.xml";
                // If the dialog is cancelled or closed, the method returns false and the
                // previously chosen fileName stays unchanged.
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return false;
                fileName = saveFileDialog.FileName;
                return !string.IsNullOrEmpty(fileName);
            }

        }

        public IResult Export(int declareCount)
        {
            return Export(declareCount, null);
        }

        public IResult Export(int declareCount, CanDoWork doWrkDelegate)
        {
            CResult gr = new CResult("Eksport słowników w formacie XML.");

            lock (this)
            {
                try
                {
                    // The stacked using blocks dispose the scope first and the export process
                    // second, even when ed.Export throws.
                    using (ExpDictsProcess ed = new ExpDictsProcess(fileName, data2Export))
                    using (var scope = new ExportScope("Export", declareCount, 10, doWrkDelegate))
                        ed.Export(scope);
                }
                catch(Exception ex)
                {
                    // Failures are only recorded here, so the caller must inspect the returned
                    // IResult to detect them.
                    gr.Add(ex);                  
                }
            }
            return gr;
        }



    }


}
