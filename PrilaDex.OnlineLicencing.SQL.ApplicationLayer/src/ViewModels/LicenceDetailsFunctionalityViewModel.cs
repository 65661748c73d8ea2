/*
 * Display row for one functionality of a licence, filled by LicenceDetailsViewModel with name,
 * validity text, joined limit lines and status.
 */
namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels {
  using DevExpress.Mvvm;
  using Enums;

  public class LicenceDetailsFunctionalityViewModel : ViewModelBase {
    public string Limits { get; set; }

    public string Name { get; set; }

    public LicenceStatus Status { get; set; }

    public string StatusLabel { get; set; }

    public string ValidTo { get; set; }
  }
}
