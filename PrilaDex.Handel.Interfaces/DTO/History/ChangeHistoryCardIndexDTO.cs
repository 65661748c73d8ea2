/*
 * Carries a change-history row's id, the changed entity's id and a data name.
 */
namespace PrilaDex.Handel.Interfaces.DTO.History
{
    public class ChangeHistoryCardIndexDTO
    {
        public int Id { get; set; }

        public int EntityId { get; set; }

        public string DataName { get; set; }
    }
}
