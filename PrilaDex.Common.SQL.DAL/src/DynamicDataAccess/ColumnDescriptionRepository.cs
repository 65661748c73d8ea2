using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.App.Interfaces.Repositories;
using System.IO;
using System.Xml.Serialization;

namespace PrilaDex.Common.SQL.DAL.DynamicDataAccess
{
	/// <summary>
	/// The column-description files of the card indexes (the view and schema a card index reads, its
	/// columns and decorations), one XML file per description name in the "ColumnDescriptions" folder
	/// of the application's folder in the Windows user's application data.
	/// </summary>
	public class ColumnDescriptionRepository : IColumnDescriptionNavigator
	{
		private const string DescriptionsFolderName = "ColumnDescriptions";

		/// <summary>
		/// A column's type and converters are written as their names (FieldTypeName,
		/// ContentConverterName, HeaderConverterName), not as the objects themselves.
		/// </summary>
		private static readonly XmlSerializer serializer = CreateSerializer();

		private readonly IApplicationFolders applicationFolders;

		public ColumnDescriptionRepository(IApplicationFolders applicationFolders)
		{
			this.applicationFolders = applicationFolders;
		}

		/// <summary>
		/// The description saved under the name; null when there is none.
		/// </summary>
		public GridDescriptionDTO GetDescription(string keyName)
		{
			string path = GetDescriptionPath(keyName);
			if (!File.Exists(path))
				return null;

			using (var stream = File.OpenRead(path))
			{
				return (GridDescriptionDTO)serializer.Deserialize(stream);
			}
		}

		public void SaveDesciption(string keyName, GridDescriptionDTO gridDescription)
		{
			string path = GetDescriptionPath(keyName);
			Directory.CreateDirectory(Path.GetDirectoryName(path));

			using (var stream = File.Create(path))
			{
				serializer.Serialize(stream, gridDescription);
			}
		}

		private string GetDescriptionPath(string keyName)
		{
			return Path.Combine(applicationFolders.WindowsUserApplicationDataFolder, DescriptionsFolderName, keyName + ".xml");
		}

		private static XmlSerializer CreateSerializer()
		{
			var ignore = new XmlAttributes { XmlIgnore = true };
			var overrides = new XmlAttributeOverrides();
			overrides.Add(typeof(ColumnDescription), nameof(ColumnDescription.FieldType), ignore);
			overrides.Add(typeof(ColumnDescription), nameof(ColumnDescription.ContentConverter), ignore);
			overrides.Add(typeof(ColumnDescription), nameof(ColumnDescription.HeaderConverter), ignore);

			return new XmlSerializer(typeof(GridDescriptionDTO), overrides);
		}
	}
}
