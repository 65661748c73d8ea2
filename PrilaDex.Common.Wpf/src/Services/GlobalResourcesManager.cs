/*
 * Merges a resource dictionary into the running application's resources so its entries resolve
 * application-wide; when there is no current application or resource collection, the call does
 * nothing.
 */
using System.Windows;

namespace PrilaDex.Common.Wpf.Services
{
    public class GlobalResourcesManager
    {
        public void RegisterResourceDictionary(ResourceDictionary resourceDictionary)
        {
            if (Application.Current == null || Application.Current.Resources == null || Application.Current.Resources.MergedDictionaries == null)
            {
                return;
            }

            Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
        }
    }
}
