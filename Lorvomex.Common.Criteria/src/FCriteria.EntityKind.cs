// Stages of guid agreement named by the kind of entity (FClasifications registers its classification definitions and classifications under EntityKind.ClasificationDefinition); the other facades pass the stage number itself (2 element kinds, trees, structures; 3 elements, nodes, relation types; 4 relations).
namespace Lorvomex.Common.Criteria;

public static partial class FCriteria {

  /// <summary>
  /// Etapy uzgadniania identyfikatorów globalnych według rodzaju obiektu.
  /// </summary>
  public static class EntityKind {
    /// <summary>
    /// Definicje klasyfikacji i klasyfikacje: po rodzajach elementów (etap 2), na których opierają się ich wymiary.
    /// </summary>
    public const int ClasificationDefinition = 3;
  }
}
