/*
 * Carries contractor fields with public setters and no logic; string properties stay null until
 * set, and IsActive defaults to false.
 */
namespace PrilaDex.Subjects.Interfaces.Contractors.DTO
{
    /// <summary>
    /// A contractor as lists show it.
    /// </summary>
    public class ContractorShortDTO
    {
        public int Id { get; set; }

        public string Shortcut { get; set; }

        public string Name { get; set; }

        public string NIP { get; set; }

        public string Position { get; set; }

        public string Place { get; set; }

        public bool IsActive { get; set; }
    }
}
