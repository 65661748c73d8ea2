namespace PrilaDex.Common.Controls.Commands
{
    public static class CardIndexGridControlCommands
    {
    }
}
