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
	/// Transport of the data history row exception across a serialization boundary.
	/// </summary>
	public class DataHistoryRowNotValidExceptionTests
	{
		[Fact]
		public void ExceptionHoldingARow_SurvivesBinarySerialization()
		{
			DataTable orders = new DataTable("Orders");
			orders.Columns.Add("Id", typeof(int));
			DataRow row = orders.Rows.Add(1);
			Exception exception = (Exception)Activator.CreateInstance(typeof(DataHistoryRowNotValidException),
				BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { row }, null);

			BinaryFormatter formatter = new BinaryFormatter();
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, exception);
				stream.Position = 0;
				DataHistoryRowNotValidException copy = (DataHistoryRowNotValidException)formatter.Deserialize(stream);

				Assert.Equal(exception.Message, copy.Message);
				Assert.Null(copy.Row);
			}
		}
	}
}
