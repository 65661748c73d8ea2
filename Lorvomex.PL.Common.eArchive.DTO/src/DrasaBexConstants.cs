/// <summary>
/// Holds one constant, 1000, typed long; because it is const, its value is compiled into each
/// caller.
/// </summary>
public static class DrasaBexConstants
{
  public const long InvoicesQueryMaxRows = 1000;
}
