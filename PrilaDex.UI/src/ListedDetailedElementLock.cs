using System;
using Lorvomex.Common.Defs;
using PrilaDex.LockService.Interfaces;
using PrilaDex.LockService.Interfaces.DTO;
using PrilaDex.LockService.Interfaces.Enums;
using PrilaDex.UI;

namespace PrilaDex.Common
{
  /// <summary>
  /// Rodzaj blokady elementu listy
  /// </summary>
  public enum LockTypeEnum
  {
    /// <summary>Edycja: wyłączna</summary>
    Edit
  }

  /// <summary>
  /// Blokada elementu listy na czas edycji w szczegółach (zasób: typ i identyfikator elementu)
  /// </summary>
  public class ListedDetailedElementLock
  {
    public ListedDetailedElementLock(IListedDetailedElement element, LockTypeEnum lockType, bool enabled)
    {
      Element = element;
      LockType = lockType;
      Enabled = enabled;
    }

    public IListedDetailedElement Element { get; private set; }

    public LockTypeEnum LockType { get; private set; }

    /// <summary>Czy blokada jest zakładana (linia produktu ją stosuje)</summary>
    public bool Enabled { get; private set; }

    internal Lock ToLock()
    {
      string type = Element.Type != null ? Element.Type.Identifier.ToString("N") : "";
      return new Lock(String.Format("{0}_{1}_{2}", type, LockType, Element.Identifier.ToString("N")))
      {
        LockMode = LockType == LockTypeEnum.Edit ? LockMode.Exclusive : LockMode.Shared
      };
    }
  }

  /// <summary>
  /// Zakładanie i zdejmowanie blokad elementów listy przez usługę blokad (<see cref="ILockService"/>)
  /// </summary>
  public static class ListedDetailedElementLockService
  {
    private static ILockService Service
    {
      get { return FServiceLocator.IsSet && FServiceLocator.IsRegistered<ILockService>() ? FServiceLocator.GetInstance<ILockService>() : null; }
    }

    /// <summary>
    /// Zakłada blokadę; błąd, gdy zasób trzyma ktoś inny albo brak usługi blokad
    /// </summary>
    public static IResult LockResource(ListedDetailedElementLock elementLock)
    {
      CResult result = new CResult("ListedDetailedElementLockService.LockResource");
      ILockService service = Service;
      if (service == null)
        result.Add(new InvalidOperationException("Brak usługi blokad."));
      else if (!service.Lock(elementLock.ToLock()))
        result.Add(new InvalidOperationException("Dane zablokowane przez innego użytkownika."));
      return result;
    }

    /// <summary>
    /// Zdejmuje blokadę
    /// </summary>
    public static IResult UnlockResource(ListedDetailedElementLock elementLock)
    {
      CResult result = new CResult("ListedDetailedElementLockService.UnlockResource");
      ILockService service = Service;
      if (service != null && !service.Release(elementLock.ToLock()))
        result.Add(new InvalidOperationException("Nie udało się zdjąć blokady."));
      return result;
    }
  }
}
