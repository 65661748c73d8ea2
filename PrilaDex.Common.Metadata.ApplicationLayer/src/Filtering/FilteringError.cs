/*
 * Error codes for filter text processing, each carrying a Polish Description attribute whose text
 * LocalHelper.GetDescription returns as the message.
 */
using System.ComponentModel;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    /// <summary>
    /// Members have implicit values starting at zero with Default, so inserting or reordering
    /// members shifts the numbers of every member after that point.
    /// </summary>
    public enum FilteringError
    {
        /// <summary>
        /// Default is value 0, so default(FilteringError) and any undefined value passed to
        /// GetDescription resolve here.
        /// </summary>
        [Description("FilteringError")]
        Default,
        /// <summary>
        /// Descriptions are returned verbatim, including the final period.
        /// </summary>
        [Description("Niezamknięty literał łańcucha znaków.")]
        NiezamkniętyLiterałŁańcuchaZnaków,
        [Description("Brak argumentu funkcji.")]
        BrakArgumentuFunkcji,
        [Description("Brak nawiasu zamykającego argument funkcji.")]
        BrakNawiasuZamykającegoArgumentFunkcji,
        [Description("Brak lub niewłaściwy argument funkcji.")]
        BrakLubNiewłaściwyArgumentFunkcji,
        [Description("Brak wymaganego znaku typu whitespace.")]
        BrakWymaganegoZnakuTypuWhitespace,
        [Description("Identyfikator nie może mieć nazwy identycznej z operatorem.")]
        IdentyfikatorNieMożeMiećNazwyIdentycznejZOperatorem,
        [Description("Wymagany operator logiczny.")]
        WymaganyOperatorLogiczny,
        [Description("Niezgodna liczba operatorów logicznych i wyrażeń.")]
        NiezgodnaLiczbaOperatorówLogicznychIWyrażeń,
        [Description("Typy niekompatybilne pod kątem porównania.")]
        TypyNiekompatybilnePodKątemPorównania,
        [Description("Brak nawiasu otwierającego.")]
        BrakNawiasuOtwierającego,
        [Description("Brak nawiasu zamykającego.")]
        BrakNawiasuZamykającego,
        [Description("Błąd parsowania wyrażenia porównania.")]
        BłądParsowaniaWyrażeniaPorównania,
        [Description("Tekst wyrażenia nie może być pustym ciągiem znaków.")]
        TekstWyrażeniaNieMożeByćPustymCiągiemZnaków,
        [Description("Nieoprawny znak w wyrażeniu arytmetycznym.")]
        NiepoprawnyZnakWWyrazeniuArytmetycznym,
        [Description("Niepoprawny separator dziesiętny.")]
        NiepoprawnySeparatorDziesietny,
        /// <summary>
        /// The escaped pair in the literal yields a single backslash in the message text.
        /// </summary>
        [Description("Niepoprawna sekwencja znaków specjalnych zainicjowana znakiem \\.")]
        NiepoprawnaSekwencjaZnakówSpecjalnych
    }
}
