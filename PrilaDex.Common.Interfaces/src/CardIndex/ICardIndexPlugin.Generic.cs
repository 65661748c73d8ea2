namespace PrilaDex.Common.Interfaces.CardIndex;

/// <summary>
/// Card index plugin for the list of TDto; the type argument lets the container tell the plugins of
/// one list from another's.
/// </summary>
public interface ICardIndexPlugin<TDto> : ICardIndexPlugin
{
}
