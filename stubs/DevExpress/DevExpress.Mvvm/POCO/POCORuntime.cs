// Stand-in for the DevExpress POCO runtime support (DevExpress MVVM): the per-instance state that the types
// built by ViewModelSource call into (PropertyChanged handlers, services, parent view model, commands,
// IDataErrorInfo from the validation attributes). Public only because the built types live in another
// (dynamic) assembly.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DevExpress.Mvvm.POCO
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class POCORuntime
    {
        private class State
        {
            public PropertyChangedEventHandler PropertyChanged;
            public IServiceContainer ServiceContainer;
            public object ParentViewModel;
            public readonly Dictionary<string, ICommand> Commands = new Dictionary<string, ICommand>();
        }

        private static readonly ConditionalWeakTable<object, State> states = new ConditionalWeakTable<object, State>();

        private static State GetState(object owner)
        {
            return states.GetValue(owner, _ => new State());
        }

        public static void AddPropertyChangedHandler(object owner, PropertyChangedEventHandler handler)
        {
            State state = GetState(owner);
            lock (state) state.PropertyChanged += handler;
        }

        public static void RemovePropertyChangedHandler(object owner, PropertyChangedEventHandler handler)
        {
            State state = GetState(owner);
            lock (state) state.PropertyChanged -= handler;
        }

        public static void RaisePropertyChanged(object owner, string propertyName)
        {
            GetState(owner).PropertyChanged?.Invoke(owner, new PropertyChangedEventArgs(propertyName));
        }

        public static IServiceContainer GetServiceContainer(object owner)
        {
            State state = GetState(owner);
            lock (state) return state.ServiceContainer ?? (state.ServiceContainer = new ServiceContainer(owner));
        }

        public static object GetParentViewModel(object owner)
        {
            return GetState(owner).ParentViewModel;
        }

        public static void SetParentViewModel(object owner, object parentViewModel)
        {
            GetState(owner).ParentViewModel = parentViewModel;
        }

        /// <summary>The command of the public method named (made once per instance); Can&lt;Method&gt; decides whether it can run.</summary>
        public static ICommand GetCommand(object owner, string methodName)
        {
            State state = GetState(owner);
            lock (state)
            {
                ICommand command;
                if (state.Commands.TryGetValue(methodName, out command)) return command;

                MethodInfo method = ViewModelSource.GetCommandMethods(owner.GetType()).FirstOrDefault(m => m.Name == methodName);
                if (method == null)
                    throw new ArgumentException("No public method " + methodName + " (void or Task, at most one parameter) in " + owner.GetType().FullName, "methodName");
                ParameterInfo[] parameters = method.GetParameters();
                Type parameterType = parameters.Length == 1 ? parameters[0].ParameterType : null;
                MethodInfo canMethod = owner.GetType().GetMethod("Can" + methodName, BindingFlags.Instance | BindingFlags.Public, null,
                    parameterType == null ? Type.EmptyTypes : new[] { parameterType }, null);
                if (canMethod != null && canMethod.ReturnType != typeof(bool)) canMethod = null;

                Func<object, bool> canExecute = null;
                if (canMethod != null)
                    canExecute = p => (bool)Invoke(canMethod, owner, parameterType, p);
                if (method.ReturnType == typeof(Task))
                    command = new AsyncCommand(p => (Task)Invoke(method, owner, parameterType, p), canExecute);
                else
                    command = new DelegateCommand(p => Invoke(method, owner, parameterType, p), canExecute);
                state.Commands.Add(methodName, command);
                return command;
            }
        }

        private static object Invoke(MethodInfo method, object owner, Type parameterType, object parameter)
        {
            object[] arguments = new object[0];
            if (parameterType != null)
            {
                if (parameter != null && !parameterType.IsInstanceOfType(parameter))
                    parameter = TypeDescriptor.GetConverter(parameterType).ConvertFrom(parameter);
                else if (parameter == null && parameterType.IsValueType)
                    parameter = Activator.CreateInstance(parameterType);
                arguments = new[] { parameter };
            }
            try
            {
                return method.Invoke(owner, arguments);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>IDataErrorInfo[propertyName]: the messages of the property's validation attributes that fail, one a line.</summary>
        public static string GetPropertyError(object owner, string propertyName)
        {
            PropertyInfo property = owner.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            if (property == null || property.GetIndexParameters().Length > 0) return string.Empty;
            var results = new List<ValidationResult>();
            var context = new ValidationContext(owner, null, null) { MemberName = propertyName };
            Validator.TryValidateProperty(property.GetValue(owner, null), context, results);
            return string.Join(Environment.NewLine, results.Select(r => r.ErrorMessage).Where(m => !string.IsNullOrEmpty(m)));
        }

        /// <summary>IDataErrorInfo.Error: errors are reported per property, so this is empty.</summary>
        public static string GetError(object owner)
        {
            return string.Empty;
        }
    }
}
