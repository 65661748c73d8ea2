/*
 * A result column paired with the value an update writes.
 */
namespace Lorvomex.Common.DAL {
    public interface IUpdateItem : IResultColumn {
        object SetValue { get; }
    }
}
