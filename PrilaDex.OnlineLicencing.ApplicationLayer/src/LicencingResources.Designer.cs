namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    /// <summary>
    ///   Klasa zasobu ściśle kontrolowanego typu, która jest używana dla operacji tłumaczenia zasobów na języki obce itp.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie przez klasę StronglyTypedResourceBuilder
    // za pośrednictwem narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik ResX, a następnie uruchom ponownie narzędzie ResGen
    // z opcją /str lub ponownie utwórz projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    class LicencingResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LicencingResources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager używanej przez szczelnie wpisaną w kod klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PrilaDex.OnlineLicencing.ApplicationLayer.LicencingResources", typeof(LicencingResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Zastępuje właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przeszukiwań zasobów za pomocą tej klasy zasobu szczelnie wpisanego w kod.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nieprawidłowy podpis cyfrowy, aktualny wymagany identyfikator: .
        /// </summary>
        internal static string IncorrectDigitalSign {
            get {
                return ResourceManager.GetString("IncorrectDigitalSign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Rejestracja obecnej licencji nie jest możliwa.
        /// </summary>
        internal static string LicenceRegistrationNotPossible {
            get {
                return ResourceManager.GetString("LicenceRegistrationNotPossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Licencja nie została poprawnie zweryfikowana i brak wyników testu podpisu cyfrowego.
        /// </summary>
        internal static string LicenceWasNotVerifiedProperly {
            get {
                return ResourceManager.GetString("LicenceWasNotVerifiedProperly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do System wykrył naruszenie integralności danych dotyczących licencjonowania. Znak naruszenia: {0}.
        /// </summary>
        internal static string LicencingSystemIntegrityViolationDetectedTemplate {
            get {
                return ResourceManager.GetString("LicencingSystemIntegrityViolationDetectedTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Proszę przywrócić bazę danych firmy z kopii bezpieczeństwa..
        /// </summary>
        internal static string PleaseRestoreDatabaseFromBackup {
            get {
                return ResourceManager.GetString("PleaseRestoreDatabaseFromBackup", resourceCulture);
            }
        }
    }
}
