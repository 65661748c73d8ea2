/*
 * Carries the DataSet involved in a validation failure together with the message formatted by the
 * base exception. Serialization stores the DataSet under the key "m_ds", and the deserializing
 * constructor reads it back under the same key.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	/// Allgemeine Exceptionklasse im Zusammenhang mit DataSets
	/// </summary>
	///
	[Serializable]
	public class DataSetsValidatorException : EVRIVIKException
	{
		DataSet m_ds;

		public DataSet DataSet
		{
			get { return m_ds; }
		}

		public DataSetsValidatorException(DataSet ds,
										  string msg,
										  params object[] args)
			: base(msg, args)
		{
			m_ds = ds;
		}

		private DataSetsValidatorException()
		{
		}

		public DataSetsValidatorException(SerializationInfo information, StreamingContext context)
			: base(information, context)
		{
			// The key must match the one written in GetObjectData, or deserialization fails.
			m_ds = (DataSet)information.GetValue("m_ds", typeof(DataSet));
		}

		public override void GetObjectData(SerializationInfo information, StreamingContext context)
		{
			// Basisklasse erst mal die vereinbarten Infos speichern lassen
			base.GetObjectData(information, context); 

			information.AddValue("m_ds", m_ds);
		}
	}
}
