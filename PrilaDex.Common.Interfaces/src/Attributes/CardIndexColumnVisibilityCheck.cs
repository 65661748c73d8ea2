/*
 * The attribute keeps the given method name in a private field. ColumnVisibilityValidator bundles
 * a bool-returning delegate with a name, and both are settable only inside the class.
 */
namespace PrilaDex.Common.Interfaces.Attributes
{
	public class CardIndexColumnVisibilityCheck : System.Attribute
	{
		private readonly string methodName;

		public CardIndexColumnVisibilityCheck(string methodName)
		{
			this.methodName = methodName;
		}
	}

	public class ColumnVisibilityValidator
	{
		public ColumnVisibilityValidator(System.Func<bool> func, string name)
		{
			Func = func;
			Name = name;
		}

		public System.Func<bool> Func { get; private set; }

		public string Name { get; private set; }
	}
}
