/*
 * Exports a set of CElement objects to an XML file the user picks. A caller assigns Data2Export,
 * chooses the target through SelectDataTarget, and then calls Export. Export hands the stored path
 * and data to ExpElementsProcess, which runs inside an ExportScope. Any exception is caught and
 * returned in the result rather than thrown. Only SelectDataTarget locks on the instance; Export
 * does not.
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
    public class ExportElementsXMLFormat : IExportFormat<CElement>, IDataTransferFormat<CElement>
    {

        public string FormatName
        {
            get { return "Export do XML"; }
        }

        public string FormatDescription
        {
            get { return "Export elementów do XML"; }
        }

        public string DataTypeName
        {
            get { return typeof(CElement).Name; }
        }

        public string DataTypeFullName
        {
            get { return typeof(CElement).FullName; }
        }

        public System.Version FormatVersion
        {
            get { return new System.Version(1, 0); }
        }

        IEnumerable<CElement> data2Export;

        public IEnumerable<CElement> Data2Export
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
        /// This starts empty and is assigned only in SelectDataTarget, so Export relies on that
        /// method having succeeded first.
        /// </summary>
        string fileName = string.Empty;

        public bool SelectDataTarget()
        {
            lock (this)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "(*.xml)|*.xml";
                // Cancelling returns false without touching the stored file name.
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
            CResult gr = new CResult("Eksport elementów w formacie XML");
            try
            {
                // The scope is disposed before the process object, including when the export
                // throws.
                using (ExpElementsProcess ed = new ExpElementsProcess(fileName, data2Export))
                using (var scope = new ExportScope("Export", declareCount, 10, doWrkDelegate))
                    ed.Export(scope);
            }
            catch (Exception ex)
            {
                // Errors do not propagate; the caller has to check the returned result.
                gr.Add(ex);
            }
            return gr;
        }



    }


}
