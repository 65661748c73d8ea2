/*
 * Defines the list action that adds a new bank system. The action is enabled only when a user is
 * logged in and holds the bank-system edit right. When run, it opens a modal form and saves what
 * the user entered. Its _Perform override takes no selection, in line with the "allow empty" base
 * class.
 */
using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Users;
using Lorvomex.Common.Defs;
using System.Drawing;
using System.Windows.Forms;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
  /// <summary>
  /// Implementacja <see cref="IListedDetailedElementTypeAction"/>
  /// </summary>
  public class BankSystemAddNewAction : BaseAllowEmptyAction<BankSystemElement>, IListedDetailedElementTypeAction, IListedDetailedElementAction
  {
    /// <summary>
    /// Nazwa akcji
    /// </summary>
    public string Name
    {
      get { return PrilaDex.BankTransfer.UI.Resources.BankSystemAddingNew; }
    }

    /// <summary>
    /// Nazwa przycisku
    /// </summary>
    public string ButtonName
    {
      get { return PrilaDex.BankTransfer.UI.Resources.ButtonAdd; }
    }

    /// <summary>
    /// Ikona przycisku
    /// </summary>
    public Image ButtonImage
    {
      get { return PrilaDex.Resources.PublicImageResource.Add_16; }
    }

    /// <summary>
    /// Ikona menu kontekstowego
    /// </summary>
    public Image ContextMenuImage
    {
      get { return ButtonImage; }
    }

    /// <summary>
    /// Informacja czy akcja jest dostępna
    /// </summary>
    public override bool Enabled
    {
      get 
      {
        // Starts as false so the action stays disabled when no one is logged in; the permission
        // call runs only for a logged-in user and writes its answer here through the out
        // parameter.
        bool permission = false;
        if (FLoginService.IsAnyUserLoggedIn())
          EVRIVIKUtility.Verify(FBankTransferPermissions.IsPermissionGranted(FBankTransferPermissions.Operations.EditBankSystemsRightGuid, out permission));

        return permission;
      }
    }

    /// <summary>
    /// Metoda wykonuje akcję.
    /// </summary>
    /// <returns></returns>
    protected override IResult _Perform()
    {
      // The result is labelled with the adding-bank-system text; if the dialog is cancelled, it is
      // returned with nothing added.
      CResult result = new CResult(Resources.AddingBankSystem);

      PrilaDex.BankTransfer.UI.BankSystem.AddBankSystemForm form = new PrilaDex.BankTransfer.UI.BankSystem.AddBankSystemForm();
      if (form.ShowDialog() == DialogResult.OK)
      {
        // Only an OK close saves: the form's BankSystem goes to the service and the save outcome
        // is added to the returned result.
        result.Add(FBankSystem.SaveBankSystem(form.BankSystem));
      }

      return result;
    }
  }
}
