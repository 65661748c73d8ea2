/*
 * Converts a string to a read-only SecureString one character at a time; null input gives null,
 * and an empty string gives an empty read-only instance.
 */
using System;

namespace System
{
	public static class StringExtensions
	{
		public static System.Security.SecureString ToSecureString( this string value )
		{
			System.Security.SecureString result = null;

			if( value != null )
            {
				result = new System.Security.SecureString();
				Array.ForEach( value.ToCharArray(), result.AppendChar );
				result.MakeReadOnly();
			}
			return result;
		}
	}
}
