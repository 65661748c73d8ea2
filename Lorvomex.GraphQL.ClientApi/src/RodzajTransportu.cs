/*
 * Kinds of transport used for a delivery of goods, each with a Polish label. MORSKI is 0, and
 * ZEGLUGA_SRODLADOWA, the last member, is 6.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// With no none member, an unset field reads as sea transport.
    /// </summary>
    [Description("Rodzaj zastosowanego transportu w przypadku dokonanej dostawy towarów")]

    public enum RodzajTransportu
    {
        [Description("Transport morski")]
        MORSKI,

        [Description("Transport kolejowy")]
        KOLEJOWY,

        [Description("Transport drogowy")]
        DROGOWY,

        [Description("Transport lotniczy")]
        LOTNICZY,

        [Description("Przesyłka pocztowa")]
        PRZESYLKA_POCZTOWA,

        [Description("Stałe instalacje przesyłowe")]
        INSTALACJE_PRZESYLOWE,

        [Description("Żegluga śródlądowa")]
        ZEGLUGA_SRODLADOWA,
    }
}
