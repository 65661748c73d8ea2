using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	/// Klasa przechowuje informację zapisu historii tabeli wraz z wymuszeniem zapisu dla wszystkich relacji
	/// </summary>
	[Serializable]
	[Obsolete]
	[ObsoleteFrom("14.0.0.0")]
	public class CHistorySettings : ISerializable
	{
		/// <summary>
		/// Nazwa tabeli
		/// </summary>
		private String m_TableName;
		/// <summary>
		/// Czy wymusić włączenie zapisu historii także zależnych tabel
		/// </summary>
		private Boolean m_Force;

		#region konstruktory

		/// <summary>
		/// Domyślny konstruktor
		/// </summary>
		public CHistorySettings()
		{
			m_TableName = String.Empty;
			m_Force = false;
		}

		/// <summary>
		/// Contructor kopiujący
		/// </summary>
		/// <param name="conf">obiekt do skopiowania</param>
		public CHistorySettings(CHistorySettings conf)
		{
			m_TableName = conf.TableName;
			m_Force = conf.Force;
		}

		/// <summary>
		/// Konstruktor z parametrami
		/// </summary>
		/// <param name="m_TableName">Nazwa tabeli w bazie</param>
		/// <param name="m_Force">Czy wymuszać na wszystkich zależnościach zakłądając zapis w historiii</param>
		public CHistorySettings(String m_TableName, Boolean m_Force)
		{
			this.m_TableName = m_TableName;
			this.m_Force = m_Force;
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		private CHistorySettings(SerializationInfo info, StreamingContext context)
		{
			m_TableName = info.GetString("TableName");
			m_Force = info.GetBoolean("Force");
		}

		#endregion

		#region ISerializable Members

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand,
			Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			// These entry names must match the ones the serialization constructor reads.
			info.AddValue("TableName", TableName);
			info.AddValue("Force", Force);
		}

		#endregion

		#region Properties

		public String TableName
		{
			get
			{
				return m_TableName;
			}
			set
			{
				m_TableName = value;
			}
		}

		public Boolean Force
		{
			get
			{
				return m_Force;
			}
			set
			{
				m_Force = value;
			}
		}

		#endregion

	}
}
