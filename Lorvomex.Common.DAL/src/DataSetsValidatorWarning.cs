using System;
using System.Runtime.Serialization;
using System.Data;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	/// Allgemeine Warnungsklasse im Zusammenhang mit DataSets
	/// </summary>
	/// <remarks>
	/// Diese Warning gehört vom Namen her zwar zum Validator, könnte aber zukünftig wohl auch außerhalb die Klasse 
	/// DataSetsValidator eingesetzt werden.
	/// </remarks>
	///
	[Serializable]
	public class DataSetsValidatorWarning : EVRIVIKWarning
	{
		/// <summary>
		/// Travels with the warning through serialization, so the data set that caused it stays
		/// available wherever the warning is deserialized.
		/// </summary>
		DataSet m_ds;

		public DataSet DataSet
		{
			get { return m_ds; }
		}

		public DataSetsValidatorWarning(DataSet ds,
											string msg,
											params object[] args)
			: base(msg, args)
		{
			m_ds = ds;
		}

		private DataSetsValidatorWarning()
		{
		}

		public DataSetsValidatorWarning(SerializationInfo information, StreamingContext context)
			: base(information, context)
		{
			m_ds = (DataSet)information.GetValue("m_ds", typeof(DataSet));
		}

		public override void GetObjectData(SerializationInfo information, StreamingContext context)
		{
			// Basisklasse erst mal die vereinbarten Infos speichern lassen
			base.GetObjectData(information, context); 

			// The key "m_ds" must match the one read in the serialization constructor, or
			// restoring the warning loses its data set.
			information.AddValue("m_ds", m_ds);
		}
	}
}
