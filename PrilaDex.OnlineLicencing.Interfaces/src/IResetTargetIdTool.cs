namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Narzędzie resetu TargetId bazy danych.
    /// </summary>
    public interface IResetTargetIdTool
    {
        void ResetTargetId();
    }
}
