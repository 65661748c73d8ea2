/*
 * Defines the list action that deletes the selected bank systems after a yes/no confirmation. It
 * is enabled under the same logged-in and edit-right check as the add action. The "not allow
 * empty" base class hands _Perform the selected elements as a list, and each one is removed
 * through the bank-system service by its Id.
 */
using System.Collections.Generic;
using System.Drawing;

using Lorvomex.Common.Users;
using Lorvomex.Common.Defs;

using PrilaDex.BankTransfer.Service;
using PrilaDex.UI;


namespace PrilaDex.BankTransfer.UI
{
  /// <summary>
  /// Implementacja <see cref="IListedDetailedElementTypeAction"/>
  /// </summary>
  public class BankSystemDeleteAction : BaseNotAllowEmptyAction<BankSystemElement>, IListedDetailedElementTypeAction, IListedDetailedElementAction
  {
    /// <summary>
    /// Nazwa akcji
    /// </summary>
    public string Name
    {
      get { return PrilaDex.BankTransfer.UI.Resources.BankSystemDeleting; }
    }

    /// <summary>
    /// Nazwa przycisku
    /// </summary>
    public string ButtonName
    {
      get { return PrilaDex.BankTransfer.UI.Resources.ButtonDelete; }
    }

    /// <summary>
    /// Ikona przycisku
    /// </summary>
    public Image ButtonImage
    {
      get { return PrilaDex.Resources.PublicImageResource.Delete_16; }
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
        // False by default, so with no logged-in user the action is disabled without querying the
        // permission at all.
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
    protected override IResult _Perform(List<BankSystemElement> bankSystems)
    {
      CResult result = new CResult(Resources.DeletingBankSystems);

      // The question text depends on the count: three selected elements get the plural
      // confirmation, one gets the singular. Any answer other than Yes returns the result without
      // deleting anything.
      if (Messenger.AskYesNo(
            bankSystems.Count > 1 ? 
            Resources.BankSystemsConfirmDelete :
            Resources.BankSystemConfirmDelete) == MessengerResult.Yes)
      {
        foreach (BankSystemElement bankSystem in bankSystems)
        {
          // Elements that hold no bank system are skipped; each removal's outcome is passed to
          // result.Check on the same result object.
          if (bankSystem.BankSystem != null)
            result.Check(FBankSystem.RemoveBankSystem(bankSystem.BankSystem.Id));
        }
      }

      return result;
    }
  }
}
