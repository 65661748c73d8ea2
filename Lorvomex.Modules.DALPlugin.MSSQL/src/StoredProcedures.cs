/*
 * Wraps the string resources under Lorvomex.Modules.DALPlugin.MSSQL.StoredProcedures in typed
 * static properties, one per key, all read through one lazily built ResourceManager with the
 * class-wide culture from Culture. The keys fall into families by form: del_sp_ keys, sp_ keys,
 * and keys ending in _proc, and most del_sp_ keys share their suffix with an sp_ key. The class
 * only returns text by key and never combines, orders or runs what it returns.
 */
namespace Lorvomex.Modules.DALPlugin.MSSQL {
    /// <summary>
    ///   Klasa zasobu wymagająca wpisania, między innymi, typu do wyszukiwania zasobów
    ///   etc.
    /// </summary>
    // Ta klasa została automatycznie wygenerowana za pomocą narzędzia StronglyTypedResourceBuilder
    // przez narzędzie takie jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik ResX, a następnie ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie utwórz projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StoredProcedures {
        
        /// <summary>
        /// Manager for this class alone, created on the first use of ResourceManager and never
        /// replaced afterwards by this class.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture for every lookup in this class; null means each read follows the calling
        /// thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StoredProcedures() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // On the first read the field is null, so a new manager is built and stored; every
            // later read returns that same object.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name and the assembly together locate the embedded resource; a
                    // mismatch surfaces as MissingManifestResourceException on the first
                    // GetString, not here.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Modules.DALPlugin.MSSQL.StoredProcedures", typeof(StoredProcedures).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobu za pomocą tej silnie typizowanej klasy zasobu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Set this before reading properties to pin the language, for example to the invariant
            // culture to get the neutral resources regardless of the thread's UI culture.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// AnonymizeData_proc and the other _proc keys follow the same read pattern as the sp_
        /// keys; the suffix is part of the key and must be kept when calling GetString by name.
        /// </summary>
        internal static string AnonymizeData_proc {
            get {
                return ResourceManager.GetString("AnonymizeData_proc", resourceCulture);
            }
        }
        
        /// <summary>
        /// Of the del_sp_ keys, this one and del_sp_InsertContactWithDetails are the only ones with
        /// no sp_ key of the same suffix in this class; every other del_sp_ suffix, such as
        /// FillHistoryForReplication, also appears under sp_.
        /// </summary>
        internal static string del_sp_FillContractorsHistoryForReplication {
            get {
                return ResourceManager.GetString("del_sp_FillContractorsHistoryForReplication", resourceCulture);
            }
        }
        
        internal static string del_sp_FillElementsHistoryForReplication {
            get {
                return ResourceManager.GetString("del_sp_FillElementsHistoryForReplication", resourceCulture);
            }
        }
        
        internal static string del_sp_FillHistoryForReplication {
            get {
                return ResourceManager.GetString("del_sp_FillHistoryForReplication", resourceCulture);
            }
        }
        
        internal static string del_sp_InsertBankingInfoAndAccounts {
            get {
                return ResourceManager.GetString("del_sp_InsertBankingInfoAndAccounts", resourceCulture);
            }
        }
        
        internal static string del_sp_InsertContactWithDetails {
            get {
                return ResourceManager.GetString("del_sp_InsertContactWithDetails", resourceCulture);
            }
        }
        
        internal static string del_sp_InsertElementAndAttrs {
            get {
                return ResourceManager.GetString("del_sp_InsertElementAndAttrs", resourceCulture);
            }
        }
        
        internal static string del_sp_NonQueryEliminateZombieLoggedOnUsers {
            get {
                return ResourceManager.GetString("del_sp_NonQueryEliminateZombieLoggedOnUsers", resourceCulture);
            }
        }
        
        internal static string del_sp_ReadNotifications {
            get {
                return ResourceManager.GetString("del_sp_ReadNotifications", resourceCulture);
            }
        }
        
        internal static string del_sp_ReadNotificationsHistory {
            get {
                return ResourceManager.GetString("del_sp_ReadNotificationsHistory", resourceCulture);
            }
        }
        
        internal static string del_sp_SaveBankingInfoAndAccounts {
            get {
                return ResourceManager.GetString("del_sp_SaveBankingInfoAndAccounts", resourceCulture);
            }
        }
        
        internal static string del_sp_SaveContactWithDetails {
            get {
                return ResourceManager.GetString("del_sp_SaveContactWithDetails", resourceCulture);
            }
        }
        
        internal static string del_sp_SaveElementAndAttrs {
            get {
                return ResourceManager.GetString("del_sp_SaveElementAndAttrs", resourceCulture);
            }
        }
        
        internal static string del_sp_SaveNotifications {
            get {
                return ResourceManager.GetString("del_sp_SaveNotifications", resourceCulture);
            }
        }
        
