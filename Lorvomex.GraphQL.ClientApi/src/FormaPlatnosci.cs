/*
 * Payment methods on an invoice, each with a lowercase Polish label: cash, card, voucher, cheque,
 * credit, transfer and mobile. They are numbered 0 to 6.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Formy płatności na fakturze")]
    public enum FormaPlatnosci
    {

		        [Description("gotówka")]
        GOTOWKA,

        [Description("karta")]
        KARTA,

        [Description("bon")]
        BON,

        [Description("czek")]
        CZEK,

        [Description("kredyt")]
        KREDYT,

        [Description("przelew")]
        PRZELEW,

        [Description("mobilna")]
        MOBILNA
    }
}
