/*
 * Confirmation dialog state for moving licences; OnYes sets DialogResult to true, and the other
 * two members are plain holders with no logic here.
 */
namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels {
  using DevExpress.Mvvm;
  using DevExpress.Mvvm.DataAnnotations;
  
  [POCOViewModel()]
  public class MoveLicencesViewModel : ViewModelBase {
    public virtual bool? DialogResult { get; set; }

    public bool BackupConfirmed { get; set; }

    public string WarningText { get; set; }

    public void OnYes() => DialogResult = true;
  }
}
