/*
 * Converts warnings of one type into errors of another, and errors into warnings, on a CResult,
 * and checks that items of a subclass of the source type stay as they were. After the warning
 * conversion, the ObjectValidationWarning remains a warning, while the plain warning becomes an
 * error that keeps its message. The ObjectValidationException likewise remains an error.
 */
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	public class CResultTests
	{
		[Fact]
		public void ConvertingAWarningOrErrorTypeKeepsThoseOfItsSubclassesInTheResult()
		{
			CResult warnings = new CResult("warnings");
			warnings.Add(new EVRIVIKWarning("plain"));
			warnings.Add(new ObjectValidationWarning("field", "Name"));
			warnings.ConvertWarningToException(typeof(EVRIVIKWarning), typeof(EVRIVIKValidationException));

			Assert.Single(warnings.GetWarnings(true, typeof(ObjectValidationWarning)));
			Assert.Equal("plain", Assert.Single(warnings.GetErrors(false, typeof(EVRIVIKValidationException))).Message);

			CResult errors = new CResult("errors");
			errors.Add(new ObjectValidationException("field", "Name"));
			errors.ConvertExceptionToWarning(typeof(EVRIVIKException), typeof(EVRIVIKWarning));

			Assert.Single(errors.GetErrors(false, typeof(ObjectValidationException)));
		}
	}
}
