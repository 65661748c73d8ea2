/*
 * One grid row holding a table's schema, plain and prefixed names, and its history-writing flags.
 * It is filled from table attributes and kept in step with DALTableConfigValue entries.
 * HistoryWritesFixed locks HistoryWritesEnabled: the setter ignores assignments while the row is
 * fixed. Otherwise each assignment marks the row Modified, and the supplier uses that state to
 * decide what to save.
 */
using System;
using System.ComponentModel;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.DAL;
public class HistorySettingsRow : IEquatable<HistorySettingsRow>, IDataState, ICopyFrom
{
	public HistorySettingsRow()
	{
		// Intentionally left blank.
	}

	/// <summary>
	/// On a new row HistoryWritesFixed is still false when CopyFrom assigns HistoryWritesEnabled.
	/// So the enabled value is copied even for tables that end up fixed.
	/// </summary>
	public HistorySettingsRow(string tableName, DALExtendedPropAttribute attr)
	{
		TableName = tableName;
		CopyFrom(attr);

		// For example, with TablePrefixed true, TabPrefix "ab_" and table "Orders", the result is
		// "ab_Orders". Without a prefix it is just "Orders".
		PrefixedTableName = attr.TablePrefixed ? attr.TabPrefix + tableName : tableName;
	}

	/// <summary>
	/// Kopiuje tylko i właściwości związane z nazwą tabeli i możliwością zapisania
	/// dla tej tabeli danych historycznych
	/// </summary>
	/// <param name="attr"></param>
	public void CopyFrom(DALExtendedPropAttribute attr)
	{
		if (attr != null)
		{
			// Enabled is assigned before Fixed, so the value lands before the lock takes effect.
			Namespace = attr.Namespace;
			HistoryWritesEnabled = attr.HistoryWritesEnabled;
			HistoryWritesFixed = attr.HistoryWritesFixed;
		}
	}
	/// <summary>
	/// Kopiuje tylko właściwość możliwości zapisania dla tej tabeli danych historycznych
	/// </summary>
	/// <param name="cfg"></param>
	public void CopyFrom(DALTableConfigValue cfg)
	{
		// A config entry for a different table is ignored, so a mismatched lookup cannot overwrite
		// this row.
		if (cfg != null
			&& TableName == cfg.TableName)
		{
			HistoryWritesEnabled = cfg.HistoryWritesEnabled;
		}
	}

	#region IDataState interface
	/// <summary>
	/// All five values are copied, but HistoryWritesEnabled goes through its setter. It is
	/// therefore dropped if this row was already fixed, and otherwise the row is marked Modified.
	/// DataState itself is not copied.
	/// </summary>
	public void CopyFrom(object source)
	{
		if (source is HistorySettingsRow row)
		{
			Namespace = row.Namespace;
			TableName = row.TableName;
			PrefixedTableName = row.PrefixedTableName;
			HistoryWritesEnabled = row.HistoryWritesEnabled;
			HistoryWritesFixed = row.HistoryWritesFixed;
		}
	}

	/// <summary>
	/// Only the table name and the enabled flag go into the stored config; names and the fixed flag
	/// stay in the attributes.
	/// </summary>
	public void CopyTo(DALTableConfigValue cfg)
	{
		if (cfg != null)
		{
			cfg.TableName = TableName;
			cfg.HistoryWritesEnabled = HistoryWritesEnabled;
		}
	}

	#endregion

	#region IEquatable interface

	/// <summary>
	/// Compares the five copied values; DataState is not part of equality.
	/// </summary>
	public bool Equals(HistorySettingsRow other)
	{
		if (other == null) return false;

		return (
			Namespace == other.Namespace
			&& TableName == other.TableName
			&& PrefixedTableName == other.PrefixedTableName
			&& HistoryWritesEnabled == other.HistoryWritesEnabled
			&& HistoryWritesFixed == other.HistoryWritesFixed);
	}

	#endregion

	#region Private Attributes

	private string m_Namespace;
	private string m_TableName;
	private string m_PrefixedTableName;
	private bool m_HistoryWritesEnabled;
	private bool m_historyWritesFixed;
	private DataState m_DataState = DataState.Unchanged;
	#endregion

	#region Public Properties
	[DisplayName("Schemat")]
	public string Namespace
	{ get => m_Namespace; set => m_Namespace = value; }

	[DisplayName("Nazwa tabeli")]
	public string TableName
	{ get => m_TableName; set => m_TableName = value; }

	[DisplayName("Nazwa tabeli")]
	public string PrefixedTableName
	{ get => m_PrefixedTableName; set => m_PrefixedTableName = value; }

	[DisplayName("Zapis historii włączony")]
	public bool HistoryWritesEnabled
	{
		get => m_HistoryWritesEnabled;
		set
		{
			// Assignments while fixed are silently ignored, so any initializer must set the
			// enabled value before setting Fixed.
			if (!m_historyWritesFixed)
			{
				m_HistoryWritesEnabled = value;
				m_DataState = DataState.Modified;
			}
		}
	}
	public bool HistoryWritesFixed
	{ get => m_historyWritesFixed; set => m_historyWritesFixed = value; }

	public DataState DataState
	{ get => m_DataState; set => m_DataState = value; }
	#endregion
}
