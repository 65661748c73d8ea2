// Stand-in for DevExpress.Mvvm.ViewModelBase (DevExpress MVVM): replaces the DevExpress view-model
// base with change notification, a service container, the parent view model and the navigation parameter.
namespace DevExpress.Mvvm
{
    public abstract class ViewModelBase : BindableBase, ISupportServices, ISupportParentViewModel, ISupportParameter
    {
        private IServiceContainer serviceContainer;
        private object parentViewModel;
        private object parameter;

        IServiceContainer ISupportServices.ServiceContainer
        {
            get { return serviceContainer ?? (serviceContainer = new ServiceContainer(this)); }
        }

        object ISupportParentViewModel.ParentViewModel
        {
            get { return parentViewModel; }
            set
            {
                if (ReferenceEquals(parentViewModel, value)) return;
                parentViewModel = value;
                RaisePropertyChanged("ParentViewModel");
            }
        }

        object ISupportParameter.Parameter
        {
            get { return parameter; }
            set
            {
                if (Equals(parameter, value)) return;
                parameter = value;
                RaisePropertyChanged("Parameter");
            }
        }
    }
}
