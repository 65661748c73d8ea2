/*
 * Plain data holder for one operation, holding both an integer Id and a Guid, the two typed forms
 * an OperationId can wrap.
 */
using System;

namespace PrilaDex.Users.Interfaces.DTO
{
    public class Operation
    {
        public int Id { get; set; }

        public Guid Guid { get; set; }

        public string Name { get; set; }

        public string Shortcut { get; set; }

        public string Group { get; set; }

        public string Module { get; set; }

        public string Description { get; set; }
    }
}
