namespace PrilaDex.Handel.Interfaces.DTO.History
{
    public class ChangeHistoryCardIndexDTO
    {
    }
}
