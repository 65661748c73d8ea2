/*
 * Binding list of history settings rows whose data name is a fixed string.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.DAL;

public class HistorySettingsBindingList : DaltedorBindingList<HistorySettingsRow>
{
	public override string DataName { get => "DALTableConfig"; }
}
