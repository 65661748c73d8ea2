// Stand-in for Prism: Prism.Logging (ILoggerFacade, Category, Priority), the logging API of Prism 7.
// The application logs through Microsoft.Practices.Prism.Logging; this namespace is only imported.
namespace Prism.Logging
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
