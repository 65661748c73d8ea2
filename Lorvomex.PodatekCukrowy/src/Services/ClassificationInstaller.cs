/*
 * Finds or creates dimensions and attaches them to classifications through the static FDimensions
 * and FClasifications services, reporting progress, warnings and errors to the injected
 * ILogService. Dimensions are looked up by symbol, classifications by name and owner, and the four
 * Get*Clasification methods try several spellings in turn. Failures are logged and turned into a
 * null return rather than thrown, so callers must check for null. A dimension or attachment that
 * already exists is treated as success and logged as a warning.
 */
using System.Linq;

using Lorvomex.PodatekCukrowy.Interfaces.Services;

using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.PodatekCukrowy.Services
{
    public class ClassificationInstaller : IClassificationInstaller
    {
        private readonly ILogService logService;

        public ClassificationInstaller(ILogService logService)
        {
            this.logService = logService;
        }

        /// <summary>
        /// Returns the dimension with this symbol and first creates it, under name and dimType, if
        /// the lookup finds none. The lookup's own result is not examined: a null id is taken to
        /// mean the dimension is absent. Null is returned only when the add reports an error. An
        /// existing dimension is returned with a warning, even if its name differs from name.
        /// </summary>
        public IDimension AddDimension(string name, string symbol, System.Type dimType)
        {
            IIdentifier id = new CIdentifier();
            FDimensions.GetDimensionBySymbol(symbol, out id);

            if (id == null)
            {
                IResult importResult = FDimensions.AddDimension(name, symbol, dimType, out id);
                if (importResult.Error)
                {
                    LogErrorsAndWarnings(importResult);
                    return null;
                }
                else
                {
                    // A clean add is logged as progress; an add with warnings logs only the
                    // warnings.
                    if (importResult.Warnings == null || importResult.Warnings.Count() == 0)
                    {
                        ProgressReport($"Pomyślnie dodano wymiar  \"{name}\"");
                    }
                    else
                    {
                        LogWarnings(importResult.Warnings);
                    }
                }
            }
            else
            {
                LogCustomWarn($"Wymiar \"{name}\" już istnieje.");
            }

            IDimension dim;
            FDimensions.GetDimension(id, out dim);
            return dim;
        }

        /// <summary>
        /// Resolves the symbol in two steps, first to an identifier and then to the dimension
        /// object, and returns null with logged errors if either step reports an error. Warnings
        /// from steps that succeed are still logged before the other overload does the attaching.
        /// </summary>
        public IClasificationDimension AddDimensionToClasification(IClasification clasification, string symbolDim)
        {
            IIdentifier id = new CIdentifier();
            IResult importResult = FDimensions.GetDimensionBySymbol(symbolDim, out id);
            if (importResult.Error)
            {
                LogErrorsAndWarnings(importResult);
                return null;
            }
            else
            {
                LogWarnings(importResult.Warnings);
            }


            IDimension dim;
            importResult = FDimensions.GetDimension(id, out dim); ;
            if (importResult.Error)
            {
                LogErrorsAndWarnings(importResult);
                return null;
            }
            else
            {
                LogWarnings(importResult.Warnings);
            }

            return AddDimensionToClasification(clasification, dim);
        }
        /// <summary>
        /// Attaches the dimension unless the definition already holds one with an equal Symbol, in
        /// which case the existing entry is returned with a warning and nothing is saved. A new
        /// entry is added to the in-memory definition and then saved. If the save fails, null is
        /// returned, but the entry stays in the in-memory list.
        /// </summary>
        public IClasificationDimension AddDimensionToClasification(IClasification clasification, IDimension dimension)
        {
            if (clasification == null)
            {
                LogCustomError("Nie przekazano obiektu klasyfikacji.");
                return null;
            }

            if (dimension == null)
            {
                LogCustomError("Nie przekazano obiektu wymiaru.");
                return null;
            }

            IClasificationDimension cDim = clasification.ClasificationDef.ClasificationDimensions.FirstOrDefault(x => x.Symbol == dimension.Symbol);

            if (cDim == null)
            {
                cDim = new CClasificationDimension(dimension);
                clasification.ClasificationDef.ClasificationDimensions.Add(cDim);

                IResult importResult = FClasifications.SaveClasificationDef(clasification.ClasificationDef);
                if (importResult.Error)
                {
                    LogErrorsAndWarnings(importResult);
                    return null;
                }
                else
                {
                    if (importResult.Warnings == null || importResult.Warnings.Count() == 0)
                    {
                        ProgressReport($"Wymiar \"{dimension.Symbol}\" został pomyślnie dodany do klasyfikacji.");
                    }
                    else
                    {
                        LogWarnings(importResult.Warnings);
                    }
                }
            }
            else
            {
                LogCustomWarn($"Wymiar \"{dimension.Symbol}\" jest już dodany do klasyfikacji.");
            }

            return cDim;
        }

        /// <summary>
        /// Loads the whole classification list and opens the first row whose Name and Owner both
        /// equal the arguments. Returns null when no row matches, when the list cannot be loaded,
        /// or when opening the match fails; the last two cases are logged.
        /// </summary>
        public IClasification GetClasification(string className, string owner)
        {
            DataSetClasifications.ClasificationsDataTable table;
            DataSetClasifications.ClasificationsRow row;

            IClasification clasification = null;

            IResult importResult = FClasifications.GetAllClasifications(out table);
            if (importResult.Success)
            {
                row = table.Where(x => x.Name == className && x.Owner == owner)
                                      .FirstOrDefault();

                if (row != null)
                {
                    importResult = FClasifications.GetClasification(new CIdentifier(row.Guid), out clasification);
                    if (importResult.Error)
                    {
                        LogErrorsAndWarnings(importResult);
                        return null;
                    }
                    else
                    {
                        LogWarnings(importResult.Warnings);
                    }
                }
            }
            else
            {
                LogErrorsAndWarnings(importResult);
                return clasification;
            }

            return clasification;
        }

        /// <summary>
        /// Tries four names in order, all with owner HMF: "Klasyfikacja towarów - HMF", then the
        /// "Klasyfikacji" spelling, then both without the " - HMF" suffix. The first match wins,
        /// and each attempt reloads the whole list, so a total miss costs four loads.
        /// </summary>
        public IClasification GetProductClasification()
        {
            IClasification clasification = GetClasification("Klasyfikacja towarów - HMF", "HMF");

            if (clasification == null)
                clasification = GetClasification("Klasyfikacji towarów - HMF", "HMF");

            if (clasification == null)
                clasification = GetClasification("Klasyfikacja towarów", "HMF");

            if (clasification == null)
                clasification = GetClasification("Klasyfikacji towarów", "HMF");

            return clasification;
        }

        /// <summary>
        /// Uses the same four-step fallback as GetProductClasification, for the contractor
        /// classification names.
        /// </summary>
        public IClasification GetContractorClasification()
        {
            IClasification clasification = GetClasification("Klasyfikacja kontrahentów - HMF", "HMF");

            if (clasification == null)
                clasification = GetClasification("Klasyfikacji kontrahentów - HMF", "HMF");

            if (clasification == null)
                clasification = GetClasification("Klasyfikacja kontrahentów", "HMF");

            if (clasification == null)
                clasification = GetClasification("Klasyfikacji kontrahentów", "HMF");

            return clasification;
        }

        /// <summary>
        /// Uses the same four-step fallback, for the sale document classification names.
        /// </summary>
        public IClasification GetSaleDocumentsClasification()
        {
            IClasification clasification = GetClasification("Klasyfikacja dokumentów sprzedaży - HMF", "HMF");

            if (clasification == null)
                clasification = GetClasification("Klasyfikacji dokumentów sprzedaży - HMF", "HMF");

            if (clasification == null)
                clasification = GetClasification("Klasyfikacja dokumentów sprzedaży", "HMF");

            if (clasification == null)
                clasification = GetClasification("Klasyfikacji dokumentów sprzedaży", "HMF");

            return clasification;
        }

        /// <summary>
        /// Uses the same four-step fallback, for the purchase document classification names.
        /// </summary>
        public IClasification GetPurchaseDocumentsClasification()
        {
            IClasification clasification = GetClasification("Klasyfikacja dokumentów zakupu - HMF", "HMF");

            if (clasification == null)
                clasification = GetClasification("Klasyfikacji dokumentów zakupu - HMF", "HMF");

            if (clasification == null)
                clasification = GetClasification("Klasyfikacja dokumentów zakupu", "HMF");

            if (clasification == null)
                clasification = GetClasification("Klasyfikacji dokumentów zakupu", "HMF");

            return clasification;
        }

        /// <summary>
        /// Logs every exception and then every warning of a result; a null array in either is
        /// skipped.
        /// </summary>
        private void LogErrorsAndWarnings(IResult result)
        {
            LogErrors(result.Exceptions);
            LogWarnings(result.Warnings);
        }

        private void LogErrors(System.Exception[] exceptions)
        {
            if (exceptions == null) return;

            foreach (System.Exception e in exceptions)
            {
                logService.Error(e);
            }
        }
        /// <summary>
        /// Logs one exception and does nothing on null.
        /// </summary>
        private void LogError(System.Exception exception)
        {
            if (exception == null) return;

            logService.Error(exception);
        }

        /// <summary>
        /// Logs each warning separately; a null array logs nothing.
        /// </summary>
        private void LogWarnings(EVRIVIKWarning[] warrnings)
        {
            if (warrnings == null) return;

            foreach (EVRIVIKWarning e in warrnings)
            {
                logService.Warn(e);
            }
        }

        private void LogCustomWarn(string message)
        {
            logService.Warn(message);
        }


        private void LogCustomError(string message)
        {
            logService.Error(message);
        }

        /// <summary>
        /// Progress messages go to the info level, separate from warnings and errors.
        /// </summary>
        private void ProgressReport(string message)
        {
            logService.Info(message);
        }
    }

}
