/*
 * Declares DocumentAttachment as a class with no members.
 */
namespace PrilaDex.Handel.Interfaces.DTO
{
    public class DocumentAttachment
    {
    }
}
