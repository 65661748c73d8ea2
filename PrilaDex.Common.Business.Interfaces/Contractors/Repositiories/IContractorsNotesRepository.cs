namespace PrilaDex.Common.Business.Interfaces.Contractors.Repositiories
{
    /// <summary>
    /// The note kept with a contractor.
    /// </summary>
    public interface IContractorsNotesRepository
    {
        bool HasNote(int elementId);

        string GetElementNote(int elementId);

        void SaveElementNote(int elementId, string note);
    }
}
