using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Events
{
	/// <summary>
	/// Being a CancelEventArgs, a handler can set Cancel to stop the operation that raised the
	/// validation.
	/// </summary>
	public class ValidationInfoEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Messages to be displayed in a dialog.
		/// </summary>
		public List<DataFieldMessage> Messages { get; private set; }

		/// <summary>
		/// Action to be called when focus the item causing the validation message.
		/// </summary>
		public Action<XPath> Focus { get; private set; }

		/// <summary>
		/// Action - call to protect multiple dialogs to be displayed.
		/// </summary>
		public Action<MessageResult> ValidationInfoFinished { get; private set; }

		/// <summary>
		/// Window title, contains the default title "Kontrola poprawności danych" - can be changed via constructor parameter.
		/// </summary>
		public string Title { get; private set; }

		/// <summary>
		/// Informing or critical message.
		/// </summary>
		public bool DisplayInformationOnly { get; private set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="messages"></param>
		/// <param name="focus"></param>
		/// <param name="validationInfoFinished"></param>
		/// <param name="displayInformationOnly"></param>
		/// <param name="title"></param>
		public ValidationInfoEventArgs(List<DataFieldMessage> messages, Action<XPath> focus, Action<MessageResult> validationInfoFinished, bool displayInformationOnly, string title = "Kontrola poprawności danych")
		{
			// The list is stored by reference, so later changes by the caller are seen by
			// handlers.
			this.Messages = messages;
			this.Focus = focus;
			this.ValidationInfoFinished = validationInfoFinished;
			this.DisplayInformationOnly = displayInformationOnly;
			// The default title is Polish UI text and is shown unless a title is passed.
			this.Title = title;
		}
	}
}
