/*
 * Pairs an interaction type with a message, both freely settable.
 */
namespace Lorvomex.Common.Defs.Interfaces
{
    public class ExceptionHandlingHints
    {
        public InteractionType InteractionType { get; set; }
        public string Message { get; set; }
    }
}
