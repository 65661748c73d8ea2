using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Basis for a tax exemption. The three strings cite, in order, a provision of the act or an
    /// act issued under it, a provision of Directive 2006/112/EC, or another legal basis. All three
    /// are free text.
    /// </summary>
    [Description("Zwolnienie z podatku")]
    public class TPowodZwolnienia
    {
        /// <summary>
        /// Należy wskazać przepis ustawy albo aktu wydanego na podstawie ustawy, na podstawie którego podatnik stosuje zwolnienie od podatku
        /// </summary>
        [Description("Należy wskazać przepis ustawy albo aktu wydanego na podstawie ustawy, na podstawie którego podatnik stosuje zwolnienie od podatku")]
        public string PodstawaZwolnienia { get; set; }

        /// <summary>
        /// Należy wskazać przepis dyrektywy 2006/112/WE, który zwalnia od podatku taką dostawę towarów lub takie świadczenie usług
        /// </summary>
        [Description("Należy wskazać przepis dyrektywy 2006/112/WE, który zwalnia od podatku taką dostawę towarów lub takie świadczenie usług")]
        public string Dyrektywa { get; set; }

        /// <summary>
        /// Należy wskazać inną podstawę prawną wskazującą na to, że dostawa towarów lub świadczenie usług korzysta ze zwolnienia
        /// </summary>
        [Description("Należy wskazać inną podstawę prawną wskazującą na to, że dostawa towarów lub świadczenie usług korzysta ze zwolnienia")]
        public string PodstawaPrawna { get; set; }
    }
}
