using System;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Events
{
	/// <summary>
	/// Asks the listener to show a message; the handler reports the dialog answer back through
	/// Result.
	/// </summary>
	public class MessageEventArgs : EventArgs
	{
		/// <summary>
		/// Message type, standard or error one.
		/// </summary>
		public MessageType MessageType { get; private set; }

		/// <summary>
		/// Result n the dialog box
		/// </summary>
		public MessageResult Result { get; set; }

		/// <summary>
		/// Message text.
		/// </summary>
		public string Message { get; private set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">Message</param>
		/// <param name="messageType">Type - standard as default</param>
		public MessageEventArgs(string message, MessageType messageType = MessageType.Standard)
		{
			// Result is left at its default until a handler sets it.
			this.Message = message;
			this.MessageType = messageType;
		}
	}
}
