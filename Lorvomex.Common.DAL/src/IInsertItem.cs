/*
 * A result column paired with the value an insert writes.
 */
namespace Lorvomex.Common.DAL {
    public interface IInsertItem : IResultColumn {
        object SetValue { get; }
    }
}
