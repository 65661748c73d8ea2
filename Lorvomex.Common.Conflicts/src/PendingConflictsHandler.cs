using System.Collections.Generic;

namespace Lorvomex.Common.Conflicts
{
	/// <summary>
	/// Powiadomienie o oczekujących konfliktach
	/// </summary>
	/// <param name="objectNames">Nazwy obiektów biznesowych, dla których istnieją konflikty oczekujące na decyzję</param>
	public delegate void PendingConflictsHandler(List<string> objectNames);
}
