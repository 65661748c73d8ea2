/*
 * Turns a card index grid's loading panel on or off and reads the setting back.
 */
namespace PrilaDex.App.Interfaces.Lists
{
    public interface ICardIndexGridLoadingPanel
    {
        bool ShowLoadingPanel { set; get; }
    }
}
