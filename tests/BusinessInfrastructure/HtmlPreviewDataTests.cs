/*
 * Checks that HtmlPreviewDataRepository builds one XML document for a record from a preview
 * definition with two data sources. No application repository can be found for the data, so it
 * reads each source through the CRUD repository and merges the results. CrudRepository records the
 * parameters of every read and answers according to the "source" parameter. EmptyServiceFactory
 * throws on every lookup. Source builds each data source with a fixed "source" value and an "id"
 * parameter keyed by DataId, which the test expects to be filled from the record id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PrilaDex.Common.Business.Infrastructure.HtmlPreview;
using PrilaDex.Common.Business.Interfaces.HtmlPreview;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using Xunit;

namespace Backend.Tests.BusinessInfrastructure
{
	/// <summary>
	/// The preview data of a record (HtmlPreviewDataRepository): with no application repository registered for the data,
	/// each data source of the definition is read with the record's id and merged: the first becomes the document, the
	/// next is put under the node its path names.
	/// </summary>
	public class HtmlPreviewDataTests
	{
		/// <summary>
		/// Only Read is expected to be called: New and Update throw, so any write path would fail
		/// the test.
		/// </summary>
		private class CrudRepository : IGenericCRUDByXMLRepository
		{
			public readonly List<RepositoryParam[]> Reads = new List<RepositoryParam[]>();

			public string Read(string dataXPath, RepositoryParam[] repositoryParams)
			{
				// Each read's parameters are kept in order, so the test can check that both reads
				// received the record id.
				Reads.Add(repositoryParams);
				string source = (string)repositoryParams.Single(p => p.Name == "source").Value;
				// "header" gives the root Invoice document; every other source value gives a Note
				// element, which the test expects to find under Invoice/Notes.
				return source == "header" ? "<Invoice><Number>FV/1</Number></Invoice>" : "<Note>zapłacono</Note>";
			}

			public string New(string dataXPath, RepositoryParam[] repositoryParams) { throw new NotSupportedException(); }

			public string Update(string dataXPath, RepositoryParam[] repositoryParams) { throw new NotSupportedException(); }
		}

		private class EmptyServiceFactory : IServiceFactory
		{
			/// <summary>
			/// Every ConstructService and Resolve overload throws, so the repository can obtain no
			/// service from this factory.
			/// </summary>
			public object ConstructService(Type type) { throw new InvalidOperationException("not registered"); }

			public object ConstructService(Type type, string name) { throw new InvalidOperationException("not registered"); }

			public object Resolve(Type type, params ResolverOverride[] overrides) { throw new InvalidOperationException(); }

			public object Resolve(Type type, string name, params ResolverOverride[] overrides) { throw new InvalidOperationException(); }

			public T Resolve<T>(params ResolverOverride[] overrides) where T : class { throw new InvalidOperationException(); }

			public T Resolve<T>(string name, params ResolverOverride[] overrides) where T : class { throw new InvalidOperationException(); }
		}

		private static DataSourceDefinition Source(string source, string path)
		{
			// The "id" parameter carries only Key = "DataId" and no Value; the assertion that both
			// reads see 42 shows it is filled from the id passed to GetData.
			return new DataSourceDefinition
			{
				Path = path,
				Parameters = new[]
				{
					new OperationParam { Name = "source", Value = source },
					new OperationParam { Name = "id", Key = "DataId" },
				},
			};
		}

		[Fact]
		public void TheDataSourcesAreReadForTheRecordAndMergedUnderTheirPaths()
		{
			var crud = new CrudRepository();
			var repository = new HtmlPreviewDataRepository(crud, null, null,
				new HtmlPreviewODataExecutor(null, null, null, null, null, null, null), new EmptyServiceFactory());
			// The first source has no path and becomes the document; the second names
			// "/Invoice/Notes", the node its result is placed under.
			var definition = new HtmlPreviewDefinition
			{
				DataName = "Invoice",
				DataSources = new List<DataSourceDefinition> { Source("header", null), Source("notes", "/Invoice/Notes") },
			};

			string data = repository.GetData(definition, 42, null);

			// The id parameter of each read, in read order: one read per data source, both with
			// 42.
			Assert.Equal(new[] { 42, 42 }, crud.Reads.Select(r => (int)r.Single(p => p.Name == "id").Value));
			XElement invoice = XDocument.Parse(data).Root;
			Assert.Equal("Invoice", invoice.Name.LocalName);
			Assert.Equal("FV/1", invoice.Element("Number").Value);
			// The Note from the second source sits inside a Notes element under the root, as its
			// path named.
			Assert.Equal("zapłacono", invoice.Element("Notes").Element("Note").Value);
		}
	}
}
