namespace PrilaDex.Handel.Interfaces.Commands.Sales
{
    public static class IncorrectlyMigratedDocumentsUICommands
    {
    }
}
