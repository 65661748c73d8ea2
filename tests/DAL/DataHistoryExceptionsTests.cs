/*
 * Round-trips two DAL exceptions through BinaryFormatter and checks that each message survives,
 * while the held DataRow or DataColumn comes back null.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Lorvomex.Common.DAL;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// Transport of the data history exceptions across a serialization boundary.
	/// </summary>
	public class DataHistoryExceptionsTests
	{
		/// <summary>
		/// The exception's constructor that takes the row or column is non-public, so it is reached
		/// through Activator with NonPublic binding; the copy's Message is compared with the
		/// original's before the copy is returned.
		/// </summary>
		private static T Transport<T>(object argument) where T : Exception
		{
			Exception exception = (Exception)Activator.CreateInstance(typeof(T),
				BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { argument }, null);

			BinaryFormatter formatter = new BinaryFormatter();
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, exception);
				stream.Position = 0;
				T copy = (T)formatter.Deserialize(stream);
				Assert.Equal(exception.Message, copy.Message);
				return copy;
			}
		}

		[Fact]
		public void ExceptionHoldingARow_SurvivesBinarySerialization()
		{
			DataTable orders = new DataTable("Orders");
			orders.Columns.Add("Id", typeof(int));
			Assert.Null(Transport<DataHistoryRowNotValidException>(orders.Rows.Add(1)).Row);
		}

		[Fact]
		public void ExceptionHoldingAColumn_SurvivesBinarySerialization()
		{
			DataTable orders = new DataTable("Orders");
			orders.Columns.Add("Id", typeof(int));
			Assert.Null(Transport<DataShadowColumnException>(orders.Columns["Id"]).Column);
		}
	}
}
