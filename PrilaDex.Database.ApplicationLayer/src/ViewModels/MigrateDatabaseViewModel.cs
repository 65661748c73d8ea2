namespace PrilaDex.Database.ApplicationLayer.ViewModels {
  using DevExpress.Mvvm;
  using DevExpress.Mvvm.DataAnnotations;

  /// <summary>
  /// Question whether a database from a lower program version is migrated (PrilaDex.Database.SQL.Module's
  /// ShowStartingDatabaseMigrationWindow sets the text). Yes sets DialogResult true, No false;
  /// it stays null while the user has not answered.
  /// </summary>
  [POCOViewModel()]
  public class MigrateDatabaseViewModel : ViewModelBase {
    public virtual bool? DialogResult { get; set; }

    public virtual string WarningText { get; set; }

    public void OnYes() => DialogResult = true;

    public void OnNo() => DialogResult = false;
  }
}
