namespace Lorvomex.Common.Subjects.PersonalDataDisclosures {
    /// <summary>
    ///   Klasa zasobu fortemowego, służąca do wyszukiwania zlokalizowanych ciągów itd.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie za pomocą narzędzia StronglyTypedResourceBuilder
    // klasa została wygenerowana za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć element członkowski, edytuj plik .ResX, a następnie ponownie uruchom program ResGen
    // z opcją /str lub ponownie utwórz projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FPersonalDataDisclosuresResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FPersonalDataDisclosuresResource() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie elementu ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Common.Subjects.PersonalDataDisclosures.FPersonalDataDisclosuresResource", typeof(FPersonalDataDisclosuresResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobu za pomocą tej silnie typizowanej klasy zasobu.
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
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy dodawaniu oświadczeń.
        /// </summary>
        internal static string AddPersonalDataDisclosure {
            get {
                return ResourceManager.GetString("AddPersonalDataDisclosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy porównywaniu oświadczeń.
        /// </summary>
        internal static string ComparePDDisclosures {
            get {
                return ResourceManager.GetString("ComparePDDisclosures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy odładowywaniu usługodawcy.
        /// </summary>
        internal static string Deinitialize_FPersonalDataDisclosures {
            get {
                return ResourceManager.GetString("Deinitialize_FPersonalDataDisclosures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie znaleziono oświadczenia do usunięcia.
        /// </summary>
        internal static string ErrorPersonalDataDisclosureNotFound {
            get {
                return ResourceManager.GetString("ErrorPersonalDataDisclosureNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Telefonik o tytule {0} dla typu {1} jest już zarejestrowany. Prawdopodobnie inny usługodawca używa takiego telefoniku. Zmień tytuł telefoniku..
        /// </summary>
        internal static string EX_HANDLER_ALREADY_REGISTERED {
            get {
                return ResourceManager.GetString("EX_HANDLER_ALREADY_REGISTERED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie znaleziono telefoniku o tytule {0} dla typu {1}. Wyrejestrowywanie nie może zostać zrealizowane..
        /// </summary>
        internal static string EX_HANDLER_NOT_REGISTERED {
            get {
                return ResourceManager.GetString("EX_HANDLER_NOT_REGISTERED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy odczytywaniu oświadczenia.
        /// </summary>
        internal static string GetFPersonalDataDisclosure {
            get {
                return ResourceManager.GetString("GetFPersonalDataDisclosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy odczytywaniu oświadczeń.
        /// </summary>
        internal static string GetPersonalDataDisclosures {
            get {
                return ResourceManager.GetString("GetPersonalDataDisclosures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy odczytywaniu oświadczeń osoby fizycznej.
        /// </summary>
        internal static string GetPersonDisclosures {
            get {
                return ResourceManager.GetString("GetPersonDisclosures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy ładowaniu usługodawcy.
        /// </summary>
        internal static string Initialize_FPersonalDataDisclosures {
            get {
                return ResourceManager.GetString("Initialize_FPersonalDataDisclosures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy modyfikacji oświadczenia.
        /// </summary>
        internal static string ModifyPersonalDataDisclosure {
            get {
                return ResourceManager.GetString("ModifyPersonalDataDisclosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy tworzeniu nowego oświadczenia.
        /// </summary>
        internal static string NewPersonalDataDisclosuresResource {
            get {
                return ResourceManager.GetString("NewPersonalDataDisclosuresResource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy realizacji reakcji na &quot;On&quot;.
        /// </summary>
        internal static string OnPersonalDataDisclosure {
            get {
                return ResourceManager.GetString("OnPersonalDataDisclosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie znaleziono oświadczeń.
        /// </summary>
        internal static string PersonalDataDisclosureNotFound {
            get {
                return ResourceManager.GetString("PersonalDataDisclosureNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie znaleziono oświadczeń do odczytu.
        /// </summary>
        internal static string PersonalDataDisclosureNotFoundInfo {
            get {
                return ResourceManager.GetString("PersonalDataDisclosureNotFoundInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy usuwaniu oświadczenia.
        /// </summary>
        internal static string RemovePersonalDataDisclosure {
            get {
                return ResourceManager.GetString("RemovePersonalDataDisclosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy zapisie oświadczenia.
        /// </summary>
        internal static string SavePersonalDataDisclosure {
            get {
                return ResourceManager.GetString("SavePersonalDataDisclosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Błąd przy weryfikacji oświadczenia.
        /// </summary>
        internal static string ValidatePersonalDataDisclosure {
            get {
                return ResourceManager.GetString("ValidatePersonalDataDisclosure", resourceCulture);
            }
        }
    }
}
