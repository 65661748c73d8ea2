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
	/// Transport of the shadow column exception across a serialization boundary.
	/// </summary>
	public class DataShadowColumnExceptionTests
	{
		[Fact]
		public void ExceptionHoldingAColumn_SurvivesBinarySerialization()
		{
			DataTable orders = new DataTable("Orders");
			orders.Columns.Add("Id", typeof(int));
			DataColumn column = orders.Columns["Id"];
			Exception exception = (Exception)Activator.CreateInstance(typeof(DataShadowColumnException),
				BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { column }, null);

			BinaryFormatter formatter = new BinaryFormatter();
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, exception);
				stream.Position = 0;
				DataShadowColumnException copy = (DataShadowColumnException)formatter.Deserialize(stream);

				Assert.Equal(exception.Message, copy.Message);
				Assert.Null(copy.Column);
			}
		}
	}
}
