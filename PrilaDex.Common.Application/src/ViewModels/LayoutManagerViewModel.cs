namespace PrilaDex.Common.Application.ViewModels
{
    /// <summary>
    /// Manager of a card index's grid layouts, which the card index views hand to their card index
    /// control. What it holds and does is not in the checkout: it has no members yet.
    /// </summary>
    public class LayoutManagerViewModel
    {
    }
}
