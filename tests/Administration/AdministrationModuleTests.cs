/*
 * A single test builds a Unity container, registers a recording IShowMessage, initializes
 * AdministrationSQLModule on it, resolves ICompanyListUIService from the same container and calls
 * ShowErrorDialog. It then checks what the recorder caught. The recorder only accepts ShowError
 * calls, so the test holds only if the text arrives through ShowError.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.Interfaces.Services;
using PrilaDex.Administration.SQL.Module;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Validation;
using Unity;
using Xunit;

namespace Backend.Tests.Administration
{
	/// <summary>
	/// The administration module as it registers its services: the error the users module reports through the company list
	/// UI service reaches the application's message service as an error.
	/// </summary>
	public class AdministrationModuleTests
	{
		/// <summary>
		/// Both ShowError overloads record the message. Every other member throws
		/// NotSupportedException, so an information, warning, question or validation message
		/// surfaces as an exception instead of being recorded.
		/// </summary>
		private class Messages : IShowMessage
		{
			/// <summary>
			/// Messages are kept in call order; the title given to the two-argument overload is
			/// dropped.
			/// </summary>
			public readonly List<string> Errors = new List<string>();

			public MessageResult ShowError(string message, object owner = null) { Errors.Add(message); return MessageResult.OK; }

			public MessageResult ShowError(string message, string title, object owner = null) { Errors.Add(message); return MessageResult.OK; }

			public MessageResult ShowMessage(string message, object owner = null) { throw new NotSupportedException(); }

			public MessageResult ShowWarning(string message, object owner = null) { throw new NotSupportedException(); }

			public MessageResult ShowQuestion(string message, object owner = null) { throw new NotSupportedException(); }

			public MessageResult ShowMessage(string message, string title, object owner = null) { throw new NotSupportedException(); }

			public MessageResult ShowWarning(string message, string title, object owner = null) { throw new NotSupportedException(); }

			public MessageResult ShowQuestion(string message, string title, object owner = null) { throw new NotSupportedException(); }

			public MessageResult ShowMessage(string message, string title, PossibleResults possibleResults = PossibleResults.OK, MessageType messageType = MessageType.Information, MessageResult defaultResult = MessageResult.OK, object owner = null) { throw new NotSupportedException(); }

			public void AddMessage(string message, MessageType messageType) { throw new NotSupportedException(); }

			public void ClearMessage() { throw new NotSupportedException(); }

			public MessageResult ShowValidationResultInfo(string generalMessage, ValidationResult validationResult, string title = null, string actionOK = "", string actionCancel = "", MessageType messageType = MessageType.Information, MessageResult defaultResult = MessageResult.OK) { throw new NotSupportedException(); }
		}

		[Fact]
		public void AnErrorReportedThroughTheCompanyListUIServiceIsShownAsAnError()
		{
			var container = new UnityContainer();
			var messages = new Messages();
			// The recorder is registered before the module initializes, so any service the module
			// builds from the container that asks for IShowMessage gets this instance.
			container.RegisterInstance<IShowMessage>(messages);
			new AdministrationSQLModule(container).OnInitialized(null);

			container.Resolve<ICompanyListUIService>().ShowErrorDialog("Nie udało się zalogować.");

			// xUnit compares the array and the list element by element, so exactly one error with
			// this text must be recorded; an extra or repeated error fails.
			Assert.Equal(new[] { "Nie udało się zalogować." }, messages.Errors);
		}
	}
}
