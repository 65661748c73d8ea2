namespace Lorvomex.Common.Defs {
  /// <summary>
  /// Priorytet zakleszczenia sesji (wartości SET DEADLOCK_PRIORITY serwera SQL).
  /// DeadLockPriorityScope przechowuje go jako liczbę; Normal (0) jest wartością domyślną.
  /// </summary>
  public enum DeadLockPriority {
    Normal = 0
  }
}
