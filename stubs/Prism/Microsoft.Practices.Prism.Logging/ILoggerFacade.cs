// Stand-in for the old Prism API: Microsoft.Practices.Prism.Logging (ILoggerFacade, Category, Priority),
// the logger the application registers and its modules take in their constructors.
namespace Microsoft.Practices.Prism.Logging
{
	public interface ILoggerFacade
	{
		void Log(string message, Category category, Priority priority);
	}

	public enum Category
	{
		Debug,
		Exception,
		Info,
		Warn
	}

	public enum Priority
	{
		None = 0,
		High = 1,
		Medium,
		Low
	}
}
