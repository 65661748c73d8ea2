using System;
using System.Collections.Generic;
using System.Linq;

using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;

using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using Newtonsoft.Json.Linq;
using PrilaDex.Common.Metadata.API.DTO;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels
{
    /// <summary>
    /// The conversions of an answer DrasaBex.Attachments makes: into a cloud result of the selected field,
    /// the messages of all its errors, and the field messages of a result by place.
    /// </summary>
    public static class GraphQLResponseConversionExtensions
    {
        /// <summary>
        /// The selected field of the answer as the result; each error of the answer is an error of
        /// the result (its message; the fields its extension data names are field messages), an
        /// unauthorized one makes it unauthenticated, and an answer with neither data nor errors is
        /// an empty response.
        /// </summary>
        public static LorvomexCloudResult<TResult> ToLorvomexCloudResult<TData, TResult>(this GraphqlResponse<TData> response, Func<TData, TResult> selector)
        {
            var result = new LorvomexCloudResult<TResult>();
            AddResponseErrors(response, result);
            if (response.Data != null)
            {
                result.SetResult(selector(response.Data));
            }

            return result;
        }

        /// <summary>
        /// As the generic form, the answer to an attachment send of the partner portal read as the
        /// attachment response: success, message and the result of each attachment.
        /// </summary>
        public static LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO> ToLorvomexCloudResult(this GraphqlResponse<Mutation> response, Func<Mutation, AttachmentsPartnerPortalResponse> selector)
        {
            var result = new LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>();
            AddResponseErrors(response, result);
            AttachmentsPartnerPortalResponse data = response.Data == null ? null : selector(response.Data);
            if (data != null)
            {
                result.SetResult(new AddAttachmentResponseTypeBaseDTO
                {
                    Success = data.Success ?? false,
                    Message = data.Message,
                    LoggedAttachments = data.LoggedAttachments
                });
            }

            return result;
        }

        /// <summary>
        /// The messages of all errors of the answer, each with its code, one per line; null without
        /// errors.
        /// </summary>
        public static string GetAllExceptionMessage<TDTOout>(this GraphqlResponse<TDTOout> response)
        {
            if (response.Errors == null || !response.Errors.Any())
            {
                return null;
            }

            return string.Join(Environment.NewLine, response.Errors.Select(error =>
                string.IsNullOrEmpty(error?.Extensions?.Code) ? error?.Message : $"{error.Message} Code: {error.Extensions.Code}"));
        }

        /// <summary>
        /// The field messages of the result, grouped by their place (XPath).
        /// </summary>
        public static List<KeyValuePair<string, List<string>>> ResultDataFieldMessages<T>(this LorvomexCloudResult<T> result)
        {
            return (result.GetDataFieldMessages() ?? new List<DataFieldMessage>())
                .GroupBy(message => message.XPath ?? string.Empty)
                .Select(group => new KeyValuePair<string, List<string>>(group.Key, group.Select(message => message.Message).ToList()))
                .ToList();
        }

        private static void AddResponseErrors<TData, TResult>(GraphqlResponse<TData> response, LorvomexCloudResult<TResult> result)
        {
            if (response.Errors != null && response.Errors.Any())
            {
                response.Errors.Select(error => error?.Message).Where(message => !string.IsNullOrEmpty(message)).ToList().ForEach(result.AddError);

                // The field messages come from the extension data of the errors: the field as the
                // place, its message(s) as the text. The code entries (the code itself, or a code
                // name held under its own name) are no field messages.
                foreach (GraphqlErrorObject error in response.Errors.Where(error => error?.Extensions?.Data != null))
                {
                    foreach (KeyValuePair<string, object> field in error.Extensions.Data)
                    {
                        List<string> texts = field.Value is JArray array
                            ? array.Select(item => item.ToString()).ToList()
                            : new List<string> { field.Value?.ToString() };
                        if (field.Key == "code" || (texts.Count == 1 && texts[0] == field.Key))
                        {
                            continue;
                        }

                        result.AddDataFieldMessages(texts, MessageSeverity.Error, field.Key);
                    }
                }

                if (response.IsErrorCode(ErrorCode.UNAUTHORIZED))
                {
                    result.SetUnauthenticated();
                }
            }
            else if (response.Data == null)
            {
                result.AddError(Resources.ResourceMessages.ERROR_EMPTY_RESPONSE);
            }
        }
    }
}
