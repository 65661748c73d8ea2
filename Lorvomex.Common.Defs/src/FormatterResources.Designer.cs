namespace Lorvomex.Common.Defs
{
    /// <summary>
    ///   Klasa zasobów wymagająca metody resursz strongly typed
    ///   na potrzeby wyszukiwania zlokalizowanych ciągów itd.
    /// </summary>
    // Klasa została utworzona automatycznie przez narzędzie StronglyTypedResourceBuilder,
    // wykorzystujące narzędzie takie jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć element składowy, należy edytować plik zasobów za pomocą edytora ResGen,
    // z uwzględnieniem polecenia /str lub ponownie uruchomić narzędzie Resgen.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FormatterResources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FormatterResources()
        {
        }

        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Common.Defs.FormatterResources", typeof(FormatterResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Przesłania bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów za pomocą tej silnie typizowanej klasy zasobów.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do: Wystąpił błąd przypisania zestawu dla zestawu Lorvomex.Common (Nazwa: {0}, Klasa: {1}).
        /// </summary>
        internal static string EX_BINDING_FAILURE
        {
            get
            {
                return ResourceManager.GetString("EX_BINDING_FAILURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do: Odwzorowanie właściwości dla publicKeyToken=&apos;{0}&apos; i wersji=&apos;{1}&apos; jest już zdefiniowane.
        /// </summary>
        internal static string EX_REMAP_ALREADY_DEFINED
        {
            get
            {
                return ResourceManager.GetString("EX_REMAP_ALREADY_DEFINED", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do: Odwzorowanie właściwości dla publicKeyToken=&apos;{0}&apos; nie jest jeszcze zdefiniowane.
        /// </summary>
        internal static string EX_REMAP_NOT_DEFINED
        {
            get
            {
                return ResourceManager.GetString("EX_REMAP_NOT_DEFINED", resourceCulture);
            }
        }
    }
}
