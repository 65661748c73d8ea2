namespace PrilaDex.Handel.ViewLayer.Resources {
    /// <summary>
    ///   Klasa zasobów sieci Web typu strongly-typed, służąca do wyszukiwania zlokalizowanych ciągów itd.
    /// </summary>
    // Ta klasa została automatycznie wygenerowana za pomocą narzędzia StronglyTypedResourceBuilder
    // — klasy generyczna, takiej jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, należy edytować plik ResX, a następnie ponownie uruchomić narzędzie ResGen
    // z opcją /str lub ponownie skompilować projekt programu Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Language() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PrilaDex.Handel.ViewLayer.Resources.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Nadpisuje bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów, używając tej klasy zasobów typu strongly-typed.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Pole &apos;{0}&apos; powinno być zaznaczone.
        /// </summary>
        public static string Mpp_ShouldBeChecked {
            get {
                return ResourceManager.GetString("Mpp_ShouldBeChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Pole &apos;{0}&apos; nie powinno być zaznaczone.
        /// </summary>
        public static string Mpp_ShouldNotBeChecked {
            get {
                return ResourceManager.GetString("Mpp_ShouldNotBeChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Widoczne pomimo nieaktywności ze względu na niezdefiniowany wzorzec księgowania lub nieprawidłowo zdefiniowane konto rozrachunkowe wskazane we wzorcu.
        /// </summary>
        public static string Validation_AccountingPattern {
            get {
                return ResourceManager.GetString("Validation_AccountingPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Data płatności i Data wpływu powinny być takie same ze względu na formę płatności.
        /// </summary>
        public static string Validation_DeadlineEarlierThanIssue {
            get {
                return ResourceManager.GetString("Validation_DeadlineEarlierThanIssue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Data &apos;{0}&apos; jest zbyt odległa w przyszłości..
        /// </summary>
        public static string Validation_LatestDate {
            get {
                return ResourceManager.GetString("Validation_LatestDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie określono NIP kontrahenta.
        /// </summary>
        public static string Validation_MissingContractorNip {
            get {
                return ResourceManager.GetString("Validation_MissingContractorNip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie określono waluty.
        /// </summary>
        public static string Validation_MissingCurrency {
            get {
                return ResourceManager.GetString("Validation_MissingCurrency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie określono daty płatności.
        /// </summary>
        public static string Validation_MissingDeadline {
            get {
                return ResourceManager.GetString("Validation_MissingDeadline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie określono komórki organizacyjnej.
        /// </summary>
        public static string Validation_MissingDepartment {
            get {
                return ResourceManager.GetString("Validation_MissingDepartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie określono magazynu.
        /// </summary>
        public static string Validation_MissingInventory {
            get {
                return ResourceManager.GetString("Validation_MissingInventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie określono daty wystawienia.
        /// </summary>
        public static string Validation_MissingIssueDate {
            get {
                return ResourceManager.GetString("Validation_MissingIssueDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie określono formy płatności.
        /// </summary>
        public static string Validation_MissingPaymentForm {
            get {
                return ResourceManager.GetString("Validation_MissingPaymentForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie określono rejestru.
        /// </summary>
        public static string Validation_MissingPaymentRegister {
            get {
                return ResourceManager.GetString("Validation_MissingPaymentRegister", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie określono daty sprzedaży.
        /// </summary>
        public static string Validation_MissingSaleDate {
            get {
                return ResourceManager.GetString("Validation_MissingSaleDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do W pozycji {0} nie określono opisu.
        /// </summary>
        public static string Validation_PositionMissingDescription {
            get {
                return ResourceManager.GetString("Validation_PositionMissingDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do W pozycji {0} określono zerową cenę..
        /// </summary>
        public static string Validation_PositionPriceZero {
            get {
                return ResourceManager.GetString("Validation_PositionPriceZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do W pozycji {0} określono zerową ilość (chyba, że pozycja jest wyróżnikiem)..
        /// </summary>
        public static string Validation_PositionQuantityZero {
            get {
                return ResourceManager.GetString("Validation_PositionQuantityZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do W pozycji {0} określono zerową wartość..
        /// </summary>
        public static string Validation_PositionValueZero {
            get {
                return ResourceManager.GetString("Validation_PositionValueZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Data powstania obowiązku podatkowego powinna być mniejsza lub równa dacie wystawienia.
        /// </summary>
        public static string Validation_SaleDateLaterThanIssue {
            get {
                return ResourceManager.GetString("Validation_SaleDateLaterThanIssue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Data &apos;{0}&apos;, to przyszłość.. Czy aby na pewno?.
        /// </summary>
        public static string Validation_TodaysDate {
            get {
                return ResourceManager.GetString("Validation_TodaysDate", resourceCulture);
            }
        }
    }
}
