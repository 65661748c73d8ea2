// Stand-in for DevExpress.Mvvm.UI.EventArgsConverterBase (DevExpress MVVM UI): replaces the base of the converters that
// turn an event's arguments into a command parameter (for event-to-command bindings).
namespace DevExpress.Mvvm.UI
{
    public interface IEventArgsConverter
    {
        object Convert(object sender, object args);
    }

    public abstract class EventArgsConverterBase<TArgs> : IEventArgsConverter
    {
        /// <summary>Arguments of another type give null.</summary>
        object IEventArgsConverter.Convert(object sender, object args)
        {
            return args is TArgs typed ? Convert(sender, typed) : null;
        }

        protected abstract object Convert(object sender, TArgs args);
    }
}
