/*
 * Creates tenant organizations and companies through GraphQL mutations, and supplies shared
 * helpers for error text, logging and upload payload sizing. Each create method asks the session
 * manager for a token with withLogin false, builds a GraphqlClientApi for the configured URI, logs
 * the mutation text when logging is on, awaits the mutation and folds the response into a
 * LorvomexCloudResult. GraphQL errors become result errors, a present payload is mapped into the
 * result, and a missing payload adds the empty-response message. GetErrorMessage flattens errors
 * into the single string used both for logs and for result errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using EnvironmentViewModel = Lorvomex.GraphQL.ClientApi.EnvironmentViewModel;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using Microsoft.Practices.Prism.Logging;
using Lorvomex.PL.Common.eArchive.DrasaBex.Resources;
using PrilaDex.Common.Application.Extensions;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
	public partial class DrasaBex : DTO.IDrasaBex
	{
		#region Organization / Tenant

		public async Task<DTO.ILorvomexCloudResult<DTO.CreateOrganizationResponseDTO>> CreateOrganizationAsync(string name, string identifier)
		{
			DTO.LorvomexCloudResult<DTO.CreateOrganizationResponseDTO> result = new DTO.LorvomexCloudResult<DTO.CreateOrganizationResponseDTO>();
			var _token = await _sessionManager.GetTokenAsync(withLogin: false);

			// With no token the result is returned with no value and no error, so callers get an
			// empty result rather than a failure message.
			if (string.IsNullOrEmpty(_token))
				return result;

			var _clientApi = new GraphqlClientApi(new System.Uri(this._clientConfig.Uri.ToString()!), _token);

			var query =
				DTO.Helpers.CreateOrganizationMutationBuilder.Build(name, identifier, null, IdentifierType.NIP);

			if (IsLogEnabled)
				LogQuery("CreateOrganizationAsync", query.Build());

			var response = await _clientApi.Mutation(query);

			if (IsLogEnabled)
			{
				// Errors are logged whenever the list is non-empty, before IsError decides how the
				// result is filled.
				if (response.Errors?.Count > 0)
					LogError("CreateOrganizationAsync", GetErrorMessage(response.Errors));
			}

			if (response.IsError())
			{
				var errorMsg = GetErrorMessage(response.Errors);
				result.AddError(errorMsg);

				// UNAUTHORIZED is checked only on a valid response. Otherwise, if the flattened
				// error text is empty, the exception message is added so the result still carries
				// some text.
				if (response.IsValid() && response.IsErrorCode(Enums.ErrorCode.UNAUTHORIZED))
					result.SetUnauthenticated();
				else if (string.IsNullOrEmpty(errorMsg))
					result.AddError(response.GetExceptionMessage());

				return result;
			}

			if (response?.Data?.CreateNewOrganization != null)
				result.SetResult(response.Data.CreateNewOrganization.MapTo());
			else
			{
				result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
				return result;
			}

			return result;
		}

		public async Task<DTO.ILorvomexCloudResult<DTO.CreateCompanyResponseTypeBaseDTO>> CreateCompanyAsync(Guid tenantId, string Name, string NIP, bool isDemo)
		{
			DTO.LorvomexCloudResult<DTO.CreateCompanyResponseTypeBaseDTO> result = new DTO.LorvomexCloudResult<DTO.CreateCompanyResponseTypeBaseDTO>();
			var _token = await _sessionManager.GetTokenAsync(withLogin: false);

			// The client is built before the token check and carries tenantId. With an empty token
			// the whole block is skipped and an empty result is returned.
			var _clientApi = new GraphqlClientApi(new System.Uri(this._clientConfig.Uri.ToString()!), _token, tenantId);
			if (!string.IsNullOrEmpty(_token))
			{
				CreateCompanyRequest request = new CreateCompanyRequest()
				{
					TenantId = tenantId,
					Identifier = NIP,
					IdentifierType = IdentifierType.NIP,
					Name = Name,
					IsDemo = isDemo
				};
				var query = DTO.Helpers.CreateCompanyMutationBuilder.Build(tenantId, Name, NIP, isDemo);
				// Logging here needs LogRequest to be "1", and LogQuery then also checks
				// IsLogEnabled, so both must hold.
				if (_clientConfig.LogRequest == "1")
					LogQuery("CreateCompanyAsync", query.Build());
				var response = await _clientApi.Mutation(query);

				if (_clientConfig.LogRequest == "1")
				{
					if (response.Errors != null
						&& response.Errors.Count > 0)
						LogError("CreateCompanyAsync", GetErrorMessage(response.Errors));
				}

				if (response.IsError())
				{
					var errorMsg = GetErrorMessage(response.Errors);
					result.AddError(errorMsg);

					if (response.IsValid() && response.IsErrorCode(Enums.ErrorCode.UNAUTHORIZED))
						result.SetUnauthenticated();
					else if (string.IsNullOrEmpty(errorMsg))
						result.AddError(response.GetExceptionMessage());

					return result;
				}

				if (response?.Data?.CreateCompany != null)
					result.SetResult(response?.Data.CreateCompany.MapToCreate());
				else
				{
					result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
					return result;
				}
			}
			return result;
		}

		#endregion

		#region Invoices Uploading

        /// <summary>
        /// Returns the part of archCompanyId at the integer value of idPos, but only when splitting
        /// on _separator gives exactly as many parts as ArchCompanyIdPos has names. For example,
        /// with three enum names, "a", "b" and "c" joined by the separator and a position of 1 give
        /// "b", while a two-part string gives an empty string.
        /// </summary>
        private string GetEnvironmentIdByPos(string archCompanyId, Enums.ArchCompanyIdPos idPos) => string.IsNullOrEmpty(archCompanyId) || archCompanyId.Split(_separator).Length != Enum.GetNames(typeof(Enums.ArchCompanyIdPos)).Length ? string.Empty : archCompanyId.Split(_separator)[(int)idPos];

		/// <summary>
		/// Each error becomes "Message: ", then an optional "Message: X;" line and a "Data:
		/// key[value];" line, with errors joined by "; ". An error "Bad" with data {k: v} yields
		/// "Bad: Data: k[v];" plus a newline. Null errors give an empty string.
		/// </summary>
		private string GetErrorMessage(IEnumerable<GraphqlErrorObject> errors)
		{
			StringBuilder sb = new();
			foreach (var error in errors ?? Enumerable.Empty<GraphqlErrorObject>())
			{
				if (sb.Length > 0)
					sb.Append($"; ");

				sb.Append(error.Message + ": ");

				if (error.Extensions != null)
				{
					if (!string.IsNullOrWhiteSpace(error.Extensions.Message))
						sb.AppendLine($"Message: " + error.Extensions.Message + ";");
					if (error.Extensions.Data != null)
					{
						sb.Append("Data: ");
						foreach (var item in error.Extensions.Data)
							sb.Append($"{item.Key}[{item.Value}];");
						sb.AppendLine();
					}
				}
			}
			return sb.ToString();
		}

		private List<string> GetErrorMessages(IEnumerable<GraphqlErrorObject> errors)
		{
			List<string> messages = new();

			foreach (var error in errors ?? Enumerable.Empty<GraphqlErrorObject>())
			{
				// The generic "Validation" message is dropped so only specific texts remain. For
				// each data value, a JArray contributes its first element, and any other value is
				// added through an as string cast, which yields null for non-strings.
				if (error.Message.Trim() != "Validation")
					messages.Add(error.Message);

				if (error.Extensions?.Data != null)
				{
					foreach (var item in error.Extensions.Data)
					{
						var val = item.Value as Newtonsoft.Json.Linq.JArray;
						if (val is not null)
							messages.Add(val.First.ToString());
						else messages.Add(item.Value as string);
					}
				}
			}
			return messages;
		}

		/// <summary>
		/// Wrapper for log invpke for debug message log
		/// </summary>
		/// <param name="queryName"></param>
		/// <param name="query"></param>
		private void LogQuery(string queryName, QueryQueryBuilder query)
		{
			// The query is built only when LogRequest is "1", and the string overload then also
			// requires IsLogEnabled.
			if (_clientConfig.LogRequest == "1")
				LogQuery(queryName, query.Build());
		}

		private void LogErrors(string queryName, Lorvomex.GraphQL.ClientApi.GraphqlResponse<Lorvomex.GraphQL.ClientApi.Query> response)
		{
			// Logs the flattened errors without checking whether any exist, so callers decide when
			// to call it.
			if (_clientConfig.LogRequest == "1")
				LogError(queryName, GetErrorMessage(response.Errors));
		}

		/// <summary>
		/// Wrapper for setting debug mode in log file
		/// </summary>
		/// <param name="queryName"></param>
		/// <param name="queryContent"></param>
		private void LogQuery(string queryName, string queryContent)
		{
			if (IsLogEnabled)
				_logger.LogDebug($"[{queryName}] GraphQL Query: {queryContent}");
		}

		/// <summary>
		/// Wrapper for setting error mode in log file
		/// </summary>
		/// <param name="queryName"></param>
		/// <param name="errorMessage"></param>
		private void LogError(string queryName, string errorMessage)
		{
			if (IsLogEnabled)
				_logger.LogError($"[{queryName}] GraphQL Error: {errorMessage}");
		}
        #endregion

        #region ksef
        #endregion

        #region ksef shared
        internal static int CalculateInvoiceSendPayloadSize(UploadItemWithMeta? x)
        {
            // Size is the UTF-8 byte count of content plus title plus a fixed per-item overhead. A
            // null item or null fields count as 0, so the minimum is the overhead alone. For
            // example, content "abc" (3 bytes) and title "ż" (2 bytes) give 5 plus the overhead.
            // Both fields are cast to string, so they must hold strings.
            int contentBytes = x?.Item?.FileContent is not null ? Encoding.UTF8.GetByteCount((string)x.Item.FileContent) : 0;
            int titleBytes = x?.Item?.FileTitle is not null ? Encoding.UTF8.GetByteCount((string)x.Item.FileTitle) : 0;
            return contentBytes + titleBytes + InvoiceSendPerItemOverhead;
        }
		#endregion
	}
}
