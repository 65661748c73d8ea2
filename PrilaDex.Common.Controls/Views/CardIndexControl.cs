namespace PrilaDex.Common.Controls.Views
{
    public class CardIndexControl
    {
    }
}
