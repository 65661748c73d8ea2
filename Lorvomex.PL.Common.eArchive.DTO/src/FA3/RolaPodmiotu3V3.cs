/*
 * Lists the roles an additional party can hold on an invoice, each carrying a Polish label through
 * the Description attribute from System.ComponentModel, which can be read at runtime by
 * reflection.
 */
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    /// <summary>
    /// Every member has an explicit value from 0 to 10, so reordering members keeps their numbers;
    /// a default-initialized field of this enum is FAKTOR, since 0 maps to it.
    /// </summary>
    public enum RolaPodmiotu3V3
    {
        [Description("Faktor - w przypadku, gdy w fakturze występują dane faktora")]
        FAKTOR = 0,
        [Description("Odbiorca - w przypadku, gdy w fakturze występują dane jednostek wewnętrznych, oddziałów, jednostek budżetowych wyodrębnionych w ramach nabywcy, które same nie stanowią nabywcy w rozumieniu ustawy")]
        ODBIORCA = 1,
        /// <summary>
        /// This label excludes the case where the same data appears in the Podmiot1K section.
        /// </summary>
        [Description("Podmiot pierwotny - w przypadku, gdy w fakturze występują dane podmiotu będącego w stosunku do podatnika podmiotem przejętym lub przekształconym, który świadczył usługę lub dokonywał dostawy. Z wyłączeniem przypadków, o których mowa w art. 106j ust.2 pkt 3 ustawy, gdy dane te prezentowane są w sekcji Podmiot1K")]
        PODMIOT_PIERWOTNY = 2,
        [Description("Dodatkowy nabywca - w przypadku, gdy w fakturze występują dane kolejnych (innych niż wymieniony w sekcji Podmiot2) nabywców")]
        DODATKOWY_NABYWCA = 3,
        [Description("Wystawca faktury - w przypadku, gdy w fakturze występują dane podmiotu wystawiającego fakturę w imieniu podatnika. Nie dotyczy przypadku, gdy wystawcą faktury jest nabywca")]
        WYSTAWCA_FAKTURY = 4,
        [Description("Dokonujący płatności - w przypadku, gdy w fakturze występują dane podmiotu regulującego zobowiązanie w miejsce nabywcy")]
        PLATNIK = 5,
        /// <summary>
        /// Values 6 to 9 form issuer and recipient pairs for two kinds of units.
        /// </summary>
        [Description("Jednostka samorządu terytorialnego - wystawca")]
        JEDNOSTKA_SAMORZADU_WYSTAWCA = 6,
        [Description("Jednostka samorządu terytorialnego - odbiorca")]
        JEDNOSTKA_SAMORZADU_ODBIORCA = 7,
        [Description("Członek grupy VAT - wystawca")]
        CZLONEK_GRUPY_VAT_WYSTAWCA = 8,
        [Description("Członek grupy VAT - odbiorca")]
        CZLONEK_GRUPY_VAT_ODBIORCA = 9,
        [Description("Pracownik")]
        PRACOWNIK = 10,
    }
}
