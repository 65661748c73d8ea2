using System;

namespace PrilaDex.Common.Business.Interfaces.Tags.DTO
{
    /// <summary>
    /// The owner of a set of tags: its name and the Guid of the dictionary its tags stand in.
    /// </summary>
    public class TagOwner
    {
        public TagOwner(string name, Guid guid)
        {
            Name = name;
            Guid = guid;
        }

        public string Name { get; private set; }

        public Guid Guid { get; private set; }
    }
}
