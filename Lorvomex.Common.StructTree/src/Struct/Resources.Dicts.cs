// Texts of this resource class that the dictionary facades of Lorvomex.Common.StructTree.Struct read (FDicts).
namespace Lorvomex.Common.StructTree.Struct
{

internal static partial class Resources
{
	public const string ModifyExAttributesOfElement = "Modyfikacja atrybutów dodatkowych elementu";
	public const string InheritElementExAttributesFromDict = "Dziedziczenie atrybutów dodatkowych elementu ze słownika";
}

}
