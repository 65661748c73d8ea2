/*
 * Declares an empty class with no members, state or behavior.
 */
namespace PrilaDex.Common.Controls.Views
{
    public class ChecksArchiveMainView
    {
    }
}
