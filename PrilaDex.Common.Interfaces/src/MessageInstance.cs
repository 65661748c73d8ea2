/*
 * Records a message with its type, optional tags, sender and arguments, stamped with its creation
 * time and a sequential Id.
 */
using System;
using System.ComponentModel;

namespace PrilaDex.Common.Interfaces
{
    public class MessageInstance : INotifyPropertyChanged
    {
        /// <summary>
        /// One counter shared by all instances: the first message built gets Id 0, the next gets 1,
        /// and so on.
        /// </summary>
        static int newInstanceId;


        public MessageInstance(string message, MessageType messageType, string tags = null, object sender = null, object args = null)
        {
            Id = newInstanceId;
            newInstanceId = newInstanceId + 1;
            Message = message;
            MessageType = messageType;
            Tags = tags;
            Sender = sender;
            Args = args;
            // DateTime.Now gives local time, not UTC.
            DateCreated = DateTime.Now;
        }


        public int Id { get; set; }

        public string Tags { get; set; }

        public DateTime DateCreated { get; set; }

        public string Message { get; set; }

        public MessageType MessageType { get; set; }

        public object Sender { get; set; }
        
        public object Args { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
