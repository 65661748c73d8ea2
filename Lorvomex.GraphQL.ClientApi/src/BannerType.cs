/*
 * Ranks banner severity from INFO through WARNING to ALERT, so the numeric value rises from 0 to 2
 * with the seriousness each label describes.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Typ baneru informacyjnego")]
    public enum BannerType
    {

		        [Description("Baner informacyjny, nie będący ostrzeżeniem")]
        INFO,

        [Description("Baner informacyjny będący ważnym komunikatem, np. o chwilowych niedostępnościach lub planowanych wyłączeniach systemu")]
        WARNING,

        [Description("Informacja o możliwych poważnych problemach z systemem")]
        ALERT
    }
}