        internal static string del_sp_UpdateBankingInfoAndAccounts {
            get {
                return ResourceManager.GetString("del_sp_UpdateBankingInfoAndAccounts", resourceCulture);
            }
        }
        
        internal static string del_sp_UpdateElementAndAttrs {
            get {
                return ResourceManager.GetString("del_sp_UpdateElementAndAttrs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Four _proc keys in a row start here; their names carry no sp_ prefix, so they sit
        /// outside the del_sp_ and sp_ pairing.
        /// </summary>
        internal static string GenerateDefaultIndexesSettings_proc {
            get {
                return ResourceManager.GetString("GenerateDefaultIndexesSettings_proc", resourceCulture);
            }
        }
        
        internal static string RebuildIndexes_proc {
            get {
                return ResourceManager.GetString("RebuildIndexes_proc", resourceCulture);
            }
        }
        
        internal static string RebuildTableIndexes_proc {
            get {
                return ResourceManager.GetString("RebuildTableIndexes_proc", resourceCulture);
            }
        }
        
        internal static string SearchForDataToAnonymize_proc {
            get {
                return ResourceManager.GetString("SearchForDataToAnonymize_proc", resourceCulture);
            }
        }
        
        /// <summary>
        /// The sp_ keys begin here; sp_FillElementsHistoryForReplication pairs with
        /// del_sp_FillElementsHistoryForReplication above, and the same holds for each later sp_
        /// key that has a del_sp_ form.
        /// </summary>
        internal static string sp_FillElementsHistoryForReplication {
            get {
                return ResourceManager.GetString("sp_FillElementsHistoryForReplication", resourceCulture);
            }
        }
        
        internal static string sp_FillHistoryForReplication {
            get {
                return ResourceManager.GetString("sp_FillHistoryForReplication", resourceCulture);
            }
        }
        
        internal static string sp_InsertBankingInfoAndAccounts {
            get {
                return ResourceManager.GetString("sp_InsertBankingInfoAndAccounts", resourceCulture);
            }
        }
        
        internal static string sp_InsertElementAndAttrs {
            get {
                return ResourceManager.GetString("sp_InsertElementAndAttrs", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three sp_Make keys ending in Anonymous_proc combine the sp_ prefix with the _proc
        /// suffix and have no del_sp_ counterpart.
        /// </summary>
        internal static string sp_MakeBankAccountAnonymous_proc {
            get {
                return ResourceManager.GetString("sp_MakeBankAccountAnonymous_proc", resourceCulture);
            }
        }
        
        internal static string sp_MakeContactAnonymous_proc {
            get {
                return ResourceManager.GetString("sp_MakeContactAnonymous_proc", resourceCulture);
            }
        }
        
        internal static string sp_MakePersonAnonymous_proc {
            get {
                return ResourceManager.GetString("sp_MakePersonAnonymous_proc", resourceCulture);
            }
        }
        
        internal static string sp_NonQueryEliminateZombieLoggedOnUsers {
            get {
                return ResourceManager.GetString("sp_NonQueryEliminateZombieLoggedOnUsers", resourceCulture);
            }
        }
        
        internal static string sp_ReadNotifications {
            get {
                return ResourceManager.GetString("sp_ReadNotifications", resourceCulture);
            }
        }
        
        internal static string sp_ReadNotificationsHistory {
            get {
                return ResourceManager.GetString("sp_ReadNotificationsHistory", resourceCulture);
            }
        }
        
        internal static string sp_SaveBankingInfoAndAccounts {
            get {
                return ResourceManager.GetString("sp_SaveBankingInfoAndAccounts", resourceCulture);
            }
        }
        
        internal static string sp_SaveContactWithDetails {
            get {
                return ResourceManager.GetString("sp_SaveContactWithDetails", resourceCulture);
            }
        }
        
        internal static string sp_SaveElementAndAttrs {
            get {
                return ResourceManager.GetString("sp_SaveElementAndAttrs", resourceCulture);
            }
        }
        
        internal static string sp_SaveNotifications {
            get {
                return ResourceManager.GetString("sp_SaveNotifications", resourceCulture);
            }
        }
        
        internal static string sp_UpdateBankingInfoAndAccounts {
            get {
                return ResourceManager.GetString("sp_UpdateBankingInfoAndAccounts", resourceCulture);
            }
        }
        
        internal static string sp_UpdateElementAndAttrs {
            get {
                return ResourceManager.GetString("sp_UpdateElementAndAttrs", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the final property and the last _proc key; like all the others, it returns null
        /// when the key is absent for every culture in the fallback chain.
        /// </summary>
        internal static string UpdateStatisticsForRebuiltIndexesTables_proc {
            get {
                return ResourceManager.GetString("UpdateStatisticsForRebuiltIndexesTables_proc", resourceCulture);
            }
        }
    }
}
