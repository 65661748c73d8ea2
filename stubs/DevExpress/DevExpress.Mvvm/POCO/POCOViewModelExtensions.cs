// Stand-in for DevExpress.Mvvm.POCO.POCOViewModelExtensions (DevExpress MVVM): replaces the extension methods
// view models call on themselves: raising PropertyChanged by expression, re-evaluating a generated command,
// and looking up the services that views register.
using System;
using System.Linq.Expressions;
using System.Windows.Input;

namespace DevExpress.Mvvm.POCO
{
    public static class POCOViewModelExtensions
    {
        /// <summary>Raises PropertyChanged for the property of the expression (<c>x => x.Property</c>).</summary>
        public static void RaisePropertyChanged<T, TProperty>(this T viewModel, Expression<Func<T, TProperty>> propertyExpression)
        {
            string propertyName = GetMemberName(propertyExpression.Body);
            var poco = viewModel as IPOCOViewModel;
            if (poco != null)
                poco.RaisePropertyChanged(propertyName);
            else if (viewModel is BindableBase)
                ((BindableBase)(object)viewModel).RaisePropertyChangedInternal(propertyName);
            else
                throw new ArgumentException("The view model was not created by ViewModelSource.", "viewModel");
        }

        /// <summary>Makes the command generated for the method of the expression (<c>x => x.Method()</c>) ask its Can-method again.</summary>
        public static void RaiseCanExecuteChanged<T>(this T viewModel, Expression<Action<T>> methodExpression)
        {
            var call = methodExpression.Body as MethodCallExpression;
            if (call == null) throw new ArgumentException("The expression must be a method call: x => x.Method().", "methodExpression");
            ICommand command = POCORuntime.GetCommand(viewModel, call.Method.Name);
            (command as DelegateCommand)?.RaiseCanExecuteChanged();
            (command as AsyncCommand)?.RaiseCanExecuteChanged();
        }

        /// <summary>The service of the type asked for, registered for the view model; null when there is none.</summary>
        public static TService GetService<TService>(this object viewModel) where TService : class
        {
            var supportServices = viewModel as ISupportServices;
            if (supportServices == null) throw new InvalidOperationException("The view model does not support services; create it with ViewModelSource.");
            return supportServices.ServiceContainer.GetService<TService>();
        }

        /// <summary>The service of the type asked for; throws when none is registered.</summary>
        public static TService GetRequiredService<TService>(this object viewModel) where TService : class
        {
            TService service = GetService<TService>(viewModel);
            if (service == null) throw new InvalidOperationException("Service not found: " + typeof(TService).Name);
            return service;
        }

        private static string GetMemberName(Expression expression)
        {
            if (expression is UnaryExpression unary) expression = unary.Operand;
            var member = expression as MemberExpression;
            if (member == null) throw new ArgumentException("The expression must name a property: x => x.Property.");
            return member.Member.Name;
        }
    }
}
