/*
 * Turns an IResult from a dictionary import or export into at most one error message box. Import
 * errors are checked in a fixed order: unique-constraint failures first, then
 * ImportExportException, then any other exception. Only the first category that has errors is
 * reported. Export has a single check that lists every error message.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.UI;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Dictionaries.UI
{
    class ImportElementsSettingsForm : DaltedorForm
    {
        /// <summary>
        /// PerClass is the parametrization level this settings form reports.
        /// </summary>
        public override ParametrizationLevel ParametrizationLevel => ParametrizationLevel.PerClass;
    }

    internal class ImportExportUtilities
    {
        internal static void VerifyImportResult(Form parenForm,
            IResult res)
        {
             // Duplicate-key save failures are checked first and get a fixed message instead of
             // the driver's own text.
             Exception[] errs =
                 res.GetErrors(true, typeof(DAL.DALSaveUQConstraintException));
             // A null array and an empty array both count as no errors of this kind.
             if ((errs != null) && (errs.Length > 0))
             {
                 UserInteraction.ShowMessage(parenForm,
                     "Dane importowane dublują unikalne wartości", 
                     "Import wszystkich danych nie powiódł się", 
                     PossibleInteractions.OK, 
                     InteractionType.Error);
                 // Returning here keeps the broader checks below from showing a second box for the
                 // same result.
                 return;
             }
            errs = res.GetErrors(true, typeof(ImportExportException));
            // Only errs[0].Message is shown; any further ImportExportException messages are not
            // displayed.
            if ((errs != null) && (errs.Length > 0))
            {
                UserInteraction.ShowMessage(parenForm,
                     errs[0].Message, 
                     "Import wszystkich danych nie powiódł się",
                     PossibleInteractions.OK,
                     InteractionType.Error);
                return;
             }
             // Filtering by Exception matches any error type. Messages are joined one per line:
             // errors "A" and "B" give "A\r\nB\r\n".
             errs = res.GetErrors(true, typeof(Exception));
             if ((errs != null) && (errs.Length > 0))
             {
                 StringBuilder sb = new StringBuilder();
                 foreach (Exception e in errs)
                    sb.AppendLine(e.Message);
                 UserInteraction.ShowMessage(parenForm,
                     sb.ToString(),
                     "Import wszystkich danych nie powiódł się",
                     PossibleInteractions.OK,
                     InteractionType.Error);
             }
        }

        internal static void VerifyExportResult(Form parenForm,
            IResult res)
        {
            // Export has no category order, so every error message is listed together in one box.
            Exception[] errs = res.GetErrors(true, typeof(Exception));
            if ((errs != null) && (errs.Length > 0))
            {
                StringBuilder sb = new StringBuilder();
                foreach (Exception e in errs)
                    sb.AppendLine(e.Message);
                UserInteraction.ShowMessage(parenForm,
                    sb.ToString(),
                    "Eksport danych nie powiódł się",
                    PossibleInteractions.OK,
                    InteractionType.Error);
            }
        }
    }
}
