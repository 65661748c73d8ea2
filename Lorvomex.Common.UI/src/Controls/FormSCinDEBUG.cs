/*
 * Declares an empty public class with no members or behaviour.
 */
namespace Lorvomex.Common.UI.Controls
{
    public class FormSCinDEBUG
    {
    }
}
