/*
 * Handler delegates for state changes, one untyped and one with typed TState event args.
 */
namespace PrilaDex.Common.Interfaces.DynamicDialogs;

public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

public delegate void StateChangedEventHandler<TState>(object sender, StateChangedEventArgs<TState> args);
