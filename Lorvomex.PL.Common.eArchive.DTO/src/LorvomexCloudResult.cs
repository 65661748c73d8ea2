/*
 * Result wrapper that pairs a value of type T with an error list, two auth flags, an optional
 * message and field-level messages. Callers fill it through SetResult, AddError, the two auth
 * setters and AddDataFieldMessages. They then read it back through IsError, GetMessage and
 * Result(). IsError depends on the errors and the flags, never on the result or the field
 * messages.
 */
using PrilaDex.Common.Metadata.API.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.PL.Common.eArchive.DTO
{
	public partial class LorvomexCloudResult<T> : ILorvomexCloudResult<T>
	{
		public LorvomexCloudResult()
		{
			message = "";
			result = default(T);
			errors = new List<string>();
			unauthenticated = false;
			unauthorized = false;
			dataFieldMessages = new List<DataFieldMessage>();
		}

		/// <summary>
		/// The errors list is stored as given, not copied. Passing null makes later calls such as
		/// IsError or AddError throw.
		/// </summary>
		public LorvomexCloudResult(string message, T result, List<string> errors, bool unauthenticated, bool unauthorized)
		{
			this.message = message;
			this.result = result;
			this.errors = errors;
			this.unauthenticated = unauthenticated;
			this.unauthorized = unauthorized;
			dataFieldMessages = new List<DataFieldMessage>();
		}

		/// <summary>
		/// Adds the resource error text at most once, so repeated calls don't duplicate it.
		/// </summary>
		public void SetUnauthenticated()
		{
			unauthenticated = true;

			if (!errors.Contains(Resources.ERROR_AUTH_EARCHIVE))
				AddError(Resources.ERROR_AUTH_EARCHIVE);
		}

		/// <summary>
		/// Unlike SetUnauthenticated, this adds no error text, yet IsError still becomes true.
		/// </summary>
		public void SetUnauthorized() => unauthorized = true;

		public void SetResult(T result) => this.result = result;

		/// <summary>
		/// The number of all items of a paged list, of which the result holds one page
		/// (Lorvomex.PL.Common.eArchive.DrasaBex).
		/// </summary>
		public long TotalCount { get; private set; }

		public void SetTotalCount(long totalCount) => TotalCount = totalCount;

		/// <summary>
		/// Falls back to the joined errors only when message is empty: "" with ["A","B"] gives "A,
		/// B". HasMessage tests for whitespace, so "  " is returned here even though HasMessage
		/// reports false.
		/// </summary>
		public string GetMessage()
		{
			if (string.IsNullOrEmpty(message) && errors.Any())
				return string.Join(", ", errors);

			return message;
		}

		public void AddError(string message)
		{
			if (!string.IsNullOrEmpty(message))
				errors.Add(message);
		}

		public bool IsUnauthorized() => unauthorized;

		public bool IsError()
		{
			return errors.Any() || unauthenticated || unauthorized;
		}

		public bool IsUnauthenticated() => unauthenticated;

		public T Result() => result;

		public List<string> GetErrors() => errors;

		public void AddDataFieldMessages(List<string> messages)
		{
			foreach (string message in messages)
				dataFieldMessages.Add(new DataFieldMessage { Message = message, Severity = MessageSeverity.Error, XPath = "/" });
		}

		public void AddDataFieldMessages(List<string> messages, MessageSeverity severity, string xPath = "/")
		{
			foreach (string message in messages)
				dataFieldMessages.Add(new DataFieldMessage { Message = message, Severity = severity, XPath = xPath });
		}

		public List<DataFieldMessage> GetDataFieldMessages() => dataFieldMessages;

		public bool HasMessage()
		{
			return !string.IsNullOrWhiteSpace(message);
		}

		#region Encapsulation

		private string message;
		private T result;
		private List<string> errors;
		private bool unauthenticated;
		private bool unauthorized;
		private List<DataFieldMessage> dataFieldMessages;

		#endregion
	}
}
