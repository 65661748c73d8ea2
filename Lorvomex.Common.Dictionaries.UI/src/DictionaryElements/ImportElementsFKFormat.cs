/*
 * Imports dictionary elements from a delimited text file. SelectDataSource picks the file and
 * shows the settings dialog. Import then wraps ImportStuff in an ImportScope that reports
 * progress. ImportStuff reads the file line by line, builds one CElement per data row, passes it
 * to the SaveAction hook, then validates and saves it through FElements. Column positions come
 * either from a header row that names the fields or, without one, from fixed indexes.
 * SelectDataSource is expected to run first, because with an empty fileName the reader throws and
 * the exception ends up in the returned result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.ImportExport;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Dictionaries.UI.DictionaryElements
{
    public class ImportElementsFKFormat :
        ImportElementsWithSettings, IImportFormat<CElement>, IDataTransferFormat<CElement>
    {      
        public string FormatName { get { return "Import elementów z FK"; } }
        public string FormatDescription { get { return "Import elementów z FK"; } }
        public string DataTypeName { get { return typeof(CElement).Name; } }
        public string DataTypeFullName { get { return typeof(CElement).FullName; } }
        public Version FormatVersion { get { return new Version(1, 0); } }
        /// <summary>
        /// Optional hook called on each built element before its Id is checked and before
        /// validation and saving, so it can change any value taken from the file.
        /// </summary>
        public Action<CElement> SaveAction
        {
            get { return _SaveAction; }
            set { _SaveAction = value; }
        }
                                
        private Action<CElement> _SaveAction;

        /// <summary>
        /// Nazwa pliku z którego pobierane są dane.
        /// </summary>
        private string fileName = string.Empty;
        /// <summary>
        /// Domyślna nazwa pola numeru elementu w pliku.
        /// </summary>
        private string positionFieldName = "numer";
        /// <summary>
        /// Domyślna nazwa pola nazwy elementu w pliku.
        /// </summary>
        private string nameFieldName = "nazwa";
        /// <summary>
        /// Domyślna nazwa pola aktywności elementu w pliku.
        /// </summary>
        private string activeFieldName = "aktywny";
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public ImportElementsFKFormat() : base(null) { }
        
        /// <summary>
        /// Metoda dokonuje wyboru wejściowego pliku.
        /// </summary>
        public bool SelectDataSource()
        {
            // ImportStuff takes the same lock, so on one instance a file cannot be chosen from
            // another thread while an import is reading.
            lock (this)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "Pliki tekstowe(*.txt)|*.txt|Wszystkie pliki(*.*)|*.*";
                if (ofd.ShowDialog() != DialogResult.OK) return false;
                fileName = ofd.FileName;
                if (string.IsNullOrEmpty(fileName)) return false;
                // Returns true only when a file was chosen and the settings dialog built over the
                // inherited settings was closed with OK.
                return ShowSettingDialog(new ImportElemsFKSettingsCtrl(settings)) == DialogResult.OK;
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
            CResult result = new CResult("Import elementów w formacie FK");
            // Without settings nothing is read and the new result is returned untouched.
            if (settings == null) return result;
            try
            {
                // The scope has 10 progress steps and gets the caller's delegate; ImportStuff
                // checks scope.DoWork on every line and stops reading when it is false.
                using (ImportScope scope = new ImportScope("Importowanie", 10, doWrkDelegate))
                {
                    // Registers FElements' texts for unique-constraint save errors, so in
                    // ImportStuff the SaveElement failures that TryInteprete recognizes are
                    // handled apart from other errors.
                    Dictionary<string, string> expInterpretations = FElements.GetExceptionInterpretations(typeof(DALSaveUQConstraintException));
                    if (expInterpretations != null && expInterpretations.Count > 0)
                        scope.ExceptionInterpretations.Add(typeof(DALSaveUQConstraintException), expInterpretations);
                    result.Add(ImportStuff(scope));
                }
            }
            catch (Exception e)
            {                
                // Catches exceptions from creating or disposing the scope; ImportStuff catches its
                // own and returns them in its result.
                result.Add(e);
            }            
            return result;
        }
        /// <summary>
        /// Returns a result holding any exception that stopped the read; per-row validation and
        /// save failures go to the scope instead. Every exit, including the early returns for a bad
        /// header, passes through the finally block that writes the totals.
        /// </summary>
        private IResult ImportStuff(ImportScope scope)
        {
            CResult result = new CResult("Import elementów w formacie FK");
            lock (this)
            {
                long elemsReaded = 0;
                long elemsImported = 0;
                try
                {
                    if (settings == null) return result;
                    // The default encoding is the system ANSI code page; the MS-DOS option
                    // switches to the OEM code page of the current culture.
                    Encoding encoding = Encoding.Default;
                    if (settings.Msdosascii) encoding = Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.OEMCodePage);
                    using (StreamReader sr = new StreamReader(fileName, encoding))
                    {
                        scope.Begin("Import elementów w formacie FK");
                        scope.End(0, null);
                        System.Threading.Thread.Sleep(100);
                        long lines = 0;
                        int fieldsCount = 0;
                        string line;
                        short positionFieldIndex = -1;
                        short nameFieldIndex = -1;
                        short activeFieldIndex = -1;
                        // Without a header row, position is column 2 and name column 3
                        // (zero-based), and there is no active column. With separator ';' the line
                        // "a;b;101;Cash" gives position 101 and name "Cash".
                        if (!settings.FieldNames)
                        {
                            positionFieldIndex = 2;
                            nameFieldIndex = 3;
                        }
                        // Bytes per progress step: for a 5000-byte file and 10 steps, stepSteps is
                        // 500, so at stream position 1250 currentProcent is 2.5. With no steps,
                        // both stay -1.
                        double stepSteps = -1;
                        if (scope.AllSteps > 0)
                            stepSteps = sr.BaseStream.Length / scope.AllSteps;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (scope.DoWork == false) break;
                            double currentProcent = -1;
                            // This is the position of the underlying stream, which StreamReader
                            // reads ahead in buffered blocks, so the value advances in jumps
                            // rather than line by line.
                            if(stepSteps > 0)
                                currentProcent = sr.BaseStream.Position / stepSteps;
                            // The text qualifier plays no part in splitting; it is only removed
                            // from fields afterwards.
                            string[] fields = line.Split(settings.Separator);
                            // lines is incremented in this test, so from here on it holds the
                            // 1-based number of the current line. The first line is a header only
                            // when settings.FieldNames is set; otherwise fieldsCount stays 0 and
                            // the column-count check below is skipped.
                            if (lines++ == 0 && settings.FieldNames)
                            {
                                fieldsCount = fields.Length;
                                for (short i = 0; i < fields.Length; i++)
                                {
                                    string fieldName = fields[i];
                                    if (string.IsNullOrEmpty(settings.TextQualifier) == false)
                                        fieldName = fields[i].Replace(settings.TextQualifier, string.Empty);
                                    if (fieldName == positionFieldName) positionFieldIndex = i;
                                    else if (fieldName == nameFieldName) nameFieldIndex = i;
                                    else if (fieldName == activeFieldName) activeFieldIndex = i;
                                }
                                // Header names must match exactly after qualifier removal, so
                                // "Numer" or " numer" is not found; a missing position or name
                                // column ends the import with an error step and no elements.
                                if (positionFieldIndex < 0)
                                {
                                    scope.BeginWithChangeLast("Niepoprawne ustawienia importu");
                                    scope.EndWithChangeLast(scope.AllSteps, new CResult("Niepoprawne ustawienia importu",
                                                            new ImportExportException("Nie można określić numeru pola dla pozycji elementu")));
                                    return result;
                                }
                                if (nameFieldIndex < 0)
                                {
                                    scope.BeginWithChangeLast("Niepoprawne ustawienia importu");
                                    scope.EndWithChangeLast(scope.AllSteps, new CResult("Niepoprawne ustawienia importu", 
                                                            new ImportExportException("Nie można określić numeru pola dla nazwy elementu")));
                                    return result;
                                }
                                continue;
                            }
                            else if(fieldsCount > 0 && fieldsCount != fields.Length)
                            {
                                scope.BeginWithChangeLast("Niepoprawne ustawienia importu");
                                // lines already counts this row, so a mismatch on the third line
                                // of the file reports row 3, and the rows before it have already
                                // been saved.
                                scope.EndWithChangeLast(scope.AllSteps, new CResult("Niepoprawne ustawienia importu",
                                                        new ImportExportException(string.Format("Liczba pól w wierszu {0} jest różna od zadeklarowanej w pierwszym wierszu", lines))));
                                return result;
                            }
                            IElement elem;
                            FElements.NewElement(out elem);
                            CElement celem = new CElement(elem);
                            // fieldText splits the line again and strips the qualifier; an index
                            // past the row's last column throws and ends the whole import through
                            // the catch below.
                            celem.Shortcut = celem.Title = fieldText(line, nameFieldIndex);
                            // int.Parse throws on an empty or non-numeric position, which also
                            // stops the import. Only a position above zero becomes the AccountNo,
                            // kept as text, so "007" gives Position 7 and AccountNo "007".
                            celem.Position = int.Parse(fieldText(line, positionFieldIndex));
                            if (celem.Position > 0)
                                celem.AccountNo = fieldText(line, positionFieldIndex);
                            // The active field keeps any qualifier and is true when it contains
                            // '1' or "true" in any case, so "1", "10" and "True" are active while
                            // "0" or "no" are not.
                            if (activeFieldIndex > -1)
                                celem.Active = fields[activeFieldIndex].Contains('1') ||
                                               fields[activeFieldIndex].ToLower().Contains("true");
                            else celem.Active = true;
                            ++elemsReaded;
                            // A progress step labelled with the running count opens only when the
                            // byte position has moved past the current step; it is closed after
                            // saving.
                            if (currentProcent > scope.CurrentSteps)
                                scope.BeginWithChangeLast(string.Format("Elementy odczytane razem {0}", elemsReaded));
                            if (SaveAction != null) 
                                SaveAction(celem);
                            // Runs after the hook, so an Id set by SaveAction is kept. An element
                            // with no Id or an empty Guid gets a new one before the scope
                            // registers it and it is validated.
                            if (celem.Id == null || celem.Id.GuidId == Guid.Empty)
                                celem.Id = new CIdentifier(Guid.NewGuid());
                            scope.AddImportedObjGuid(celem.Id.GuidId);
                            // A row that fails validation is not saved. Each exception found is
                            // reported as its own entry, and a failed result without exceptions is
                            // reported whole.
                            IResult result2 = FElements.ValidateElement(celem);
                            if (result2.Error)
                            {
                                Exception[] errors = result2.GetErrors(true, typeof(Exception));
                                if (errors != null && errors.Length > 0)
                                {
                                    foreach (Exception ex in errors)
                                        scope.AddResultWithChangeLast(scope.CurrentSteps,
                                                                      "Błąd importu: " + ex.Message, 
                                                                      new CResult("Błąd importu", errors));
                                }
                                else scope.AddResultWithChangeLast(scope.CurrentSteps, "Błąd importu", result2);
                            }
                            else
                            {
                                IResult result3 = FElements.SaveElement(celem);
                                // A save error the scope can interpret, such as a registered
                                // unique-constraint case, is not counted and not reported here as
                                // an import error; only the progress step is closed.
                                if (result3.Error && scope.TryInteprete(result3))
                                {
                                    if (currentProcent > scope.CurrentSteps)
                                    {
                                        scope.EndWithChangeLast(currentProcent, null);
                                    }
                                }
                                else
                                {
                                    if (currentProcent > scope.CurrentSteps)
                                    {
                                        scope.EndWithChangeLast(currentProcent, result3.Success ? null : result3);
                                    }
                                    // elemsImported counts only successful saves, while
                                    // elemsReaded counts every built row, including rows that
                                    // failed validation.
                                    if (result3.Success) ++elemsImported;
                                    else scope.AddResultWithChangeLast(scope.CurrentSteps, "Błąd importu", result3);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {                    
                    // Receives file-open failures, parse errors and bad column indexes; rows saved
                    // before the exception stay saved.
                    result.Add(e);
                }
                finally
                {
                    // Runs on every exit, so the final steps always show the read and imported
                    // totals and the scope is ended at AllSteps.
                    scope.BeginWithChangeLast(string.Format("Elementy odczytane razem {0}", elemsReaded));
                    scope.EndWithChangeLast(scope.CurrentSteps, null);
                    scope.Begin(string.Format("Zaimportowano razem: {0} elementów", elemsImported));
                    scope.End(scope.CurrentSteps, null);
                    scope.End(scope.AllSteps, null);
                }
            }
            return result;
        }
        /// <summary>
        /// Splits with the same separator as the caller, so index means the same column; Replace
        /// removes the qualifier anywhere in the field, not only at its ends.
        /// </summary>
        private string fieldText(string line, int index)
        {
            string[] fields = line.Split(settings.Separator);
            if (string.IsNullOrEmpty(settings.TextQualifier) == false)
                return fields[index].Replace(settings.TextQualifier, string.Empty);
            return fields[index];
        }
    }
}
