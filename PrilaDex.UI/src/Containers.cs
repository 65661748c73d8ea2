namespace PrilaDex.Tools
{
  /// <summary>
  /// Para wartości (np. lista i klucz blokady w zakresach ListedList)
  /// </summary>
  public class TwoElementContainer<T1, T2>
  {
    public TwoElementContainer(T1 param1, T2 param2)
    {
      Param1 = param1;
      Param2 = param2;
    }

    public T1 Param1 { get; set; }
    public T2 Param2 { get; set; }
  }

  /// <summary>
  /// Trójka wartości (np. wiersz ListedList: element, wartości cech, pozycja)
  /// </summary>
  public class ThreeElementContainer<T1, T2, T3>
  {
    public ThreeElementContainer(T1 param1, T2 param2, T3 param3)
    {
      Param1 = param1;
      Param2 = param2;
      Param3 = param3;
    }

    public T1 Param1 { get; set; }
    public T2 Param2 { get; set; }
    public T3 Param3 { get; set; }
  }
}
