using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls.Interfaces;

namespace Lorvomex.Modules.Options
{
	/// <summary>
	/// Supplier of the options editor: its data is the page chosen in DaltedorOptionsMaster, which
	/// the master passes as its "CurrentRow" parameter. Saving applies the page, cancelling cancels
	/// its changes.
	/// </summary>
	public class DaltedorOptionsEditorSupplier : DaltedorDataSupplier
	{
		protected override IResult OnNewData(ref object data, NewDataParameters newParams)
		{
			// Pages are not created in the editor; as in DaltedorOptionsMasterSupplier the result
			// carries only the text "OnNewData".
			return new CResult("OnNewData");
		}

		protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
		{
			object currentRow = null;

			if (readParams != null)
			{
				readParams.TryGetValue("CurrentRow", out currentRow);
			}

			data = currentRow as IOptionsItem;
			return CResult.New();
		}

		protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
		{
			IOptionsItem item = data as IOptionsItem;

			if (item != null)
			{
				item.ApplyChanges();
			}
			return CResult.New();
		}

		protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
		{
			return CResult.New();
		}

		protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
		{
			IOptionsItem item = data as IOptionsItem;

			if (item != null)
			{
				item.CancelChanges();
			}
			return CResult.New();
		}
	}
}
