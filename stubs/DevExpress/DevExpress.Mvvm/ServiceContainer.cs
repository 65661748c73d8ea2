// Stand-in for DevExpress.Mvvm.ServiceContainer (DevExpress MVVM): replaces the per-view-model store of
// services that views register and view models look up by interface.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Mvvm
{
    public class ServiceContainer : IServiceContainer
    {
        private readonly object owner;
        private readonly List<object> services = new List<object>();

        public ServiceContainer(object owner)
        {
            this.owner = owner;
        }

        public void RegisterService(object service)
        {
            if (service == null || services.Contains(service)) return;
            services.Add(service);
        }

        /// <summary>The last registered service of the type asked for; else the parent view model's; else null.</summary>
        public T GetService<T>() where T : class
        {
            T found = services.OfType<T>().LastOrDefault();
            if (found != null) return found;
            var parent = (owner as ISupportParentViewModel)?.ParentViewModel as ISupportServices;
            if (parent != null && !ReferenceEquals(parent, owner))
                return parent.ServiceContainer.GetService<T>();
            return null;
        }
    }
}
