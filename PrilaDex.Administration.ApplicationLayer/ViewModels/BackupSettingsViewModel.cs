namespace PrilaDex.Administration.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The view model of the backup settings window (a DevExpress POCO view model: PrilaDex.Administration.SQL.Module registers its generated type). The
    /// window is not in the repository and nothing reads a member of the model.
    /// </summary>
    public class BackupSettingsViewModel
    {
    }
}
