namespace Lorvomex.GraphQL.ClientApi {
    
    
    /// <summary>
    /// Rola podmiotu trzeciego
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Rola podmiotu trzeciego")]
    public enum RolaPodmiotu3 {
        
        /// <summary>
        /// Faktor - w przypadku, gdy w fakturze występują dane faktora
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Faktor - w przypadku, gdy w fakturze występują dane faktora")]
        FAKTOR,
        
        /// <summary>
        /// Odbiorca - w przypadku, gdy w fakturze występują dane jednostek wewnętrznych, oddziałów, jednostek budżetowych wyodrębnionych w ramach nabywcy, które same nie stanowią nabywcy w rozumieniu ustawy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Odbiorca - w przypadku, gdy w fakturze występują dane jednostek wewnętrznych" +
            ", oddziałów, jednostek budżetowych wyodrębnionych w ramach nabywcy, które same n" +
            "ie stanowią nabywcy w rozumieniu ustawy")]
        ODBIORCA,
        
        /// <summary>
        /// Podmiot pierwotny - w przypadku, gdy w fakturze występują dane podmiotu będącego w stosunku do podatnika podmiotem przejętym lub przekształconym, który świadczył usługę lub dokonywał dostawy. Z wyłączeniem przypadków, o których mowa w art. 106j ust.2 pkt 3 ustawy, gdy dane te prezentowane są w sekcji Podmiot1K
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Podmiot pierwotny - w przypadku, gdy w fakturze występują dane podmiotu będącego w stosunk" +
            "u do podatnika podmiotem przejętym lub przekształconym, który świadczył usługę l" +
            "ub dokonywał dostawy. Z wyłączeniem przypadków, o których mowa w art. 106j ust.2 " +
            "pkt 3 ustawy, gdy dane te prezentowane są w sekcji Podmiot1K")]
        PODMIOT_PIERWOTNY,
        
        /// <summary>
        /// Dodatkowy nabywca - w przypadku, gdy w fakturze występują dane kolejnych (innych niż wymieniony w sekcji Podmiot2) nabywców
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Dodatkowy nabywca - w przypadku, gdy w fakturze występują dane kolejnych (innych niż w" +
            "ymieniony w sekcji Podmiot2) nabywców")]
        DODATKOWY_NABYWCA,
        
        /// <summary>
        /// Wystawca faktury - w przypadku, gdy w fakturze występują dane podmiotu wystawiającego fakturę w imieniu podatnika. Nie dotyczy przypadku, gdy wystawcą faktury jest nabywca
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wystawca faktury - w przypadku, gdy w fakturze występują dane podmiotu wystawiającego fa" +
            "kturę w imieniu podatnika. Nie dotyczy przypadku, gdy wystawcą faktury jest nabyw" +
            "ca")]
        WYSTAWCA_FAKTURY,
        
        /// <summary>
        /// Dokonujący płatności - w przypadku, gdy w fakturze występują dane podmiotu regulującego zobowiązanie w miejsce nabywcy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Dokonujący płatności - w przypadku, gdy w fakturze występują dane podmiotu regulującego " +
            "zobowiązanie w miejsce nabywcy")]
        PLATNIK,
        
        /// <summary>
        /// Jednostka samorządu terytorialnego - wystawca
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Jednostka samorządu terytorialnego - wystawca")]
        JEDNOSTKA_SAMORZADU_WYSTAWCA,
        
        /// <summary>
        /// Jednostka samorządu terytorialnego - odbiorca
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Jednostka samorządu terytorialnego - odbiorca")]
        JEDNOSTKA_SAMORZADU_ODBIORCA,
        
        /// <summary>
        /// Członek grupy VAT - wystawca
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Członek grupy VAT - wystawca")]
        CZLONEK_GRUPY_VAT_WYSTAWCA,
        
        /// <summary>
        /// Członek grupy VAT - odbiorca
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Członek grupy VAT - odbiorca")]
        CZLONEK_GRUPY_VAT_ODBIORCA,
    }


    /// <summary>
    /// Rola podmiotu trzeciego
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Rola podmiotu trzeciego")]
    public enum RolaPodmiotu3V3 {
        
        /// <summary>
        /// Faktor - w przypadku, gdy w fakturze występują dane faktora
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Faktor - w przypadku, gdy w fakturze występują dane faktora")]
        FAKTOR,
        
        /// <summary>
        /// Odbiorca - w przypadku, gdy w fakturze występują dane jednostek wewnętrznych, oddziałów, jednostek budżetowych wyodrębnionych w ramach nabywcy, które same nie stanowią nabywcy w rozumieniu ustawy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Odbiorca - w przypadku, gdy w fakturze występują dane jednostek wewnętrznych" +
            ", oddziałów, jednostek budżetowych wyodrębnionych w ramach nabywcy, które same n" +
            "ie stanowią nabywcy w rozumieniu ustawy")]
        ODBIORCA,
        
        /// <summary>
        /// Podmiot pierwotny - w przypadku, gdy w fakturze występują dane podmiotu będącego w stosunku do podatnika podmiotem przejętym lub przekształconym, który świadczył usługę lub dokonywał dostawy. Z wyłączeniem przypadków, o których mowa w art. 106j ust.2 pkt 3 ustawy, gdy dane te prezentowane są w sekcji Podmiot1K
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Podmiot pierwotny - w przypadku, gdy w fakturze występują dane podmiotu będącego w stosunk" +
            "u do podatnika podmiotem przejętym lub przekształconym, który świadczył usługę l" +
            "ub dokonywał dostawy. Z wyłączeniem przypadków, o których mowa w art. 106j ust.2 " +
            "pkt 3 ustawy, gdy dane te prezentowane są w sekcji Podmiot1K")]
        PODMIOT_PIERWOTNY,
        
        /// <summary>
        /// Dodatkowy nabywca - w przypadku, gdy w fakturze występują dane kolejnych (innych niż wymieniony w sekcji Podmiot2) nabywców
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Dodatkowy nabywca - w przypadku, gdy w fakturze występują dane kolejnych (innych niż w" +
            "ymieniony w sekcji Podmiot2) nabywców")]
        DODATKOWY_NABYWCA,
        
        /// <summary>
        /// Wystawca faktury - w przypadku, gdy w fakturze występują dane podmiotu wystawiającego fakturę w imieniu podatnika. Nie dotyczy przypadku, gdy wystawcą faktury jest nabywca
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wystawca faktury - w przypadku, gdy w fakturze występują dane podmiotu wystawiającego fa" +
            "kturę w imieniu podatnika. Nie dotyczy przypadku, gdy wystawcą faktury jest nabyw" +
            "ca")]
        WYSTAWCA_FAKTURY,
        
        /// <summary>
        /// Dokonujący płatności - w przypadku, gdy w fakturze występują dane podmiotu regulującego zobowiązanie w miejsce nabywcy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Dokonujący płatności - w przypadku, gdy w fakturze występują dane podmiotu regulującego " +
            "zobowiązanie w miejsce nabywcy")]
        PLATNIK,
        
        /// <summary>
        /// Jednostka samorządu terytorialnego - wystawca
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Jednostka samorządu terytorialnego - wystawca")]
        JEDNOSTKA_SAMORZADU_WYSTAWCA,
        
        /// <summary>
        /// Jednostka samorządu terytorialnego - odbiorca
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Jednostka samorządu terytorialnego - odbiorca")]
        JEDNOSTKA_SAMORZADU_ODBIORCA,
        
        /// <summary>
        /// Członek grupy VAT - wystawca
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Członek grupy VAT - wystawca")]
        CZLONEK_GRUPY_VAT_WYSTAWCA,
        
        /// <summary>
        /// Członek grupy VAT - odbiorca
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Członek grupy VAT - odbiorca")]
        CZLONEK_GRUPY_VAT_ODBIORCA,
        
        /// <summary>
        /// Pracownik
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Pracownik")]
        PRACOWNIK,
    }


    /// <summary>
    /// Rola podmiotu upoważnionego
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Rola podmiotu upoważnionego")]
    public enum RolaPodmiotuUpowaznionego {
        
        /// <summary>
        /// Organ egzekucyjny - w przypadku, o którym mowa w art. 106c pkt 1 ustawy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Organ egzekucyjny - w przypadku, o którym mowa w art. 106c pkt 1 ustawy")]
        ITEM1,
        
        /// <summary>
        /// Komornik sądowy - w przypadku, o którym mowa w art. 106c pkt 2 ustawy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Komornik sądowy - w przypadku, o którym mowa w art. 106c pkt 2 ustawy")]
        ITEM2,
        
        /// <summary>
        /// Przedstawiciel podatkowy - w przypadku, gdy w fakturze występują dane przedstawiciela podatkowego, o którym mowa w przepisach art. 18a - 18d ustawy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Przedstawiciel podatkowy - w przypadku, gdy w fakturze występują dane przedstawiciela" +
            " podatkowego, o którym mowa w przepisach art. 18a - 18d ustawy")]
        ITEM3,
    }
    
    /// <summary>
    /// No member carries an explicit number, so values follow declaration order from zero: NONE is
    /// 0, UNKNOWN 1, NO_TENANT 2, MULTIPLE_TENANTS 3. Reordering or inserting members changes every
    /// value after that point for any code that casts or stores the number.
    /// </summary>
    public enum SetSubscriptionErrorType {
        
        /// <summary>
        /// As the first member, NONE is what default(SetSubscriptionErrorType) and an unset field
        /// of this type hold, so an uninitialised result reads as "no error".
        /// </summary>
        NONE,
        
        /// <summary>
        /// UNKNOWN sits at 1, between NONE and the specific cases, so a value cast from an integer
        /// lands here only if it is exactly 1.
        /// </summary>
        UNKNOWN,
        
        /// <summary>
        /// NO_TENANT and MULTIPLE_TENANTS are the two cases distinguished by tenant count: zero
        /// tenants versus more than one.
        /// </summary>
        NO_TENANT,
        
        MULTIPLE_TENANTS,
    }
    
    /// <summary>
    /// UNDEFINED is first, so default(SettingTypeEnum) is UNDEFINED (0) rather than a real setting.
    /// Code that checks for a chosen setting should treat 0 as "not set".
    /// </summary>
    public enum SettingTypeEnum {
        /// <summary>
        /// UNDEFINED stays at value 0, so new settings must be appended after
        /// AUTO_POSTING_OF_INVOICES to keep the existing numbers (ACCEPT_BEFORE_SEND_TO_FK = 1,
        /// AUTO_POSTING_OF_INVOICES = 2).
        /// </summary>
        UNDEFINED,
        ACCEPT_BEFORE_SEND_TO_FK,
        AUTO_POSTING_OF_INVOICES,
    }
    
    /// <summary>
    /// The values run 0 to 11 in declaration order. UNDEFINED is 0 and is also the default, and
    /// DOMESTIC_SUPPLIER_ISSUING_AN_INVOICE_IN_A_CURRENCY_OTHER_THAN_PLN is 11.
    /// </summary>
    public enum SettlementTypeEnum {
        /// <summary>
        /// Being first, UNDEFINED is what an unassigned field of this type holds, so 0 means no
        /// settlement type was chosen.
        /// </summary>
        UNDEFINED,
        VAT,
        /// <summary>
        /// Recipient and supplier variants alternate in pairs: each *_RECIPIENT has an even value
        /// and the *_SUPPLIER after it the next odd one (DOMESTIC 2/3, FOREIGN 4/5, RELATED 6/7,
        /// RELATED_FOREIGN 8/9). Inserting a single member breaks that pairing.
        /// </summary>
        DOMESTIC_RECIPIENT,
        DOMESTIC_SUPPLIER,
        FOREIGN_RECIPIENT,
        FOREIGN_SUPPLIER,
        RELATED_RECIPIENT,
        RELATED_SUPPLIER,
        RELATED_FOREIGN_RECIPIENT,
        RELATED_FOREIGN_SUPPLIER,
        /// <summary>
        /// The two non-PLN-currency domestic variants are listed last (10 and 11), apart from the
        /// plain DOMESTIC pair (2 and 3). They are separate values, not flags combined with
        /// DOMESTIC_*.
        /// </summary>
        DOMESTIC_RECIPIENT_ISSUING_AN_INVOICE_IN_A_CURRENCY_OTHER_THAN_PLN,
        DOMESTIC_SUPPLIER_ISSUING_AN_INVOICE_IN_A_CURRENCY_OTHER_THAN_PLN,
    }
    
    /// <summary>
    /// ASC is first, so default(SortEnumType) is ASC (0). An omitted sort direction therefore reads
    /// as ascending, not as "unspecified".
    /// </summary>
    public enum SortEnumType {
        /// <summary>
        /// There is no neutral member, so every value of this type names a direction.
        /// </summary>
        ASC,
        DESC,
    }
    
    /// <summary>
    /// Serwis tworzący organizację
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Serwis tworzący organizację")]
    public enum SourceServiceEnum {
        
        /// <summary>
        /// Lorvomex KSeF
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Lorvomex KSeF")]
        ADMIN,
        
        /// <summary>
        /// eBiuro
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("eBiuro")]
        EBIURO,
    }
    
    /// <summary>
    /// Żródło załącznika
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Żródło załącznika")]
    public enum SourceSystem {
        
        /// <summary>
        /// Faktury KSEF w Earchive
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Faktury KSEF w Earchive")]
        EARCHIVE,
        
        /// <summary>
        /// Załączniki w Handel podpiete pod faktury KSEF
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Załączniki w Handel podpiete pod faktury KSEF")]
        HANDEL,
    }
    
    /// <summary>
    /// Stawki podatku wg. ustawy o VAT
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Stawki podatku wg. ustawy o VAT")]
    public enum StawkaPodatku {
        
        /// <summary>
        /// Stawka VAT 23%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 23%")]
        VAT_23,
        
        /// <summary>
        /// Stawka VAT 22%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 22%")]
        VAT_22,
        
        /// <summary>
        /// Stawka VAT 8%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 8%")]
        VAT_8,
        
        /// <summary>
        /// Stawka VAT 7%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 7%")]
        VAT_7,
        
        /// <summary>
        /// Stawka VAT 5%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 5%")]
        VAT_5,
        
        /// <summary>
        /// Stawka VAT 4%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 4%")]
        VAT_4,
        
        /// <summary>
        /// Stawka VAT 3%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 3%")]
        VAT_3,
        
        /// <summary>
        /// Stawka VAT 0%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 0%")]
        VAT_0,
        
        /// <summary>
        /// Zwolnione z opodatkowania
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Zwolnione z opodatkowania")]
        VAT_ZW,
        
        /// <summary>
        /// Odwrotne obciążenie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Odwrotne obciążenie")]
        VAT_OO,
        
        /// <summary>
        /// Niepodlegające opodatkowaniu-transakcje dostawy towarów oraz świadczenia usług poza terytorium kraju
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Niepodlegające opodatkowaniu-transakcje dostawy towarów oraz świadczenia usług po" +
            "za terytorium kraju")]
        VAT_NP,
        
        /// <summary>
        /// Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdziale 6a ustawy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdzi" +
            "ale 6a ustawy")]
        VAT_OSS,
    }
    
    /// <summary>
    /// Stawki podatku wg. ustawy o VAT
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Stawki podatku wg. ustawy o VAT")]
    public enum StawkaPodatkuV3 {
        
        /// <summary>
        /// Stawka VAT 23%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 23%")]
        VAT_23,
        
        /// <summary>
        /// Stawka VAT 22%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 22%")]
        VAT_22,
        
        /// <summary>
        /// Stawka VAT 8%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 8%")]
        VAT_8,
        
        /// <summary>
        /// Stawka VAT 7%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 7%")]
        VAT_7,
        
        /// <summary>
        /// Stawka VAT 5%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 5%")]
        VAT_5,
        
        /// <summary>
        /// Stawka VAT 4%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 4%")]
        VAT_4,
        
        /// <summary>
        /// Stawka VAT 3%
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka VAT 3%")]
        VAT_3,
        
        /// <summary>
        /// Stawka 0% w przypadku sprzedaży towarów i świadczenia usług na terytorium kraju (z wyłączeniem WDT i eksportu)
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka 0% w przypadku sprzedaży towarów i świadczenia usług na terytorium kraju" +
            " (z wyłączeniem WDT i eksportu)")]
        VAT_0_KR,
        
        /// <summary>
        /// Stawka 0% w przypadku wewnątrzwspólnotowej dostawy towarów (WDT)
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka 0% w przypadku wewnątrzwspólnotowej dostawy towarów (WDT)")]
        VAT_0_WDT,
        
        /// <summary>
        /// Stawka 0% w przypadku eksportu towarów
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka 0% w przypadku eksportu towarów")]
        VAT_0_EX,
        
        /// <summary>
        /// Zwolnione z opodatkowania
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Zwolnione z opodatkowania")]
        VAT_ZW,
        
        /// <summary>
        /// Odwrotne obciążenie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Odwrotne obciążenie")]
        VAT_OO,
        
        /// <summary>
        /// niepodlegające opodatkowaniu- dostawy towarów oraz świadczenia usług poza terytorium kraju, z wyłączeniem transakcji, o których mowa w art. 100 ust. 1 pkt 4 ustawy oraz OSS
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("niepodlegające opodatkowaniu- dostawy towarów oraz świadczenia usług poza terytori" +
            "um kraju, z wyłączeniem transakcji, o których mowa w art. 100 ust. 1 pkt 4 ustawy" +
            " oraz OSS")]
        VAT_NP_I,
        
        /// <summary>
        /// niepodlegajace opodatkowaniu na terytorium kraju, świadczenie usług o których mowa w art. 100 ust. 1 pkt 4 ustawy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("niepodlegajace opodatkowaniu na terytorium kraju, świadczenie usług o których mow" +
            "a w art. 100 ust. 1 pkt 4 ustawy")]
        VAT_NP_II,
        
        /// <summary>
        /// Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdziale 6a ustawy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdzi" +
            "ale 6a ustawy")]
        VAT_OSS,
    }
    
    /// <summary>
    /// Stan uruchomienia zasubskrybowanej operacji
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Stan uruchomienia zasubskrybowanej operacji")]
    public enum SubscriptionStateEnum {
        
        /// <summary>
        /// Domyślny
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Domyślny")]
        NONE,
        
        /// <summary>
        /// Oczekująca
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Oczekująca")]
        ENQUEUED,
        
        /// <summary>
        /// W toku
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("W toku")]
        PROCESSING,
        
        /// <summary>
        /// Ukończona
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Ukończona")]
        FINISHED,
        
        /// <summary>
        /// Zablokowana do czasu ukończenia innych, zależnych operacji
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Zablokowana do czasu ukończenia innych, zależnych operacji")]
        BLOCKED,
        
        /// <summary>
        /// W trakcie anulowania operacji zleconej przez użytkownika
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("W trakcie anulowania operacji zleconej przez użytkownika")]
        CANCELLATION_IN_PROGRESS,
        
        /// <summary>
        /// Operacja anulowana przez użytkownika
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Operacja anulowana przez użytkownika")]
        CANCELLED,
        // Members EnumMapperHelper/ModelMapper (Lorvomex.PL.Common.eArchive.DrasaBex) map, which the schema does not list
        Activated,
        Activating,
        DeactivationPending,
        Deactivated,
        ActivationPending,
        Error,
        SubscriptionPending
    }
    
    /// <summary>
    /// Status subskrypcji
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Status subskrypcji")]
    public enum SubscriptionStatus {
        
        /// <summary>
        /// Nieaktywny
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nieaktywny")]
        INACTIVE,
        
        /// <summary>
        /// Aktywny
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Aktywny")]
        ACTIVE,
        
        /// <summary>
        /// Zawieszony
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Zawieszony")]
        SUSPENDED,
    }
    
    /// <summary>
    /// Typ subskrypcji
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Typ subskrypcji")]
    public enum SubscriptionType {
        
        /// <summary>
        /// Pakiet darmowy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Pakiet darmowy")]
        FREEMIUM,
        
        /// <summary>
        /// Pakiet płatny
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Pakiet płatny")]
        PAID,
        
        /// <summary>
        /// Pakiet z przedpłatą
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Pakiet z przedpłatą")]
        PREPAID,
        
        /// <summary>
        /// Dedykowany pakiet biznesowy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Dedykowany pakiet biznesowy")]
        ENTERPRISE,
    }
    
    /// <summary>
    /// Typ kontrahenta jako dostawcy towaru/usługi
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Typ kontrahenta jako dostawcy towaru/usługi")]
    public enum SupplierType {
        
        /// <summary>
        /// Nie zdefiniowany
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nie zdefiniowany")]
        UNDEFINED,
        
        /// <summary>
        /// Kosztowy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Kosztowy")]
        COST,
        
        /// <summary>
        /// Handlowy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Handlowy")]
        TRADING,
    }
    
    /// <summary>
    /// Systemy Symfonii, które mają dostęp do faktur w Lorvomex KSeF
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Systemy Symfonii, które mają dostęp do faktur w Lorvomex KSeF")]
    public enum LorvomexSystem {
        
        /// <summary>
        /// Wartość domyślna
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość domyślna")]
        UNDEFINED,
        
        /// <summary>
        /// handel
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("handel")]
        HM,
        
        /// <summary>
        /// Księgowość
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Księgowość")]
        FK,
        
        /// <summary>
        /// Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie")]
        HANFK,
        
        /// <summary>
        /// SOD
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("SOD")]
        eDok,
        
        /// <summary>
        /// Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie")]
        HANSOD,
        
        /// <summary>
        /// Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie")]
        FKSOD,
        
        /// <summary>
        /// Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie")]
        HANFKSOD,
        
        /// <summary>
        /// eBiuro
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("eBiuro")]
        eBiuro,
        
        /// <summary>
        /// Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie")]
        HANeBiuro,
        
        /// <summary>
        /// Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie")]
        FKeBiuro,
        
        /// <summary>
        /// Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie")]
        HANFKeBiuro,
        
        /// <summary>
        /// Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie")]
        SODeBiuro,
        
        /// <summary>
        /// Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie")]
        HANSODeBiuro,
        
        /// <summary>
        /// Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie")]
        FKSODeBiuro,
        
        /// <summary>
        /// Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość serwisowa, nieprzeznaczona do użytku bezpośrednio w kodzie")]
        HANFKSODeBiuro,
        // Members EnumMapperHelper/ModelMapper (Lorvomex.PL.Common.eArchive.DrasaBex) map, which the schema does not list
        BOS,
        KH,
        KADRY_I_PLACE,
        EArchiveCX,
        Ymd,
        Common
    }
    
    /// <summary>
    /// Status organizacji
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Status organizacji")]
    public enum TenantStatus {
        
        /// <summary>
        /// Oczekuje na akceptację
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Oczekuje na akceptację")]
        PENDING_APPROVAL,
        
        /// <summary>
        /// Odrzucona
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Odrzucona")]
        REJECTED,
        
        /// <summary>
        /// Aktywna
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Aktywna")]
        ACTIVE,
        
        /// <summary>
        /// Nieaktywna
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nieaktywna")]
        DEACTIVATED,
        
        /// <summary>
        /// Do usunięcia
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Do usunięcia")]
        TO_DELETE,
        // Members EnumMapperHelper/ModelMapper (Lorvomex.PL.Common.eArchive.DrasaBex) map, which the schema does not list
        NotExist
    }
    
    /// <summary>
    /// Unlike RolaPodmiotu3 and RolaPodmiotu3V3, this list starts with INNY, so every shared name
    /// sits one number higher. FAKTOR is 0 in RolaPodmiotu3V3 but 1 here, and PRACOWNIK is 10 there
    /// but 11 here. Converting between them by integer cast shifts every role, so map them by name.
    /// </summary>
    public enum ThirdSubjectRolesEnum {
        
        /// <summary>
        /// INNY is value 0 and therefore default(ThirdSubjectRolesEnum). An unset role reads as
        /// INNY, not as a specific role.
        /// </summary>
        INNY,
        
        /// <summary>
        /// FAKTOR through CZLONEK_GRUPY_VAT_ODBIORCA keep the same relative order as in
        /// RolaPodmiotu3, so name-for-name mapping covers them all.
        /// </summary>
        FAKTOR,
        
        ODBIORCA,
        
        PODMIOT_PIERWOTNY,
        
        DODATKOWY_NABYWCA,
        
        WYSTAWCA_FAKTURY,
        
        PLATNIK,
        
        JEDNOSTKA_SAMORZADU_WYSTAWCA,
        
        JEDNOSTKA_SAMORZADU_ODBIORCA,
        
        CZLONEK_GRUPY_VAT_WYSTAWCA,
        
        CZLONEK_GRUPY_VAT_ODBIORCA,
        
        /// <summary>
        /// PRACOWNIK has a match only in RolaPodmiotu3V3. Mapping it to RolaPodmiotu3 by name finds
        /// no member there.
        /// </summary>
        PRACOWNIK,
    }
    
    /// <summary>
    /// Typ skutku korekty w ewidencji
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Typ skutku korekty w ewidencji")]
    public enum TypKorekty {
        
        /// <summary>
        /// Korekta skutkująca w dacie ujęcia faktury pierwotnej
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Korekta skutkująca w dacie ujęcia faktury pierwotnej")]
        TYP1,
        
        /// <summary>
        /// Korekta skutkująca w dacie wystawienia faktury korygującej
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Korekta skutkująca w dacie wystawienia faktury korygującej")]
        TYP2,

        /// <summary>
        /// Korekta skutkująca w dacie innej, w tym gdy dla różnych pozycji faktury korygującej daty te są różne
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Korekta skutkująca w dacie innej, w tym gdy dla różnych pozycji faktury korygując" +
            "ej daty te są różne")]
        TYP3,
    }
    
    /// <summary>
    /// Format pliku UPO
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Format pliku UPO")]
    public enum UpoFileType {
        
        /// <summary>
        /// PDF generowany przez KSeF
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("PDF generowany przez KSeF")]
        PDF,
        
        /// <summary>
        /// XML generowany przez KSeF
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("XML generowany przez KSeF")]
        XML,
    }
    
    /// <summary>
    /// Powód, dla którego faktura została uznana za brakującą
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Powód, dla którego faktura została uznana za brakującą")]
    public enum UpoMissingInvoiceReason {
        
        /// <summary>
        /// Nie istnieje
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nie istnieje")]
        NOT_EXISTS,
        
        /// <summary>
        /// Nie została wysłana
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nie została wysłana")]
        NOT_SENT,
        
        /// <summary>
        /// W trakcie procesowania
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("W trakcie procesowania")]
        PROCESSING,
        
        /// <summary>
        /// Faktura jest w trakcie wysyłki wysyłki do KSeF MF
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Faktura jest w trakcie wysyłki wysyłki do KSeF MF")]
        SENDING,
        
        /// <summary>
        /// Błąd walidacji
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Błąd walidacji")]
        VALIDATION_ERROR,
        
        /// <summary>
        /// Inny błąd
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Inny błąd")]
        ERROR,
        
        /// <summary>
        /// Posiada status przerwanej wysyłki
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Posiada status przerwanej wysyłki")]
        INTERRUPTED_SENDING,
        
        /// <summary>
        /// Posiada status przerwanej weryfikacji
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Posiada status przerwanej weryfikacji")]
        INTERRUPTED_PENDING,
        
        /// <summary>
        /// Faktura OCR
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Faktura OCR")]
        OCR,
        
        /// <summary>
        /// UPO nie zostało wygenerowane, błąd schemy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("UPO nie zostało wygenerowane, błąd schemy")]
        SCHEMA_ERROR,
        
        /// <summary>
        /// Brak numeru referencyjnego sesji
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Brak numeru referencyjnego sesji")]
        NO_SESSION_REFERENCE_NUMBER,
        
        /// <summary>
        /// UPO nie zostało wygenerowane
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("UPO nie zostało wygenerowane")]
        UPO_NOT_GENERATED,
    }
    
    /// <summary>
    /// UNDEFINED is first and is the default (0), so an unset usage type is distinguishable from
    /// COMPANY (1), PRIVATE (2) and MIXED (3).
    /// </summary>
    public enum VehicleUsageTypeEnum {
        UNDEFINED,
        /// <summary>
        /// COMPANY, PRIVATE and MIXED are exclusive single values, not flags. MIXED is its own
        /// member, not COMPANY combined with PRIVATE.
        /// </summary>
        COMPANY,
        PRIVATE,
        MIXED,
    }
    
    /// <summary>
    /// Typy błędów subskrypcji websocket
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Typy błędów subskrypcji websocket")]
    public enum WebsocketErrorType {
        
        /// <summary>
        /// Błąd systemowy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Błąd systemowy")]
        SYSTEM,
        
        /// <summary>
        /// Błąd walidacji
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Błąd walidacji")]
        VALIDATION,
        
        /// <summary>
        /// Błąd autoryzacji w KSeF
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Błąd autoryzacji w KSeF")]
        KSEF_AUTHORIZATION,
        
        /// <summary>
        /// Błąd limitu zapytań do KSeF
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Błąd limitu zapytań do KSeF")]
        KSEF_LIMIT,
        
        /// <summary>
        /// Błąd wygenerowany przez KSeF
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Błąd wygenerowany przez KSeF")]
        KSEF_ERROR,
        
        /// <summary>
        /// Błąd połączenia z serwerem KSeF
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Błąd połączenia z serwerem KSeF")]
        KSEF_CONNECTION,

        /// <summary>
        /// Błędy API KSeF (np. przekroczony limit czasu otrzymania prawidłowego statusu zleconej operacji)
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Błędy API KSeF (np. przekroczony limit czasu otrzymania prawidłowego statusu zlec" +
            "onej operacji)")]
        KSEF_API,
    }
    
    /// <summary>
    /// Grupy notyfikacji WebSocket-owych dla statusów [`SubscriptionStateEnum`]({{Types.SubscriptionStateEnum}})
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Grupy notyfikacji WebSocket-owych dla statusów [`SubscriptionStateEnum`]({{Types.Subs" +
        "criptionStateEnum}})")]
    public enum WebsocketNotificationStateType {
        
        /// <summary>
        /// Wszystkie statusy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wszystkie statusy")]
        ALL,
        
        /// <summary>
        /// Tylko zakolejkowane i trwające
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Tylko zakolejkowane i trwające")]
        ACTIVE,
        
        /// <summary>
        /// Tylko archiwalne
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Tylko archiwalne")]
        ARCHIVED,
    }
    
    /// <summary>
    /// Typy subskrypcji websocket
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Typy subskrypcji websocket")]
    public enum WebsocketNotificationType {
        
        /// <summary>
        /// Autoryzacja podpisem
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Autoryzacja podpisem")]
        AUTHORIZE_IN_KSEF,
        
        /// <summary>
        /// Autoryzacja zewnętrznym tokenem
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Autoryzacja zewnętrznym tokenem")]
        AUTHORIZE_IN_KSEF_EXTERNAL_TOKEN,
        
        /// <summary>
        /// Usunięcie autoryzacji podpisem
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Usunięcie autoryzacji podpisem")]
        UNAUTHORIZED_IN_KSEF,
        
        /// <summary>
        /// Usunięcie autoryzacji zewnętrznym tokenem
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Usunięcie autoryzacji zewnętrznym tokenem")]
        UNAUTHORIZED_IN_KSEF_EXTERNAL_TOKEN,
        
        /// <summary>
        /// Pobieranie faktur nie używany - tylko dla api1.0
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Pobieranie faktur nie używany - tylko dla api1.0")]
        DOWNLOAD_INVOICES,
        
        /// <summary>
        /// Pobieranie UPO
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Pobieranie UPO")]
        GET_UPO,
        
        /// <summary>
        /// Kasowanie sesji
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Kasowanie sesji")]
        TERMINATE_SESSION,
        
        /// <summary>
        /// Nadawanie uprawnień
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nadawanie uprawnień")]
        GRANT_PERMISSION,
        
        /// <summary>
        /// Automatyczne pobieranie faktur
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Automatyczne pobieranie faktur")]
        AUTO_FETCHING_INVOICES,
        
        /// <summary>
        /// Wysyłanie faktur
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wysyłanie faktur")]
        SENDING_INVOICES,
        
        /// <summary>
        /// Automatyczne wysyłanie faktur
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Automatyczne wysyłanie faktur")]
        AUTO_SENDING_INVOICES,
        
        /// <summary>
        /// Automatyczne usunięcie autoryzacji zewnętrznym tokenem po otrzymaniu z KSeF błędu autoryzacji
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Automatyczne usunięcie autoryzacji zewnętrznym tokenem po otrzymaniu z KSeF błędu" +
            " autoryzacji")]
        AUTO_UNAUTHORIZED_IN_KSE_F_EXTERNAL_TOKEN,
        
        /// <summary>
        /// Przypisanie numeru ewidencyjnego do faktury po zaksięgowaniu dekretu
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Przypisanie numeru ewidencyjnego do faktury po zaksięgowaniu dekretu")]
        REGISTRATION_NUMBER_CREATED,
        
        /// <summary>
        /// Zmiana statusu dekretacji faktury
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Zmiana statusu dekretacji faktury")]
        INVOICE_POSTING_STATUS_CHANGED,
        
        /// <summary>
        /// Wgrywanie faktur z dysku
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wgrywanie faktur z dysku")]
        UPLOAD_INVOICES,
        
        /// <summary>
        /// Informacja, że faktura z OCR została zaakceptowana i zaimportowana do Lorvomex KSeF
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Informacja, że faktura z OCR została zaakceptowana i zaimportowana do Lorvomex KSeF")]
        OCR_INVOICE_IMPORTED,
        
        /// <summary>
        /// Usuwanie faktur wybranych przez użytkownika. Usuwa dokument z bazy danych aplikacji.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Usuwanie faktur wybranych przez użytkownika. Usuwa dokument z bazy danych aplikacji.")]
        DELETE_INVOICES,
        
        /// <summary>
        /// Błąd dekretacji faktury
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Błąd dekretacji faktury")]
        POST_INVOICES_FAILED,
        
        /// <summary>
        /// Walidacja numeru rachunku bankowego kontrahenta na białej liście
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Walidacja numeru rachunku bankowego kontrahenta na białej liście")]
        WHITE_LIST_VALIDATION,

        /// <summary>
        /// Synchronizacja uprawnień użytkownika w KSeF MF
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Synchronizacja uprawnień użytkownika w KSeF MF")]
        SYNC_PERMISSION,
        
        /// <summary>
        /// Zapisanie faktury w Lorvomex KSeF (bez wysyłania do KSeF)
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Zapisanie faktury w Lorvomex KSeF (bez wysyłania do KSeF)")]
        INVOICE_SAVED,
        
        /// <summary>
        /// Informacja o udostępnieniu dokumentu
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Informacja o udostępnieniu dokumentu")]
        ATTACHMENT_SHARE_ACTION,
        
        /// <summary>
        /// Ręczne pobieranie batchowe faktur z KSeF API 2.0
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Ręczne pobieranie batchowe faktur z KSeF API 2.0")]
        FETCHING_INVOICES_BATCH,
        
        /// <summary>
        /// Automatyczne pobieranie batchowe faktur z KSeF API 2.0
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Automatyczne pobieranie batchowe faktur z KSeF API 2.0")]
        AUTO_FETCHING_INVOICES_BATCH,
        
        /// <summary>
        /// Autoryzacja certyfikatem
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Autoryzacja certyfikatem")]
        AUTHORIZE_IN_KSEF_CERTIFICATE,
        
        /// <summary>
        /// Typ nieokreślony, używany w przypadku listowania różnych typów
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Typ nieokreślony, używany w przypadku listowania różnych typów")]
        UNDEFINED,
    }
    
    /// <summary>
    /// Grupy notyfikacji websocketpwych
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Grupy notyfikacji websocketpwych")]
    public enum WebsocketNotificationTypeGroup {
        
        /// <summary>
        /// Typ nieokreślony, używany w przypadku listowania różnych typów
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Typ nieokreślony, używany w przypadku listowania różnych typów")]
        UNDEFINED,
        
        /// <summary>
        /// Notyfikacje związane z operacjami w KSeF
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Notyfikacje związane z operacjami w KSeF")]
        K_SE_F,
        
        /// <summary>
        /// Notyfikacje związane z operacjami udostępnienia dokumentów
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Notyfikacje związane z operacjami udostępnienia dokumentów")]
        ATTACHMENT_SHARE,
    }
    
    /// <summary>
    /// The type has no Description attribute, though its members do, so reading the type-level
    /// description by reflection finds nothing here. SEQUENTIAL is first and so is the default (0),
    /// meaning an unset run type reads as "wait for the previous operation".
    /// </summary>
    public enum WebsocketSimultaneousRunType {
        
        /// <summary>
        /// Operacje, które muszą czekać na zakończenie poprzedniej operacji
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Operacje, które muszą czekać na zakończenie poprzedniej operacji")]
        SEQUENTIAL,
        
        /// <summary>
        /// Operacje, które mogą się wykonać równolegle i nie muszą czekać na zakończenie poprzedniej operacji
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Operacje, które mogą się wykonać równolegle i nie muszą czekać na zakończenie poprze" +
            "dniej operacji")]
        PARALLEL,
        
        /// <summary>
        /// Operacje, które mogą się wykonać równolegle ale posiadające inne parametry wejściowe
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Operacje, które mogą się wykonać równolegle ale posiadające inne parametry wejśc" +
            "iowe")]
        PARALLEL_WITH_DIFFERENT_INPUTS,
    }
    
    /// <summary>
    /// Definiuje typy pól dla Zalacznik V3.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Definiuje typy pól dla Zalacznik V3.")]
    public enum ZalacznikV3TabelaTypKolumny {
        
        /// <summary>
        /// Reprezentuje pole daty.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Reprezentuje pole daty.")]
        DATE,
        
        /// <summary>
        /// Reprezentuje pole daty i czasu.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Reprezentuje pole daty i czasu.")]
        DATETIME,
        
        /// <summary>
        /// Reprezentuje pole dziesiętne.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Reprezentuje pole dziesiętne.")]
        DEC,
        
        /// <summary>
        /// Reprezentuje pole całkowite.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Reprezentuje pole całkowite.")]
        INT,
        
        /// <summary>
        /// Reprezentuje pole czasu.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Reprezentuje pole czasu.")]
        TIME,
        
        /// <summary>
        /// Reprezentuje pole tekstowe.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Reprezentuje pole tekstowe.")]
        TXT,
    }
}
