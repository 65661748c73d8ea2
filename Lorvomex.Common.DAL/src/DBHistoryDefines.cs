/*
 * Turns a semicolon-separated string of key="value" pairs into a table name and an on/off flag,
 * once for history settings and once, identically, for reference settings. Each Parse builds a
 * lowercased key-to-value dictionary, then requires both the tablename and value keys whenever any
 * pair was read. Instances cannot be changed once Parse returns them.
 */
using System;
using System.Collections.Generic;

using Lorvomex.Common.Defs;


namespace Lorvomex.Common.DAL
{
/// <summary>
/// Klasa do obsługi parametrów wykorzystywanych podczas pracy z historią.
/// </summary>
[Serializable]
public sealed class CTableHistoryConfig
{
	/// <summary>
	/// These defaults are kept whenever the input has fewer than two entries.
	/// </summary>
	private string tableName = String.Empty;
	private Boolean enabled = true;

	public String TableName
	{
		get { return tableName; }
	}

	public Boolean Enabled
	{
		get { return enabled; }
	}

	public static CTableHistoryConfig Parse( string value )
	{
		String[] pairs = value.Split( new String[] { ";" }, StringSplitOptions.RemoveEmptyEntries );
		Dictionary<String, String> dict = new Dictionary<String, String>();

		// Fewer than two entries, such as a lone tablename pair, skip parsing entirely, so the
		// defaults of an empty name and enabled are returned.
		if ( pairs != null && pairs.Length > 1 )
		{
			foreach ( string pair in pairs )
			{
				// For tablename="Orders" the split yields tablename and Orders, and both are
				// lowercased, so TableName becomes orders; a repeated key makes Dictionary.Add
				// throw.
				String[] spair = pair.Split( new String[] { "\"", "=\"" }, StringSplitOptions.RemoveEmptyEntries );
				dict.Add( spair[0].ToLower(), ( spair != null && spair.Length > 1 ) ? spair[1].ToLower() : String.Empty );
			}
		}

		CTableHistoryConfig thConfig = new CTableHistoryConfig();

		if ( dict.Count > 0 )
		{
			if ( !dict.ContainsKey( "value" ) )
			{
				throw new FormatException( EVRIVIKUtility.FormatString( "Niewłaściwa wartość: '{0}'", value ) );
			}
			if ( !dict.ContainsKey( "tablename" ) )
			{
				throw new FormatException( EVRIVIKUtility.FormatString( "Niewłaściwa nazwa tabeli: '{0}'", value ) );
			}
			thConfig.tableName = dict["tablename"];
			try
			{
				// A value such as false gives Enabled false, while text that Convert.ToBoolean
				// cannot read leaves Enabled true.
				thConfig.enabled = Convert.ToBoolean( dict["value"] );
			}
			catch ( FormatException )
			{
				thConfig.enabled = true;
			}
		}

		return thConfig;

	}
}



/// <summary>
/// Klasa do obsługi parametrów wykorzystywanych podczas pracy z referencjami.
/// </summary>
[Serializable]
public sealed class CTableReferenceConfig
{
	private string tableName = String.Empty;
	private Boolean enabled = true;

	public String TableName
	{
		get { return tableName; }
	}

	public Boolean Enabled
	{
		get { return enabled; }
	}

	/// <summary>
	/// Follows the same rules as CTableHistoryConfig.Parse, including the two-entry minimum and the
	/// lowercasing of keys and values.
	/// </summary>
	public static CTableReferenceConfig Parse( string value )
	{
		String[] pairs = value.Split( new String[] { ";" }, StringSplitOptions.RemoveEmptyEntries );
		Dictionary<String, String> dict = new Dictionary<String, String>();

		if ( pairs != null && pairs.Length > 1 )
		{
			foreach ( string pair in pairs )
			{
				String[] spair = pair.Split( new String[] { "\"", "=\"" }, StringSplitOptions.RemoveEmptyEntries );
				dict.Add( spair[0].ToLower(), spair != null && spair.Length > 1 ? spair[1].ToLower() : String.Empty );
			}
		}

		CTableReferenceConfig trConfig = new CTableReferenceConfig();

		if ( dict.Count > 0 )
		{
			if ( !dict.ContainsKey( "value" ) )
			{
				throw new FormatException( EVRIVIKUtility.FormatString( "Niewłaściwa wartość: '{0}'", value ) );
			}
			if ( !dict.ContainsKey( "tablename" ) )
			{
				throw new FormatException( EVRIVIKUtility.FormatString( "Niewłaściwa nazwa tabeli: '{0}'", value ) );
			}
			trConfig.tableName = dict["tablename"];
			try
			{
				trConfig.enabled = Convert.ToBoolean( dict["value"] );
			}
			catch ( FormatException )
			{
				trConfig.enabled = true;
			}
		}

		return trConfig;
	}
}
} //namespace Lorvomex.Common.DAL
