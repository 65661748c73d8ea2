/*
 * Lists currency codes as three-letter members, each with a Polish display name in a
 * System.ComponentModel DescriptionAttribute, which reflection or TypeDescriptor-based code can
 * read to show a label instead of the bare code. No member has an explicit value, so each member's
 * underlying int is its zero-based position in declaration order. The members are sorted
 * alphabetically by code. Besides national currencies, the list holds fund and accounting units,
 * metals and a no-currency entry.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The enum has no explicit values. Adding or removing a member anywhere but at the end shifts
    /// the number of every member after it. That matters wherever a value is stored or sent as an
    /// int rather than by name.
    /// </summary>
    [Description("Słownik kodów krajów")]
    public enum KodWalutyV3
    {
        /// <summary>
        /// AED is first, so its value is 0. That makes it what default(KodWalutyV3) and any
        /// uninitialized field of this type hold. For example, AFN is 1, ALL is 2 and AMD is 3.
        /// </summary>
        [Description("DIRHAM ZEA")]
        AED,
        [Description("AFGANI")]
        AFN,
        [Description("LEK")]
        ALL,
        [Description("DRAM")]
        AMD,
        [Description("GULDEN ANTYLI HOLENDERSKICH")]
        ANG,
        [Description("KWANZA")]
        AOA,
        [Description("PESO ARGENTYŃSKIE")]
        ARS,
        [Description("DOLAR AUSTRALIJSKI")]
        AUD,
        [Description("GULDEN ARUBAŃSKI")]
        AWG,
        [Description("MANAT AZERBEJDŻAŃSKI")]
        AZN,
        [Description("MARKA ZAMIENNA")]
        BAM,
        [Description("DOLAR BARBADOSKI")]
        BBD,
        [Description("TAKA")]
        BDT,
        [Description("LEW")]
        BGN,
        [Description("DINAR BAHRAJSKI")]
        BHD,
        [Description("FRANK BURUNDYJSKI")]
        BIF,
        [Description("DOLAR BERMUDZKI")]
        BMD,
        [Description("DOLAR BRUNEJSKI")]
        BND,
        [Description("BOLIWIANO")]
        BOB,
        /// <summary>
        /// BOV is a separate member beside BOB with its own description. Merging the two would
        /// change every later value.
        /// </summary>
        [Description("BOLIWIANO MVDOL")]
        BOV,
        [Description("REAL")]
        BRL,
        [Description("DOLAR BAHAMSKI")]
        BSD,
        [Description("NGULTRUM")]
        BTN,
        [Description("PULA")]
        BWP,
        [Description("RUBEL BIAŁORUSKI")]
        BYN,
        [Description("DOLAR BELIZEŃSKI")]
        BZD,
        [Description("DOLAR KANADYJSKI")]
        CAD,
        [Description("FRANK KONGIJSKI")]
        CDF,
        /// <summary>
        /// CHE, CHF and CHW are three distinct members. Their descriptions differ only in the text
        /// after FRANK SZWAJCARSKI.
        /// </summary>
        [Description("FRANK SZWAJCARSKI VIR EURO")]
        CHE,
        [Description("FRANK SZWAJCARSKI")]
        CHF,
        [Description("FRANK SZWAJCARSKI VIR FRANK")]
        CHW,
        /// <summary>
        /// CLF's description marks it as a unit of account, yet it sits among the ordinary codes
        /// under the same ordering rule.
        /// </summary>
        [Description("JEDNOSTKA ROZLICZENIOWA CHILIJSKA")]
        CLF,
        [Description("PESO CHILIJSKIE")]
        CLP,
        [Description("YUAN RENMINBI")]
        CNY,
        [Description("PESO KOLUMBIJSKIE")]
        COP,
        [Description("UNIDAD DE VALOR REAL KOLUMBILSKIE")]
        COU,
        [Description("COLON KOSTARYKAŃSKI")]
        CRC,
        [Description("PESO WYMIENIALNE")]
        CUC,
        [Description("PESO KUBAŃSKIE")]
        CUP,
        [Description("ESCUDO REPUBLIKI ZIELONEGO PRZYLĄDKA")]
        CVE,
        [Description("KORONA CZESKA")]
        CZK,
        [Description("FRANK DŻIBUTI")]
        DJF,
        [Description("KORONA DUŃSKA")]
        DKK,
        [Description("PESO DOMINIKAŃSKIE")]
        DOP,
        [Description("DINAR ALGIERSKI")]
        DZD,
        [Description("FUNT EGIPSKI")]
        EGP,
        [Description("NAKFA")]
        ERN,
        [Description("BIRR")]
        ETB,
        [Description("EURO")]
        EUR,
        [Description("DOLAR FIDŻI")]
        FJD,
        [Description("FUNT FALKLANDZKI")]
        FKP,
        [Description("FUNT SZTERLING")]
        GBP,
        [Description("LARI")]
        GEL,
        /// <summary>
        /// GGP, IMP and JEP name island pounds. They are ordinary members here and are placed
        /// alphabetically like the rest.
        /// </summary>
        [Description("FUNT GUERNSEY")]
        GGP,
        [Description("GHANA CEDI")]
        GHS,
        [Description("FUNT GIBRALTARSKI")]
        GIP,
        [Description("DALASI")]
        GMD,
        [Description("FRANK GWINEJSKI")]
        GNF,
        [Description("QUETZAL")]
        GTQ,
        [Description("DOLAR GUJAŃSKI")]
        GYD,
        [Description("DOLAR HONGKONGU")]
        HKD,
        [Description("LEMPIRA")]
        HNL,
        [Description("KUNA")]
        HRK,
        [Description("GOURDE")]
        HTG,
        [Description("FORINT")]
        HUF,
        [Description("RUPIA INDONEZYJSKA")]
        IDR,
        [Description("SZEKEL")]
        ILS,
        [Description("FUNT MANX")]
        IMP,
        [Description("RUPIA INDYJSKA")]
        INR,
        [Description("DINAR IRACKI")]
        IQD,
        [Description("RIAL IRAŃSKI")]
        IRR,
        [Description("KORONA ISLANDZKA")]
        ISK,
        [Description("FUNT JERSEY")]
        JEP,
        [Description("DOLAR JAMAJSKI")]
        JMD,
        [Description("DINAR JORDAŃSKI")]
        JOD,
        [Description("JEN")]
        JPY,
        [Description("SZYLING KENIJSKI")]
        KES,
        [Description("SOM")]
        KGS,
        [Description("RIEL")]
        KHR,
        [Description("FRANK KOMORÓW")]
        KMF,
        /// <summary>
        /// The descriptions of KPW and KRW, and later XCD, contain a soft hyphen (U+00AD) inside
        /// the word. It is normally invisible, so an exact comparison against a label typed without
        /// it will not match.
        /// </summary>
        [Description("WON PÓŁNOCNO\u00ADKOREAŃSKI")]
        KPW,
        [Description("WON POŁUDNIOWO\u00ADKOREAŃSKI")]
        KRW,
        [Description("DINAR KUWEJCKI")]
        KWD,
        [Description("DOLAR KAJMAŃSKI")]
        KYD,
        [Description("TENGE")]
        KZT,
        [Description("KIP")]
        LAK,
        [Description("FUNT LIBAŃSKI")]
        LBP,
        [Description("RUPIA LANKIJSKA")]
        LKR,
        [Description("DOLAR LIBERYJSKI")]
        LRD,
        [Description("LOTI")]
        LSL,
        [Description("DINAR LIBIJSKI")]
        LYD,
        [Description("DIRHAM MAROKAŃSKI")]
        MAD,
        [Description("LEJ MOŁDAWII")]
        MDL,
        [Description("ARIARY")]
        MGA,
        [Description("DENAR")]
        MKD,
        [Description("KYAT")]
        MMK,
        [Description("TUGRIK")]
        MNT,
        [Description("PATACA")]
        MOP,
        [Description("OUGUIYA")]
        MRU,
        [Description("RUPIA MAURITIUSU")]
        MUR,
        [Description("RUPIA MALEDIWSKA")]
        MVR,
        [Description("KWACHA MALAWIJSKA")]
        MWK,
        [Description("PESO MEKSYKAŃSKIE")]
        MXN,
        [Description("UNIDAD DE INVERSION (UDI) MEKSYKAŃSKIE")]
        MXV,
        [Description("RINGGIT")]
        MYR,
        [Description("METICAL")]
        MZN,
        [Description("DOLAR NAMIBIJSKI")]
        NAD,
        [Description("NAIRA")]
        NGN,
        [Description("CORDOBA ORO")]
        NIO,
        [Description("KORONA NORWESKA")]
        NOK,
        [Description("RUPIA NEPALSKA")]
        NPR,
        [Description("DOLAR NOWOZELANDZKI")]
        NZD,
        [Description("RIAL OMAŃSKI")]
        OMR,
        [Description("BALBOA")]
        PAB,
        [Description("SOL")]
        PEN,
        [Description("KINA")]
        PGK,
        [Description("PESO FILIPIŃSKIE")]
        PHP,
        [Description("RUPIA PAKISTAŃSKA")]
        PKR,
        [Description("ZŁOTY")]
        PLN,
        [Description("GUARANI")]
        PYG,
        [Description("RIAL KATARSKI")]
        QAR,
        [Description("LEJ RUMUŃSKI")]
        RON,
        [Description("DINAR SERBSKI")]
        RSD,
        [Description("RUBEL ROSYJSKI")]
        RUB,
        [Description("FRANK RWANDYJSKI")]
        RWF,
        [Description("RIAL SAUDYJSKI")]
        SAR,
        [Description("DOLAR WYSP SALOMONA")]
        SBD,
        [Description("RUPIA SESZELSKA")]
        SCR,
        [Description("FUNT SUDAŃSKI")]
        SDG,
        [Description("KORONA SZWEDZKA")]
        SEK,
        [Description("DOLAR SINGAPURSKI")]
        SGD,
        /// <summary>
        /// The SHP description, like TTD's, uses a no-break space (U+00A0) after the single-letter
        /// word I. Matching or splitting on an ordinary space treats that gap differently.
        /// </summary>
        [Description("FUNT ŚWIĘTEJ HELENY (ŚWIĘTA HELENA I\u00A0WYSPA WNIEBOWSTĄPIENIA)")]
        SHP,
        [Description("LEONE")]
        SLL,
        [Description("SZYLING SOMALIJSKI")]
        SOS,
        [Description("DOLAR SURINAMSKI")]
        SRD,
        [Description("FUNT POŁUDNIOWOSUDAŃSKI")]
        SSP,
        [Description("DOBRA")]
        STN,
        [Description("COLON SALWADORSKI (SV1)")]
        SVC,
        [Description("FUNT SYRYJSKI")]
        SYP,
        [Description("LILANGENI")]
        SZL,
        [Description("BAT")]
        THB,
        [Description("SOMONI")]
        TJS,
        [Description("MANAT TURKMEŃSKI")]
        TMT,
        [Description("DINAR TUNEZYJSKI")]
        TND,
        [Description("PAANGA")]
        TOP,
        [Description("LIRA TURECKA")]
        TRY,
        [Description("DOLAR TRYNIDADU I\u00A0TOBAGO")]
        TTD,
        [Description("NOWY DOLAR TAJWAŃSKI")]
        TWD,
        [Description("SZYLING TANZAŃSKI")]
        TZS,
        [Description("HRYWNA")]
        UAH,
        [Description("SZYLING UGANDYJSKI")]
        UGX,
        [Description("DOLAR AMERYKAŃSKI")]
        USD,
        /// <summary>
        /// USN is a separate member from USD even though its description extends the same base
        /// text. A switch that handles USD alone does not cover it.
        /// </summary>
        [Description("DOLAR AMERYKAŃSKI (NEXT DAY)")]
        USN,
        /// <summary>
        /// UYI and UYW carry identical description strings, so mapping a description back to a
        /// member is not one-to-one for these two.
        /// </summary>
        [Description("PESO EN UNIDADES INDEXADAS URUGWAJSKIE")]
        UYI,
        [Description("PESO URUGWAJSKIE")]
        UYU,
        [Description("PESO EN UNIDADES INDEXADAS URUGWAJSKIE")]
        UYW,
        [Description("SUM")]
        UZS,
        [Description("BOLIWAR SOBERANO")]
        VES,
        [Description("DONG")]
        VND,
        [Description("VATU")]
        VUV,
        [Description("TALA")]
        WST,
        [Description("FRANK CFA (BEAC)")]
        XAF,
        /// <summary>
        /// By their descriptions, XAG, XAU, XPD and XPT are metals and XBA to XBD are bond-market
        /// units. All of them share the enum with national currencies.
        /// </summary>
        [Description("SREBRO")]
        XAG,
        [Description("ZŁOTO")]
        XAU,
        [Description("BOND MARKETS UNIT EUROPEAN COMPOSITE UNIT (EURCO)")]
        XBA,
        [Description("BOND MARKETS UNIT EUROPEAN MONETARY UNIT (E.M.U.-6)")]
        XBB,
        [Description("BOND MARKETS UNIT EUROPEAN UNIT OF ACCOUNT 9 (E.U.A.-9)")]
        XBC,
        [Description("BOND MARKETS UNIT EUROPEAN UNIT OF ACCOUNT 17 (E.U.A.-17)")]
        XBD,
        [Description("DOLAR WSCHODNIO\u00ADKARAIBSKI")]
        XCD,
        /// <summary>
        /// XCG follows XCD to keep alphabetical order. An insertion mid-list like this renumbers
        /// every later member, so the int values of XDR through ZWL depend on it.
        /// </summary>
        [Description("GULDEN KARAIBSKI")]
        XCG,
        [Description("SDR MIĘDZYNARODOWY FUNDUSZ WALUTOWY")]
        XDR,
        [Description("FRANK CFA (BCEAO)")]
        XOF,
        [Description("PALLAD")]
        XPD,
        [Description("FRANK CFP")]
        XPF,
        [Description("PLATYNA")]
        XPT,
        [Description("SUCRE SISTEMA UNITARIO DE COMPENSACION REGIONAL DE PAGOS SUCRE")]
        XSU,
        [Description("ADB UNIT OF ACCOUNT MEMBER COUNTRIES OF THE AFRICAN DEVELOPMENT BANK GROUP")]
        XUA,
        /// <summary>
        /// XXX is the explicit no-currency entry. It is not the default value, which remains AED at
        /// 0, so an unset field does not read as no currency.
        /// </summary>
        [Description("BRAK WALUTY")]
        XXX,
        [Description("RIAL JEMEŃSKI")]
        YER,
        [Description("RAND")]
        ZAR,
        [Description("KWACHA ZAMBIJSKA")]
        ZMW,
        /// <summary>
        /// ZWL is the last member and so has the highest underlying value.
        /// </summary>
        [Description("DOLAR ZIMBABWE")]
        ZWL,
    }
}
