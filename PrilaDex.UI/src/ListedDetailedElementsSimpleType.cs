/*
 * Pairs an element type with the handler that builds its detail control, as a plain mutable
 * holder.
 */
using Lorvomex.Common.Defs;
using PrilaDex.UI.Controls;
using System.Windows.Forms;

namespace PrilaDex.UI
{
  public class ListedDetailedElementsSimpleType
  {
    public IListedDetailedElementType ElementType { get; set; }
    public GetDetailedControlHandler GetDetailControl { get; set; }
  }
}
