using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Common.Resources;
using PrilaDex.OnlineLicencing.Interfaces;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Licencing
{
	/// <summary>
	/// Exception for Lorvomex Data Collector
	/// </summary>
	[Serializable]
	public class LorvomexDataCollectorException : EVRIVIKException {

		protected LorvomexDataCollectorException()
			:base()
		{
		}
		/// <summary>
		/// Deserialization constructor; without it a serialized instance cannot be rebuilt.
		/// </summary>
		public LorvomexDataCollectorException (System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
			:base(information, context)
		{
		}
		/// <summary>
		/// Message and arguments go unchanged to EVRIVIKException, which handles any formatting.
		/// </summary>
		public LorvomexDataCollectorException(string msg, params object[] p)
			:base (msg, p)
		{
		}
	}
}
