using System;
using System.Runtime.InteropServices;

using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.Wares;

namespace Lorvomex.Common.ObjectModel
{
	[ProgId("LorvomexCOM.Wares.20.0")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class Wares : SCOMPublicObject, IWares
	{
		private string sessionId;
		
		/// <summary>
		/// Each instance is bound to one session; the save switches to it and then restores the
		/// caller's session.
		/// </summary>
		internal Wares(string sessionId)
		{
			this.sessionId = sessionId;
		}

		#region IWares Members

		/// <summary>
		/// The element is passed to FWares unchanged; the status tells whether the save succeeded,
		/// and an internal failure is also recorded in LastError.
		/// </summary>
		public HResult SaveWaresElement(IElement elem)
		{
			IResult result = null;
			string oldSid = ""; // z tego sessionId powraca

			try
			{
				// Zmiana na sesję tego obiektu
				oldSid = FCommonServer.SwitchSession(sessionId);
				if ((oldSid == null) || (oldSid == string.Empty))
				{
					return HResult.S_SESSION_CHANGE;
				}
				
				// Wywołanie metody
				result = FWares.SaveWaresElement(elem);

				// Sprawdzenie rezultatu wywołania
				if (result.Error)
				{
					return HResult.S_ERROR;
				}

			}
			catch(Exception e)
			{
				// Wyjątki
				result = new CResult("SaveWaresElement", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ( (result != null) && result.Error )
					LastError = result;

				// Powrót do poprzedniej sesji (jeśli była
				// jakaś inna niz tego obiektu)
				if (oldSid != null && oldSid != string.Empty)
				{
					oldSid = FCommonServer.SwitchSession(oldSid);
				}
			}

			// Zwrócenie rezultatu
			return HResult.S_OK;
}
		#endregion
	}
}
