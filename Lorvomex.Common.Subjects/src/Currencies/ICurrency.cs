/*
 * Currency contract: active flag, name, shortcut and a tree element. Currency2Element returns the
 * currency as an IElement.
 */
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Subjects.Currencies
{
	public interface ICurrency
	{
		bool Active { get; set; }
		string Name { get; set; }
		string Shortcut { get; set; }
		IElement Element { get; set; }

		IElement Currency2Element();
	}
}
