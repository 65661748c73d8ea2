/*
 * Describes a record of integer identifiers, a Guid and three DateTime values, all readable and
 * writable; System is imported for Guid and DateTime.
 */
using System;

namespace Lorvomex.Common.Defs.Interfaces
{
    public interface ISTEffPerm
    {
        int Id { get; set; }
        int OperId { get; set; }
        int SetId { get; set; }
        int UserId { get; set; }
        int GroupId { get; set; }
        int RoleId { get; set; }
        int ElementId { get; set; }
        int AUId { get; set; }
        Guid Guid { get; set; }
        DateTime ActiveTo { get; set; }
        DateTime ActiveFrom { get; set; }
        DateTime St_last_modified { get; set; }
    }
}
