namespace PrilaDex.Common.Interfaces.CardIndex;

/// <summary>
/// Navigator that opens the list view T to choose items; registered per view type.
/// </summary>
public interface ICardIndexNavigator<T> : ICardIndexNavigator
{
}
