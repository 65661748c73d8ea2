/*
 * Data supplier behind HistorySettingsControl; each operation accepts only a
 * HistorySettingsBindingList. Read and cancel overlay the stored table config onto the rows that
 * are not fixed. Write merges the modified rows into the stored config, or stores an empty config
 * when SetDefault is passed. It then saves the config and rereads it, so the rows show what was
 * actually stored.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.DAL;

using Lorvomex.Common.Defs;
namespace Lorvomex.Common.UI.DAL;

public class HistorySettingsSupplier : DaltedorDataSupplier
{
	#region Protected methods

	/// <summary>
	/// Only checks the type; no rows are created here, since the control builds them in
	/// PrepareDataObject.
	/// </summary>
	protected override IResult OnNewData(ref object data, NewDataParameters newDataParams)
	{
		var result = EVRIVIKParamsValidator.Validate("HistorySettingsSupplier.OnNewData",
			new CParamValidator("data", data, data is HistorySettingsBindingList));
		return result;
	}

	protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
	{
		// Jako parametry wejściowe przyjmijmy tylko i wyłącznie pustą bindinglistę.
		var result = EVRIVIKParamsValidator.Validate("HistorySettingsSupplier.OnReadData",
			new CParamValidator("data", data, data is HistorySettingsBindingList));

		// Returning before the try keeps the cast below from running on data of the wrong type.
		if (!result) return result;

		try
		{
			var o = (HistorySettingsBindingList)data;
			result.Check(ReadData(o));
		}
		catch (Exception exc)
		{
			result.Add(exc);
		}

		return result;
	}

	protected IResult ReadData(HistorySettingsBindingList bindingList)
	{
		var result = EVRIVIKParamsValidator.Validate("HistorySettingsSupplier.ReadData",
			new CParamValidator("DALTableConfigBindingList", bindingList, bindingList != null));

		if (!result) return result;

		try
		{
			result.CheckAndVerify(FDALTablesConfig.GetDALTablesConfig(out var cfgDict));
			foreach (HistorySettingsRow row in bindingList)
			{
				// Fixed rows keep the value copied from the table attributes, and the stored
				// config is never applied to them.
				if (!row.HistoryWritesFixed)
				{
					if (cfgDict != null && cfgDict.TryGetValue(row.TableName, out var rowCfg) && rowCfg != null)
					{
						row.CopyFrom(rowCfg);
					}
					else
					{
						// A table with no stored entry reads as disabled.
						row.HistoryWritesEnabled = false;
					}

					// CopyFrom and the setter both mark the row Modified, so the row is reset here
					// to record that it matches storage.
					row.DataState = DataState.Unchanged;
				}
			}
		}
		catch (Exception exc)
		{
			result.Add(exc);
		}

		return result;
	}

	protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
	{
		var result = EVRIVIKParamsValidator.Validate("HistorySettingsSupplier.OnWriteData",
			new CParamValidator("data", data, data is HistorySettingsBindingList));

		if (!result) return result;

		try
		{
			// A missing key means an ordinary save. The key is the parameter named on
			// HistorySettingsControl.
			bool setDefault = writeParams.ContainsKey("SetDefault") ? (bool)writeParams["SetDefault"] : false;
			var o = (HistorySettingsBindingList)data;
			// With SetDefault this empty dictionary is stored as is, dropping every per-table
			// entry. The ReadData call below then turns history off on all non-fixed rows.
			var cfg = new Dictionary<string, DALTableConfigValue>();

			if (!setDefault)
			{
				result.CheckAndVerify(FDALTablesConfig.GetDALTablesConfig(out cfg));
				if (cfg == null) cfg = new();

				foreach (HistorySettingsRow row in o)
				{
					// Only rows edited since the last read or write are merged; the rest of the
					// stored config is kept.
					if (row.DataState != DataState.Unchanged)
					{
						if (cfg != null && cfg.TryGetValue(row.TableName, out var rowCfg))
						{
							if (!row.Equals(rowCfg))
							{
								row.CopyTo(rowCfg);
							}
						}
						else
						{
							// Tables without a stored entry get a new one carrying the row's
							// current flag.
							rowCfg = new DALTableConfigValue(row.TableName, row.HistoryWritesEnabled);
							cfg.Add(rowCfg.TableName, rowCfg);
						}

						row.DataState = DataState.Unchanged;
					}
				}
			}

			result.CheckAndVerify(FDALTablesConfig.SetDALTablesConfig(cfg));
			result.CheckAndVerify(FDALTablesConfig.SaveDALTablesConfig());

			// Rereading after the save puts the rows back in line with the stored config and
			// leaves them Unchanged.
			result.CheckAndVerify(ReadData(o));
		}
		catch (Exception exc)
		{
			result.Add(exc);
		}

		return result;
	}

	/// <summary>
	/// Validation is only the type check; every row value is treated as acceptable.
	/// </summary>
	protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
	{
		var result = EVRIVIKParamsValidator.Validate("HistorySettingsSupplier.OnValidateData",
			new CParamValidator("data", data, data is HistorySettingsBindingList));

		return result;
	}

	protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
	{
		var result = EVRIVIKParamsValidator.Validate("HistorySettingsSupplier.OnCancelChanges",
			new CParamValidator("data", data, data is HistorySettingsBindingList));

		if (!result) return result;

		try
		{
			var o = (HistorySettingsBindingList)data;
			// Cancelling discards edits by reading the stored config back over the rows.
			result.Check(ReadData(o));
		}
		catch (Exception exc)
		{
			result.Add(exc);
		}

		return result;
	}
	#endregion

	#region Constructor
	public HistorySettingsSupplier() : base()
	{
		// Intentionally left blank
	}
	#endregion
}
