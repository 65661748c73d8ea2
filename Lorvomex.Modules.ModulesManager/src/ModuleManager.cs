#region Using directives
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Application;
using PrilaDex.SplashAndLogin.Controls;
#endregion

namespace Lorvomex.Modules.ModulesManager
{
	/// <summary>
	/// Moduł zarządzający modułami zewnętrznymi (takimi, o których producent programu nie wie).
	/// </summary>
    /// <remarks>
    /// CR 33227: Obsługa ładowania/wyładowywania zewnętrznych modułów użytkownika.
    /// </remarks>
    public sealed class ModuleManager : CModule
    {
        #region Stale

        [Obsolete("Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji")]
        [ObsoleteFrom("15.0.508.0")]
        private const string TRACE_ID = "module_modules_manager";
        private const string GUID = "{C845E853-89C8-4a61-A03C-EAC55310E2E9}";
		
		#endregion

        #region Konstruktory

        /// <summary>
        /// Subscribed for the module's whole lifetime; InternalUnprepare removes the handler so a
        /// released module is not called on later loads.
        /// </summary>
        public ModuleManager()
        {
		    FModules.CancelModule += new EventHandler<CancelExternalModuleEventArgs>(FModules_CancelModule);
        }

        #endregion

        #region Metody chronione

        /// <summary>
        /// The base class releases first; the handler is detached afterwards and the base result is
        /// passed through unchanged.
        /// </summary>
        public override IResult InternalUnprepare()
        {
            IResult result = base.InternalUnprepare();

            // A fresh delegate still removes the handler, because delegates compare equal by
            // target and method.
            FModules.CancelModule -= new EventHandler<CancelExternalModuleEventArgs>(FModules_CancelModule);

            return result;
        }

        #endregion

        #region Metody prywatne

        /// <summary>
        /// Reakcja na żądanie anulowania ładowania zewnętrznego modułu.
        /// </summary>
        /// <param name="sender">Obiekt zdażeniowy.</param>
        /// <param name="e">Parametry zdarzenia.</param>
        private void FModules_CancelModule(object sender, CancelExternalModuleEventArgs e)
        {
            // Holds only the modules with no saved decision; the dialog is shown only when this is
            // not empty.
            List<Pair<IModuleToLoad, bool>> noConfigValList = new List<Pair<IModuleToLoad, bool>>();
            // Holds every module from the request, so the dialog lists all of them and a
            // confirmation rewrites the decision for each.
            List<Pair<IModuleToLoad, bool>> internalModulesList = new List<Pair<IModuleToLoad, bool>>();
            int count = e.ModList.Count;
            int noConfigValCount = 0;

            // Przygotowanie encji z konfiguracji
            PrepareEntity();

            // Odczyt encji z konfiguracji
            ExternalModulesEntity ent;

            // PrepareEntity runs first, so on first use this read finds an empty entity instead of
            // failing.
            EVRIVIKUtility.Verify(FConfig.GetEntityValue("EXT_MODULES_ENTITY_NAME", ConfigEntryScope.User, out ent));

            // Pętla sprawdzająca, które z modułów zostały jeszcze nie zaakceptowane
            for (int i = 0; i < count; i++)
            {
                // Decisions are keyed by full assembly name, including version, so a new version
                // of an add-in counts as undecided.
                object val = ent[e.ModList[i].First.AssemblyName.FullName];

                // Undecided modules start with Second = true, meaning cancelled. They stay that
                // way if the dialog is closed without accepting.
                if (val == null)
                {
                    // Ustawienie flagi wyświetlania okna informującego
                    e.ModList[i].Second = true;
                    noConfigValList.Add(e.ModList[i]);
                    noConfigValCount++;
                }
                else if (val is bool)
                {
                    // The stored bool is the cancel flag itself, in the same sense as Second.
                    // Values that are not bool leave the flag unchanged.
                    e.ModList[i].Second = (bool)val;
                }
                internalModulesList.Add(e.ModList[i]);
            }

            // Jeśli istnieją moduły do wyświetlenia poinformowania
            if (noConfigValCount > 0)
            {
                // Stworzenie okna informującego i wypełnienie go danymi
                ExternalModuleInfoForm mif = new ExternalModuleInfoForm(noConfigValList, internalModulesList);
                mif.FillView();

                // The splash is hidden before the modal dialog so it does not cover it.
                if (SplashManager.IsVisible)
                {
                    SplashManager.Hide();
                }

                mif.ShowDialog();

                // Jeżeli zaakceptowano załadowanie modułów
                if (mif.AcceptLoadingModules())
                {
                    // Przepisanie akceptacji z okna do obiektu
                    List<Pair<IModuleToLoad, bool>> xmodules = internalModulesList;

                    for (int i = 0; i < xmodules.Count; i++)
                    {
                        bool val = mif.GetLoadModuleValueFromView(xmodules[i].First.AssemblyName.FullName);
                        // Pobranie indeksu modułu z listy modułów do załadowania
                        int foundIndex = e.ModList.FindIndex(p => p.First == xmodules[i].First);

                        if (foundIndex >= 0)
                        {
                            // Znaleziono moduł -> pobranie akceptacji z widoku
                            e.ModList[foundIndex].Second = !val;
                            // The entity changes only when the user asked to remember the choices.
                            // It is still written back below either way.
                            if (mif.SaveConfig())
                            {
                                // Jeżeli użytkownik chce zapamiętać akceptację -> modyfikacja encji
                                ent[xmodules[i].First.AssemblyName.FullName] = !val;
                            }
                        }
                        else
                        {
                            // Nie znaleziono modułu w liście modułów do załadowania
                            FTrace.TraceEvent(EVRIVIKTraceEventType.Error, "ModuleManager.CancelModule", "Możliwe wystąpienie błędu wewnętrznego w FModules_CancelModule", xmodules[i]);
                        }
                    }

                    // Zapisanie konfiguracji
                    EVRIVIKUtility.Verify(FConfig.SetEntityValue("EXT_MODULES_ENTITY_NAME", ent, ConfigEntryScope.User));
                    // Persists the user scope, so the choices apply at the next start.
                    CResult.Verify(FConfig.SaveConfig(ConfigEntryScope.User));
                }
            }
        }

        /// <summary>
        /// Przygotowanie encji z konfiguracji.
        /// </summary>
        private void PrepareEntity()
        {
            // Sprawdzenie istnienia encji
            bool exists = false;

            FConfig.EntityExists("EXT_MODULES_ENTITY_NAME", ConfigEntryScope.User, out exists);

            if (!exists)
            {
                EVRIVIKUtility.Verify(FConfig.DefineEntity("EXT_MODULES_ENTITY_NAME", new ExternalModulesEntity(), ConfigEntryScope.User));
            }
        }

		#endregion

        #region Metody zdefiniowane abstrakcyjnie w klasie bazowej

		protected override ICollection<ModuleDependency> GetDependentOnModules()
		{
			return new ModuleDependency[] { };
		}

        protected override string ModuleGuid()
        {
		    return GUID;
        }

		protected override string ModuleName()
		{
		    return "Zewnętrzne moduły użytkownika";
		}

		protected override string ModuleDesc()
		{
		    return "Moduł odpowiedzialny za zarządzanie innymi, zewnętrznymi modułami użytkownika";
		}

		#endregion
    }
}
