using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Lorvomex.Common.SecureStringExtensions
{
	public static class SecureStringExtensions
	{
		/// <summary>
		/// Transforms a string into a secure string.
		/// </summary>
		/// <param name="stringToSecure">The string to secure.</param>
		/// <returns>The secure string representation.</returns>
		public static SecureString StringToSecureString(this String stringToSecure)
		{
			// Create the new SecureString
			SecureString structuredData = new SecureString();

			// Secure the String, if there is anything to secure.
			if (!string.IsNullOrEmpty(stringToSecure))
			{
				// Read each character into the SecureString.
				foreach (char item in stringToSecure)
				{
					structuredData.AppendChar(item);
				}
			}


			// Make it read-only
			structuredData.MakeReadOnly();
			// Null or empty input still returns an instance, empty and read-only, so callers
			// cannot append to it afterwards.
			return structuredData;
		}
		/// <summary>
		/// Transforms a SecureString into a regular string representation.
		/// </summary>
		/// <param name="secureString">The secure string to read.</param>
		public static string SecureStringToString(this SecureString secureString)
		{
			// The unmanaged copy is zeroed and freed in finally on every path, including the early
			// returns.
			IntPtr bStr = IntPtr.Zero;
			try
			{
				bStr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
				return Marshal.PtrToStringUni(bStr);
			}
			catch (Exception ex)
			{
				// A null SecureString yields an empty string. Any other failure falls through to
				// return null.
				if (ex is ArgumentNullException || ex.Message.Equals("Wartość nie może być zerowa.\r\nNazwa parametru: s"))
				{
					return String.Empty;
				}
			}
			finally
			{
				Marshal.ZeroFreeGlobalAllocUnicode(bStr);
			}

			return null;
		}

		/// <summary>
		/// Null on either side yields false, even when both are null. A conversion failure also
		/// yields false.
		/// </summary>
		public static bool IsEqual(SecureString ss1, SecureString ss2)
		{
			bool equal = false;
			IntPtr bstr1 = IntPtr.Zero;
			IntPtr bstr2 = IntPtr.Zero;

			if ((ss1 == null) | (ss2 == null))
			{
				return false;
			}
			try
			{
				bstr1 = Marshal.SecureStringToBSTR(ss1);
				bstr2 = Marshal.SecureStringToBSTR(ss2);
				equal = IsEqual(bstr1, bstr2);
			}
			catch
			{
				return false;
			}
			finally
			{
				Marshal.ZeroFreeBSTR(bstr2);
				Marshal.ZeroFreeBSTR(bstr1);
			}
			return equal;
		}

		/// <summary>
		/// A BSTR keeps its length in bytes in the four bytes just before the pointer, so strings
		/// of different lengths exit early.
		/// </summary>
		private static bool IsEqual(IntPtr bstr1, IntPtr bstr2)
		{
			int length1 = Marshal.ReadInt32(bstr1, -4);
			int length2 = Marshal.ReadInt32(bstr2, -4);
			if (length1 != length2)
			{
				return false;
			}
			// Differences are OR-accumulated over every byte instead of returning at the first
			// mismatch, so the loop always runs the full length.
			byte difference = 0;
			for (int i = 0; i < length1; i++)
			{
				byte left = Marshal.ReadByte(bstr1, i);
				byte right = Marshal.ReadByte(bstr2, i);
				difference |= (byte)(left ^ right);
			}
			return difference == 0;
		}
	}
}
