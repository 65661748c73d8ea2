using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Margin scheme marker. Each flag stands for one kind of margin procedure: travel agencies
    /// under art. 119 ust. 1, or used goods, works of art, and collectibles and antiques under art.
    /// 120. When a flag is set, the invoice must carry the matching wording. Every flag is a
    /// nullable bool, so unset is kept distinct from false.
    /// </summary>
    [Description("Procedura marży")]
    public class TMarza
    {
        /// <summary>
        /// W przypadku świadczenia usług turystyki, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 119 ust. 1 ustawy,
        /// a faktura dokumentująca świadczenie zawiera wyrazy procedura marży dla biur podróży
        /// </summary>
        [Description("W przypadku świadczenia usług turystyki, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 119 ust. 1 ustawy,\r\na faktura dokumentująca świadczenie zawiera wyrazy procedura marży dla biur podróży")]
        public bool? BiuroPodrozy { get; set; }

        /// <summary>
        /// W przypadku dostawy towarów używanych dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,
        /// a faktura dokumentująca dostawę zawiera wyrazy procedura marży - towary używane
        /// </summary>
        [Description("W przypadku dostawy towarów używanych dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,\r\na faktura dokumentująca dostawę zawiera wyrazy procedura marży - towary używane")]
        public bool? TowarUzywany { get; set; }

        /// <summary>
        /// W przypadku dostawy dzieł sztuki dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,
        /// a faktura dokumentująca dostawę zawiera wyrazy procedura marży - dzieła sztuki
        /// </summary>
        [Description("W przypadku dostawy dzieł sztuki dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,\r\na faktura dokumentująca dostawę zawiera wyrazy procedura marży - dzieła sztuki")]
        public bool? DzieloSztuki { get; set; }

        /// <summary>
        /// W przypadku dostawy przedmiotów kolekcjonerskich i antyków, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,
        /// a faktura dokumentująca dostawę zawiera wyrazy procedura marży - przedmioty kolekcjonerskie i antyki
        /// </summary>
        [Description("W przypadku dostawy przedmiotów kolekcjonerskich i antyków, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,\r\na faktura dokumentująca dostawę zawiera wyrazy procedura marży - przedmioty kolekcjonerskie i antyki")]
        public bool? Antyki { get; set; }
    }
}
