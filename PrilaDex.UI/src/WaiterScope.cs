using System;

namespace PrilaDex.UI
{
  /// <summary>
  /// Zakres, w którym trwa dłuższe działanie: na jego początku <see cref="Messenger"/> zaczyna pokazywać okno
  /// "proszę czekać" z komunikatem (pojawia się dopiero po podanym opóźnieniu, więc krótkie działania kończą się
  /// bez niego), a przy wyjściu z zakresu je zamyka.
  /// </summary>
  public sealed class WaiterScope : IDisposable
  {
    private readonly Guid _identifier;

    public WaiterScope(string message, int latencyMiliseconds)
    {
      _identifier = Messenger.StartWaiterForm(message, latencyMiliseconds);
    }

    public void Dispose()
    {
      Messenger.HideWaiterForm(_identifier);
    }
  }
}
