namespace PrilaDex.Common.Metadata.API.Interfaces
{
    /// <summary>
    /// Why a metadata form closed or changed its state (the reason its Close event carries).
    /// </summary>
    public enum FormStateChange
    {
        None,
        Closed,
        CloseLink,
        StateChanged,
        ShowFormClosedByChange,
        ChangeItem,
        ClearSearchResults,
        AfterLastSearch,
    }
}
