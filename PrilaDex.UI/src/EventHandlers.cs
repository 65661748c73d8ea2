namespace PrilaDex.UI
{
  /// <summary>
  /// Notyfikacja bez argumentów
  /// </summary>
  public delegate void NotifyEventHandler();

  /// <summary>
  /// Notyfikacja z jednym argumentem
  /// </summary>
  public delegate void NotifyEventHandler<T>(T argument);

  /// <summary>
  /// Notyfikacja z dwoma argumentami
  /// </summary>
  public delegate void NotifyEventHandler<T1, T2>(T1 argument1, T2 argument2);

  /// <summary>
  /// Funkcja zwracająca wartość
  /// </summary>
  public delegate TResult ReturnEventHandler<TResult>();

  /// <summary>
  /// Funkcja zwracająca wartość dla argumentu
  /// </summary>
  public delegate TResult ReturnEventHandler<TResult, TArgument>(TArgument argument);

  /// <summary>
  /// Funkcja zwracająca wartość i wartość wyjściową
  /// </summary>
  public delegate TResult ReturnOutEventHandler<TResult, TOut>(out TOut output);
}
