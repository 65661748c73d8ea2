namespace PrilaDex.Handel.KSeFSettings.ViewModels
{
    /// <summary>
    /// Tab indexes of the KSeF settings pages. KsefSettingsControl: 0 global settings, then
    /// departments and document types. KsefCustomFieldsListView: header fields, then position
    /// fields.
    /// </summary>
    public enum SettingsType
    {
        Department = 1,

        DocumentType = 2,

        Header = 0,

        Position = 1
    }
}
