using System.Collections.Generic;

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
    }
}
