using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.API.DTO
{
    public class DataFieldMessagesList : List<DataFieldMessage>
    {
        public DataFieldMessagesList()
        {
        }

        public DataFieldMessagesList(IEnumerable<DataFieldMessage> messages)
            : base(messages)
        {
        }

        /// <summary>
        /// The most severe severity of the messages; None when there are none.
        /// </summary>
        public MessageSeverity HighestSeverity
        {
            get { return Count == 0 ? MessageSeverity.None : this.Max(m => m.Severity); }
        }

        /// <summary>
        /// Adds the messages that the list does not hold yet (messages are equal by text, path and severity).
        /// </summary>
        public void Merge(IEnumerable<DataFieldMessage> messages)
        {
            if (messages == null)
                return;
            foreach (var message in messages.ToList())
                Merge(message);
        }

        public void Merge(DataFieldMessage message)
        {
            if (message != null && !Contains(message))
                Add(message);
        }
    }
}
