using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.Payroll.Application
{
    /// <summary>
    /// Informacje o aplikacji w warstwie UI
    /// </summary>
    public class UIApplicationInfo : ApplicationInfo, IUIApplicationInfo
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public UIApplicationInfo()
        {

        }

        /// <summary>
        /// Nazwa produktu
        /// </summary>
        public override string ProductName
        {
            get
            {
                // Non-standard distributions append their name. Example: base "X" with
                // distribution Demo gives "X Demo".
                if (Distribution != AppDistribution.Release)
                {
                    return string.Join(" ", base.ProductName, Distribution);
                }

                return base.ProductName;
            }
        }
    }

   
}
