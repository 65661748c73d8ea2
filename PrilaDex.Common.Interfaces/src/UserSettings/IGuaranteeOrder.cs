/*
 * Exposes an int declaration order.
 */
namespace PrilaDex.Common.Interfaces.UserSettings;

public interface IGuaranteeOrder
{
  int DeclarationOrder { get; }
}
