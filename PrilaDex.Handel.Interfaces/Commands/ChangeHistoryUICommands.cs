namespace PrilaDex.Handel.Interfaces.Commands
{
    public static class ChangeHistoryUICommands
    {
    }
}
