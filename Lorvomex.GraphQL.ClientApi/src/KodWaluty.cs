namespace Lorvomex.GraphQL.ClientApi
{
  /// <summary>
  /// Słownik kodów krajów
  /// </summary>
  [System.ComponentModel.Description("Słownik kodów krajów")]
  public enum KodWaluty
  {
    /// <summary>
    /// DIRHAM ZEA
    /// </summary>
    [System.ComponentModel.Description("DIRHAM ZEA")]
    AED,

    /// <summary>
    /// AFGANI
    /// </summary>
    [System.ComponentModel.Description("AFGANI")]
    AFN,

    /// <summary>
    /// LEK
    /// </summary>
    [System.ComponentModel.Description("LEK")]
    ALL,

    /// <summary>
    /// DRAM
    /// </summary>
    [System.ComponentModel.Description("DRAM")]
    AMD,

    /// <summary>
    /// GULDEN ANTYLI HOLENDERSKICH
    /// </summary>
    [System.ComponentModel.Description("GULDEN ANTYLI HOLENDERSKICH")]
    ANG,

    /// <summary>
    /// KWANZA
    /// </summary>
    [System.ComponentModel.Description("KWANZA")]
    AOA,

    /// <summary>
    /// PESO ARGENTYŃSKIE
    /// </summary>
    [System.ComponentModel.Description("PESO ARGENTYŃSKIE")]
    ARS,

    /// <summary>
    /// DOLAR AUSTRALIJSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR AUSTRALIJSKI")]
    AUD,

    /// <summary>
    /// GULDEN ARUBAŃSKI
    /// </summary>
    [System.ComponentModel.Description("GULDEN ARUBAŃSKI")]
    AWG,

    /// <summary>
    /// MANAT AZERBEJDŻAŃSKI
    /// </summary>
    [System.ComponentModel.Description("MANAT AZERBEJDŻAŃSKI")]
    AZN,

    /// <summary>
    /// MARKA ZAMIENNA
    /// </summary>
    [System.ComponentModel.Description("MARKA ZAMIENNA")]
    BAM,

    /// <summary>
    /// DOLAR BARBADOSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR BARBADOSKI")]
    BBD,

    /// <summary>
    /// TAKA
    /// </summary>
    [System.ComponentModel.Description("TAKA")]
    BDT,

    /// <summary>
    /// LEW
    /// </summary>
    [System.ComponentModel.Description("LEW")]
    BGN,

    /// <summary>
    /// DINAR BAHRAJSKI
    /// </summary>
    [System.ComponentModel.Description("DINAR BAHRAJSKI")]
    BHD,

    /// <summary>
    /// FRANK BURUNDYJSKI
    /// </summary>
    [System.ComponentModel.Description("FRANK BURUNDYJSKI")]
    BIF,

    /// <summary>
    /// DOLAR BERMUDZKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR BERMUDZKI")]
    BMD,

    /// <summary>
    /// DOLAR BRUNEJSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR BRUNEJSKI")]
    BND,

    /// <summary>
    /// BOLIWIANO
    /// </summary>
    [System.ComponentModel.Description("BOLIWIANO")]
    BOB,

    /// <summary>
    /// BOLIWIANO MVDOL
    /// </summary>
    [System.ComponentModel.Description("BOLIWIANO MVDOL")]
    BOV,

    /// <summary>
    /// REAL
    /// </summary>
    [System.ComponentModel.Description("REAL")]
    BRL,

    /// <summary>
    /// DOLAR BAHAMSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR BAHAMSKI")]
    BSD,

    /// <summary>
    /// NGULTRUM
    /// </summary>
    [System.ComponentModel.Description("NGULTRUM")]
    BTN,

    /// <summary>
    /// PULA
    /// </summary>
    [System.ComponentModel.Description("PULA")]
    BWP,

    /// <summary>
    /// RUBEL BIAŁORUSKI
    /// </summary>
    [System.ComponentModel.Description("RUBEL BIAŁORUSKI")]
    BYN,

    /// <summary>
    /// DOLAR BELIZEŃSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR BELIZEŃSKI")]
    BZD,

    /// <summary>
    /// DOLAR KANADYJSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR KANADYJSKI")]
    CAD,

    /// <summary>
    /// FRANK KONGIJSKI
    /// </summary>
    [System.ComponentModel.Description("FRANK KONGIJSKI")]
    CDF,

    /// <summary>
    /// FRANK SZWAJCARSKI VIR EURO
    /// </summary>
    [System.ComponentModel.Description("FRANK SZWAJCARSKI VIR EURO")]
    CHE,

    /// <summary>
    /// FRANK SZWAJCARSKI
    /// </summary>
    [System.ComponentModel.Description("FRANK SZWAJCARSKI")]
    CHF,

    /// <summary>
    /// FRANK SZWAJCARSKI VIR FRANK
    /// </summary>
    [System.ComponentModel.Description("FRANK SZWAJCARSKI VIR FRANK")]
    CHW,

    /// <summary>
    /// JEDNOSTKA ROZLICZENIOWA CHILIJSKA
    /// </summary>
    [System.ComponentModel.Description("JEDNOSTKA ROZLICZENIOWA CHILIJSKA")]
    CLF,

    /// <summary>
    /// PESO CHILIJSKIE
    /// </summary>
    [System.ComponentModel.Description("PESO CHILIJSKIE")]
    CLP,

    /// <summary>
    /// YUAN RENMINBI
    /// </summary>
    [System.ComponentModel.Description("YUAN RENMINBI")]
    CNY,

    /// <summary>
    /// PESO KOLUMBIJSKIE
    /// </summary>
    [System.ComponentModel.Description("PESO KOLUMBIJSKIE")]
    COP,

    /// <summary>
    /// UNIDAD DE VALOR REAL KOLUMBILSKIE
    /// </summary>
    [System.ComponentModel.Description("UNIDAD DE VALOR REAL KOLUMBILSKIE")]
    COU,

    /// <summary>
    /// COLON KOSTARYKAŃSKI
    /// </summary>
    [System.ComponentModel.Description("COLON KOSTARYKAŃSKI")]
    CRC,

    /// <summary>
    /// PESO WYMIENIALNE
    /// </summary>
    [System.ComponentModel.Description("PESO WYMIENIALNE")]
    CUC,

    /// <summary>
    /// PESO KUBAŃSKIE
    /// </summary>
    [System.ComponentModel.Description("PESO KUBAŃSKIE")]
    CUP,

    /// <summary>
    /// ESCUDO REPUBLIKI ZIELONEGO PRZYLĄDKA
    /// </summary>
    [System.ComponentModel.Description("ESCUDO REPUBLIKI ZIELONEGO PRZYLĄDKA")]
    CVE,

    /// <summary>
    /// KORONA CZESKA
    /// </summary>
    [System.ComponentModel.Description("KORONA CZESKA")]
    CZK,

    /// <summary>
    /// FRANK DŻIBUTI
    /// </summary>
    [System.ComponentModel.Description("FRANK DŻIBUTI")]
    DJF,

    /// <summary>
    /// KORONA DUŃSKA
    /// </summary>
    [System.ComponentModel.Description("KORONA DUŃSKA")]
    DKK,

    /// <summary>
    /// PESO DOMINIKAŃSKIE
    /// </summary>
    [System.ComponentModel.Description("PESO DOMINIKAŃSKIE")]
    DOP,

    /// <summary>
    /// DINAR ALGIERSKI
    /// </summary>
    [System.ComponentModel.Description("DINAR ALGIERSKI")]
    DZD,

    /// <summary>
    /// FUNT EGIPSKI
    /// </summary>
    [System.ComponentModel.Description("FUNT EGIPSKI")]
    EGP,

    /// <summary>
    /// NAKFA
    /// </summary>
    [System.ComponentModel.Description("NAKFA")]
    ERN,

    /// <summary>
    /// BIRR
    /// </summary>
    [System.ComponentModel.Description("BIRR")]
    ETB,

    /// <summary>
    /// EURO
    /// </summary>
    [System.ComponentModel.Description("EURO")]
    EUR,

    /// <summary>
    /// DOLAR FIDŻI
    /// </summary>
    [System.ComponentModel.Description("DOLAR FIDŻI")]
    FJD,

    /// <summary>
    /// FUNT FALKLANDZKI
    /// </summary>
    [System.ComponentModel.Description("FUNT FALKLANDZKI")]
    FKP,

    /// <summary>
    /// FUNT SZTERLING
    /// </summary>
    [System.ComponentModel.Description("FUNT SZTERLING")]
    GBP,

    /// <summary>
    /// LARI
    /// </summary>
    [System.ComponentModel.Description("LARI")]
    GEL,

    /// <summary>
    /// FUNT GUERNSEY
    /// </summary>
    [System.ComponentModel.Description("FUNT GUERNSEY")]
    GGP,

    /// <summary>
    /// GHANA CEDI
    /// </summary>
    [System.ComponentModel.Description("GHANA CEDI")]
    GHS,

    /// <summary>
    /// FUNT GIBRALTARSKI
    /// </summary>
    [System.ComponentModel.Description("FUNT GIBRALTARSKI")]
    GIP,

    /// <summary>
    /// DALASI
    /// </summary>
    [System.ComponentModel.Description("DALASI")]
    GMD,

    /// <summary>
    /// FRANK GWINEJSKI
    /// </summary>
    [System.ComponentModel.Description("FRANK GWINEJSKI")]
    GNF,

    /// <summary>
    /// QUETZAL
    /// </summary>
    [System.ComponentModel.Description("QUETZAL")]
    GTQ,

    /// <summary>
    /// DOLAR GUJAŃSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR GUJAŃSKI")]
    GYD,

    /// <summary>
    /// DOLAR HONGKONGU
    /// </summary>
    [System.ComponentModel.Description("DOLAR HONGKONGU")]
    HKD,

    /// <summary>
    /// LEMPIRA
    /// </summary>
    [System.ComponentModel.Description("LEMPIRA")]
    HNL,

    /// <summary>
    /// KUNA
    /// </summary>
    [System.ComponentModel.Description("KUNA")]
    HRK,

    /// <summary>
    /// GOURDE
    /// </summary>
    [System.ComponentModel.Description("GOURDE")]
    HTG,

    /// <summary>
    /// FORINT
    /// </summary>
    [System.ComponentModel.Description("FORINT")]
    HUF,

    /// <summary>
    /// RUPIA INDONEZYJSKA
    /// </summary>
    [System.ComponentModel.Description("RUPIA INDONEZYJSKA")]
    IDR,

    /// <summary>
    /// SZEKEL
    /// </summary>
    [System.ComponentModel.Description("SZEKEL")]
    ILS,

    /// <summary>
    /// FUNT MANX
    /// </summary>
    [System.ComponentModel.Description("FUNT MANX")]
    IMP,

    /// <summary>
    /// RUPIA INDYJSKA
    /// </summary>
    [System.ComponentModel.Description("RUPIA INDYJSKA")]
    INR,

    /// <summary>
    /// DINAR IRACKI
    /// </summary>
    [System.ComponentModel.Description("DINAR IRACKI")]
    IQD,

    /// <summary>
    /// RIAL IRAŃSKI
    /// </summary>
    [System.ComponentModel.Description("RIAL IRAŃSKI")]
    IRR,

    /// <summary>
    /// KORONA ISLANDZKA
    /// </summary>
    [System.ComponentModel.Description("KORONA ISLANDZKA")]
    ISK,

    /// <summary>
    /// FUNT JERSEY
    /// </summary>
    [System.ComponentModel.Description("FUNT JERSEY")]
    JEP,

    /// <summary>
    /// DOLAR JAMAJSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR JAMAJSKI")]
    JMD,

    /// <summary>
    /// DINAR JORDAŃSKI
    /// </summary>
    [System.ComponentModel.Description("DINAR JORDAŃSKI")]
    JOD,

    /// <summary>
    /// JEN
    /// </summary>
    [System.ComponentModel.Description("JEN")]
    JPY,

    /// <summary>
    /// SZYLING KENIJSKI
    /// </summary>
    [System.ComponentModel.Description("SZYLING KENIJSKI")]
    KES,

    /// <summary>
    /// SOM
    /// </summary>
    [System.ComponentModel.Description("SOM")]
    KGS,

    /// <summary>
    /// RIEL
    /// </summary>
    [System.ComponentModel.Description("RIEL")]
    KHR,

    /// <summary>
    /// FRANK KOMORÓW
    /// </summary>
    [System.ComponentModel.Description("FRANK KOMORÓW")]
    KMF,

    /// <summary>
    /// WON PÓŁNOCNO­KOREAŃSKI
    /// </summary>
    [System.ComponentModel.Description("WON PÓŁNOCNO\u00ADKOREAŃSKI")]
    KPW,

    /// <summary>
    /// WON POŁUDNIOWO­KOREAŃSKI
    /// </summary>
    [System.ComponentModel.Description("WON POŁUDNIOWO\u00ADKOREAŃSKI")]
    KRW,

    /// <summary>
    /// DINAR KUWEJCKI
    /// </summary>
    [System.ComponentModel.Description("DINAR KUWEJCKI")]
    KWD,

    /// <summary>
    /// DOLAR KAJMAŃSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR KAJMAŃSKI")]
    KYD,

    /// <summary>
    /// TENGE
    /// </summary>
    [System.ComponentModel.Description("TENGE")]
    KZT,

    /// <summary>
    /// KIP
    /// </summary>
    [System.ComponentModel.Description("KIP")]
    LAK,

    /// <summary>
    /// FUNT LIBAŃSKI
    /// </summary>
    [System.ComponentModel.Description("FUNT LIBAŃSKI")]
    LBP,

    /// <summary>
    /// RUPIA LANKIJSKA
    /// </summary>
    [System.ComponentModel.Description("RUPIA LANKIJSKA")]
    LKR,

    /// <summary>
    /// DOLAR LIBERYJSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR LIBERYJSKI")]
    LRD,

    /// <summary>
    /// LOTI
    /// </summary>
    [System.ComponentModel.Description("LOTI")]
    LSL,

    /// <summary>
    /// DINAR LIBIJSKI
    /// </summary>
    [System.ComponentModel.Description("DINAR LIBIJSKI")]
    LYD,

    /// <summary>
    /// DIRHAM MAROKAŃSKI
    /// </summary>
    [System.ComponentModel.Description("DIRHAM MAROKAŃSKI")]
    MAD,

    /// <summary>
    /// LEJ MOŁDAWII
    /// </summary>
    [System.ComponentModel.Description("LEJ MOŁDAWII")]
    MDL,

    /// <summary>
    /// ARIARY
    /// </summary>
    [System.ComponentModel.Description("ARIARY")]
    MGA,

    /// <summary>
    /// DENAR
    /// </summary>
    [System.ComponentModel.Description("DENAR")]
    MKD,

    /// <summary>
    /// KYAT
    /// </summary>
    [System.ComponentModel.Description("KYAT")]
    MMK,

    /// <summary>
    /// TUGRIK
    /// </summary>
    [System.ComponentModel.Description("TUGRIK")]
    MNT,

    /// <summary>
    /// PATACA
    /// </summary>
    [System.ComponentModel.Description("PATACA")]
    MOP,

    /// <summary>
    /// OUGUIYA
    /// </summary>
    [System.ComponentModel.Description("OUGUIYA")]
    MRU,

    /// <summary>
    /// RUPIA MAURITIUSU
    /// </summary>
    [System.ComponentModel.Description("RUPIA MAURITIUSU")]
    MUR,

    /// <summary>
    /// RUPIA MALEDIWSKA
    /// </summary>
    [System.ComponentModel.Description("RUPIA MALEDIWSKA")]
    MVR,

    /// <summary>
    /// KWACHA MALAWIJSKA
    /// </summary>
    [System.ComponentModel.Description("KWACHA MALAWIJSKA")]
    MWK,

    /// <summary>
    /// PESO MEKSYKAŃSKIE
    /// </summary>
    [System.ComponentModel.Description("PESO MEKSYKAŃSKIE")]
    MXN,

    /// <summary>
    /// UNIDAD DE INVERSION (UDI) MEKSYKAŃSKIE
    /// </summary>
    [System.ComponentModel.Description("UNIDAD DE INVERSION (UDI) MEKSYKAŃSKIE")]
    MXV,

    /// <summary>
    /// RINGGIT
    /// </summary>
    [System.ComponentModel.Description("RINGGIT")]
    MYR,

    /// <summary>
    /// METICAL
    /// </summary>
    [System.ComponentModel.Description("METICAL")]
    MZN,

    /// <summary>
    /// DOLAR NAMIBIJSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR NAMIBIJSKI")]
    NAD,

    /// <summary>
    /// NAIRA
    /// </summary>
    [System.ComponentModel.Description("NAIRA")]
    NGN,

    /// <summary>
    /// CORDOBA ORO
    /// </summary>
    [System.ComponentModel.Description("CORDOBA ORO")]
    NIO,

    /// <summary>
    /// KORONA NORWESKA
    /// </summary>
    [System.ComponentModel.Description("KORONA NORWESKA")]
    NOK,

    /// <summary>
    /// RUPIA NEPALSKA
    /// </summary>
    [System.ComponentModel.Description("RUPIA NEPALSKA")]
    NPR,

    /// <summary>
    /// DOLAR NOWOZELANDZKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR NOWOZELANDZKI")]
    NZD,

    /// <summary>
    /// RIAL OMAŃSKI
    /// </summary>
    [System.ComponentModel.Description("RIAL OMAŃSKI")]
    OMR,

    /// <summary>
    /// BALBOA
    /// </summary>
    [System.ComponentModel.Description("BALBOA")]
    PAB,

    /// <summary>
    /// SOL
    /// </summary>
    [System.ComponentModel.Description("SOL")]
    PEN,

    /// <summary>
    /// KINA
    /// </summary>
    [System.ComponentModel.Description("KINA")]
    PGK,

    /// <summary>
    /// PESO FILIPIŃSKIE
    /// </summary>
    [System.ComponentModel.Description("PESO FILIPIŃSKIE")]
    PHP,

    /// <summary>
    /// RUPIA PAKISTAŃSKA
    /// </summary>
    [System.ComponentModel.Description("RUPIA PAKISTAŃSKA")]
    PKR,

    /// <summary>
    /// ZŁOTY
    /// </summary>
    [System.ComponentModel.Description("ZŁOTY")]
    PLN,

    /// <summary>
    /// GUARANI
    /// </summary>
    [System.ComponentModel.Description("GUARANI")]
    PYG,

    /// <summary>
    /// RIAL KATARSKI
    /// </summary>
    [System.ComponentModel.Description("RIAL KATARSKI")]
    QAR,

    /// <summary>
    /// LEJ RUMUŃSKI
    /// </summary>
    [System.ComponentModel.Description("LEJ RUMUŃSKI")]
    RON,

    /// <summary>
    /// DINAR SERBSKI
    /// </summary>
    [System.ComponentModel.Description("DINAR SERBSKI")]
    RSD,

    /// <summary>
    /// RUBEL ROSYJSKI
    /// </summary>
    [System.ComponentModel.Description("RUBEL ROSYJSKI")]
    RUB,

    /// <summary>
    /// FRANK RWANDYJSKI
    /// </summary>
    [System.ComponentModel.Description("FRANK RWANDYJSKI")]
    RWF,

    /// <summary>
    /// RIAL SAUDYJSKI
    /// </summary>
    [System.ComponentModel.Description("RIAL SAUDYJSKI")]
    SAR,

    /// <summary>
    /// DOLAR WYSP SALOMONA
    /// </summary>
    [System.ComponentModel.Description("DOLAR WYSP SALOMONA")]
    SBD,

    /// <summary>
    /// RUPIA SESZELSKA
    /// </summary>
    [System.ComponentModel.Description("RUPIA SESZELSKA")]
    SCR,

    /// <summary>
    /// FUNT SUDAŃSKI
    /// </summary>
    [System.ComponentModel.Description("FUNT SUDAŃSKI")]
    SDG,

    /// <summary>
    /// KORONA SZWEDZKA
    /// </summary>
    [System.ComponentModel.Description("KORONA SZWEDZKA")]
    SEK,

    /// <summary>
    /// DOLAR SINGAPURSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR SINGAPURSKI")]
    SGD,

    /// <summary>
    /// FUNT ŚWIĘTEJ HELENY (ŚWIĘTA HELENA I WYSPA WNIEBOWSTĄPIENIA)
    /// </summary>
    [System.ComponentModel.Description("FUNT ŚWIĘTEJ HELENY (ŚWIĘTA HELENA I\u00A0WYSPA WNIEBOWSTĄPIENIA)")]
    SHP,

    /// <summary>
    /// LEONE
    /// </summary>
    [System.ComponentModel.Description("LEONE")]
    SLL,

    /// <summary>
    /// SZYLING SOMALIJSKI
    /// </summary>
    [System.ComponentModel.Description("SZYLING SOMALIJSKI")]
    SOS,

    /// <summary>
    /// DOLAR SURINAMSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR SURINAMSKI")]
    SRD,

    /// <summary>
    /// FUNT POŁUDNIOWOSUDAŃSKI
    /// </summary>
    [System.ComponentModel.Description("FUNT POŁUDNIOWOSUDAŃSKI")]
    SSP,

    /// <summary>
    /// DOBRA
    /// </summary>
    [System.ComponentModel.Description("DOBRA")]
    STN,

    /// <summary>
    /// COLON SALWADORSKI (SV1)
    /// </summary>
    [System.ComponentModel.Description("COLON SALWADORSKI (SV1)")]
    SVC,

    /// <summary>
    /// FUNT SYRYJSKI
    /// </summary>
    [System.ComponentModel.Description("FUNT SYRYJSKI")]
    SYP,

    /// <summary>
    /// LILANGENI
    /// </summary>
    [System.ComponentModel.Description("LILANGENI")]
    SZL,

    /// <summary>
    /// BAT
    /// </summary>
    [System.ComponentModel.Description("BAT")]
    THB,

    /// <summary>
    /// SOMONI
    /// </summary>
    [System.ComponentModel.Description("SOMONI")]
    TJS,

    /// <summary>
    /// MANAT TURKMEŃSKI
    /// </summary>
    [System.ComponentModel.Description("MANAT TURKMEŃSKI")]
    TMT,

    /// <summary>
    /// DINAR TUNEZYJSKI
    /// </summary>
    [System.ComponentModel.Description("DINAR TUNEZYJSKI")]
    TND,

    /// <summary>
    /// PAANGA
    /// </summary>
    [System.ComponentModel.Description("PAANGA")]
    TOP,

    /// <summary>
    /// LIRA TURECKA
    /// </summary>
    [System.ComponentModel.Description("LIRA TURECKA")]
    TRY,

    /// <summary>
    /// DOLAR TRYNIDADU I TOBAGO
    /// </summary>
    [System.ComponentModel.Description("DOLAR TRYNIDADU I\u00A0TOBAGO")]
    TTD,

    /// <summary>
    /// NOWY DOLAR TAJWAŃSKI
    /// </summary>
    [System.ComponentModel.Description("NOWY DOLAR TAJWAŃSKI")]
    TWD,

    /// <summary>
    /// SZYLING TANZAŃSKI
    /// </summary>
    [System.ComponentModel.Description("SZYLING TANZAŃSKI")]
    TZS,

    /// <summary>
    /// HRYWNA
    /// </summary>
    [System.ComponentModel.Description("HRYWNA")]
    UAH,

    /// <summary>
    /// SZYLING UGANDYJSKI
    /// </summary>
    [System.ComponentModel.Description("SZYLING UGANDYJSKI")]
    UGX,

    /// <summary>
    /// DOLAR AMERYKAŃSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR AMERYKAŃSKI")]
    USD,

    /// <summary>
    /// DOLAR AMERYKAŃSKI (NEXT DAY)
    /// </summary>
    [System.ComponentModel.Description("DOLAR AMERYKAŃSKI (NEXT DAY)")]
    USN,

    /// <summary>
    /// PESO EN UNIDADES INDEXADAS URUGWAJSKIE
    /// </summary>
    [System.ComponentModel.Description("PESO EN UNIDADES INDEXADAS URUGWAJSKIE")]
    UYI,

    /// <summary>
    /// PESO URUGWAJSKIE
    /// </summary>
    [System.ComponentModel.Description("PESO URUGWAJSKIE")]
    UYU,

    /// <summary>
    /// PESO EN UNIDADES INDEXADAS URUGWAJSKIE
    /// </summary>
    [System.ComponentModel.Description("PESO EN UNIDADES INDEXADAS URUGWAJSKIE")]
    UYW,

    /// <summary>
    /// SUM
    /// </summary>
    [System.ComponentModel.Description("SUM")]
    UZS,

    /// <summary>
    /// BOLIWAR SOBERANO
    /// </summary>
    [System.ComponentModel.Description("BOLIWAR SOBERANO")]
    VES,

    /// <summary>
    /// DONG
    /// </summary>
    [System.ComponentModel.Description("DONG")]
    VND,

    /// <summary>
    /// VATU
    /// </summary>
    [System.ComponentModel.Description("VATU")]
    VUV,

    /// <summary>
    /// TALA
    /// </summary>
    [System.ComponentModel.Description("TALA")]
    WST,

    /// <summary>
    /// FRANK CFA (BEAC)
    /// </summary>
    [System.ComponentModel.Description("FRANK CFA (BEAC)")]
    XAF,

    /// <summary>
    /// SREBRO
    /// </summary>
    [System.ComponentModel.Description("SREBRO")]
    XAG,

    /// <summary>
    /// ZŁOTO
    /// </summary>
    [System.ComponentModel.Description("ZŁOTO")]
    XAU,

    /// <summary>
    /// BOND MARKETS UNIT EUROPEAN COMPOSITE UNIT (EURCO)
    /// </summary>
    [System.ComponentModel.Description("BOND MARKETS UNIT EUROPEAN COMPOSITE UNIT (EURCO)")]
    XBA,

    /// <summary>
    /// BOND MARKETS UNIT EUROPEAN MONETARY UNIT (E.M.U.-6)
    /// </summary>
    [System.ComponentModel.Description("BOND MARKETS UNIT EUROPEAN MONETARY UNIT (E.M.U.-6)")]
    XBB,

    /// <summary>
    /// BOND MARKETS UNIT EUROPEAN UNIT OF ACCOUNT 9 (E.U.A.-9)
    /// </summary>
    [System.ComponentModel.Description("BOND MARKETS UNIT EUROPEAN UNIT OF ACCOUNT 9 (E.U.A.-9)")]
    XBC,

    /// <summary>
    /// BOND MARKETS UNIT EUROPEAN UNIT OF ACCOUNT 17 (E.U.A.-17)
    /// </summary>
    [System.ComponentModel.Description("BOND MARKETS UNIT EUROPEAN UNIT OF ACCOUNT 17 (E.U.A.-17)")]
    XBD,

    /// <summary>
    /// DOLAR WSCHODNIO­KARAIBSKI
    /// </summary>
    [System.ComponentModel.Description("DOLAR WSCHODNIO\u00ADKARAIBSKI")]
    XCD,

    /// <summary>
    /// SDR MIĘDZYNARODOWY FUNDUSZ WALUTOWY
    /// </summary>
    [System.ComponentModel.Description("SDR MIĘDZYNARODOWY FUNDUSZ WALUTOWY")]
    XDR,

    /// <summary>
    /// FRANK CFA (BCEAO)
    /// </summary>
    [System.ComponentModel.Description("FRANK CFA (BCEAO)")]
    XOF,

    /// <summary>
    /// PALLAD
    /// </summary>
    [System.ComponentModel.Description("PALLAD")]
    XPD,

    /// <summary>
    /// FRANK CFP
    /// </summary>
    [System.ComponentModel.Description("FRANK CFP")]
    XPF,

    /// <summary>
    /// PLATYNA
    /// </summary>
    [System.ComponentModel.Description("PLATYNA")]
    XPT,

    /// <summary>
    /// SUCRE SISTEMA UNITARIO DE COMPENSACION REGIONAL DE PAGOS SUCRE
    /// </summary>
    [System.ComponentModel.Description("SUCRE SISTEMA UNITARIO DE COMPENSACION REGIONAL DE PAGOS SUCRE")]
    XSU,

    /// <summary>
    /// ADB UNIT OF ACCOUNT MEMBER COUNTRIES OF THE AFRICAN DEVELOPMENT BANK GROUP
    /// </summary>
    [System.ComponentModel.Description("ADB UNIT OF ACCOUNT MEMBER COUNTRIES OF THE AFRICAN DEVELOPMENT BANK GROUP")]
    XUA,

    /// <summary>
    /// BRAK WALUTY
    /// </summary>
    [System.ComponentModel.Description("BRAK WALUTY")]
    XXX,

    /// <summary>
    /// RIAL JEMEŃSKI
    /// </summary>
    [System.ComponentModel.Description("RIAL JEMEŃSKI")]
    YER,

    /// <summary>
    /// RAND
    /// </summary>
    [System.ComponentModel.Description("RAND")]
    ZAR,

    /// <summary>
    /// KWACHA ZAMBIJSKA
    /// </summary>
    [System.ComponentModel.Description("KWACHA ZAMBIJSKA")]
    ZMW,

    /// <summary>
    /// DOLAR ZIMBABWE
    /// </summary>
    [System.ComponentModel.Description("DOLAR ZIMBABWE")]
    ZWL,
  }
}
