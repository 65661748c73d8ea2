using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Shows the list of validation messages of a form; a message's field can be focused from it.
    /// </summary>
    public interface IValidationInfoUIService
    {
        bool? Show(List<DataFieldMessage> messages, Action<XPath> changeFocus, Action<MessageResult> validationInfoFinished, bool displayInformationOnly, string title, MessagesSortOrder orderType = MessagesSortOrder.None);
    }
}
