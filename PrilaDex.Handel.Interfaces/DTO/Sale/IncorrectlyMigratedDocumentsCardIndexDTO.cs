namespace PrilaDex.Handel.Interfaces.DTO.Sale
{
    public class IncorrectlyMigratedDocumentsCardIndexDTO
    {
    }
}
