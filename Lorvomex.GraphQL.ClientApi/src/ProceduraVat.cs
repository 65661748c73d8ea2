/*
 * VAT procedures for an invoice line, each with a Polish description. Each name's suffix is one
 * more than its value, so PROCEDURA1 is 0 and PROCEDURA3, 0% export of goods, is 2.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Procedura VAT dla wiersza faktury")]
    public enum ProceduraVat
    {
        [Description("Stawka 0% stosowana w ramach sprzedaży krajowej")]
        PROCEDURA1,

        [Description("Stawka 0% - wewnątrzwspólnotowa dostawa towarów")]
        PROCEDURA2,

        [Description("Stawka 0% - eksport towarów")]
        PROCEDURA3,

        [Description("Dostawa towarów oraz świadczenie usług opodatkowane poza terytorium kraju")]
        PROCEDURA4,

        [Description("Świadczenie usług z art. 100 ust. 1 pkt 4 ustawy")]
        PROCEDURA5,

        [Description("Towar/usługa wymienione w załączniku 15")]
        PROCEDURA6,

        [Description("Pozostała sprzedaż krajowa")]
        PROCEDURA7,

    }
}
