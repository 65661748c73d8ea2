namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer
{
    /// <summary>
    /// Model widoku, który można sparować z innymi przez wspólny <see cref="ISynchroObject"/>.
    /// </summary>
    public interface ISynchronizable
    {
        ISynchroObject SynchroObject { get; set; }
    }
}
