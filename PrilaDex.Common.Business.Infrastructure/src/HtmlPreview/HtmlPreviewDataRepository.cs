/*
 * Assembles the XML or text data behind an HTML preview. The public GetData first looks for an
 * IHtmlApplicationDataRepository registered under the definition's DataName, or else under a
 * string "PreviewType" additional parameter. That repository's result is returned directly for
 * non-transforming definitions, or it becomes the starting document. Each data source whose
 * condition holds is then read through the generic CRUD repository and merged into the document at
 * the source's Path.
 */
using PrilaDex.Common.Business.Interfaces.HtmlPreview;
using PrilaDex.Common.Business.Interfaces.HtmlPreview.Repositories;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.App.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PrilaDex.Common.Business.Infrastructure.HtmlPreview
{
	public class HtmlPreviewDataRepository : IHtmlPreviewDataRepository
	{
		readonly IGenericCRUDByXMLRepository _crudRepository;
		readonly ILoginService _loginService;
		readonly IApplicationInfo _applicationInfo;
		readonly HtmlPreviewODataExecutor _htmlPreviewODataExecutor;
		readonly IServiceFactory _serviceFactory;

		public HtmlPreviewDataRepository(IGenericCRUDByXMLRepository crudRepository, ILoginService loginService, IApplicationInfo applicationInfo,
			HtmlPreviewODataExecutor htmlPreviewODataExecutor,
			IServiceFactory serviceFactory)
		{
			_crudRepository = crudRepository;
			_loginService = loginService;
			_applicationInfo = applicationInfo;
			_htmlPreviewODataExecutor = htmlPreviewODataExecutor;
			_serviceFactory = serviceFactory;
		}

		/// <summary>
		/// Sets values only for the known keys XmlData, DataId, UserId, UserLogin and ModuleCode,
		/// and leaves any other or empty key untouched; with no current user, the user values
		/// become null.
		/// </summary>
		private void FillRepositoryParams(int dataId, RepositoryParam[] repositoryParams, Func<object> dataFunc)
		{
			if(repositoryParams == null)
			{
				return;
			}

			foreach(var repositoryParam in repositoryParams)
			{
				if(String.IsNullOrEmpty(repositoryParam.Key))
				{
					continue;
				}

				switch(repositoryParam.Key)
				{
					case "XmlData":
						var xmlData = dataFunc == null ? null : dataFunc();

						if(xmlData == null)
						{
							// This continue moves to the next parameter, so XmlData keeps its
							// previous value when there is no data function or the function
							// returns null.
							continue;
						}

						repositoryParam.Value = xmlData.ToString();
						break;
					case "DataId":
						repositoryParam.Value = dataId;
						break;
					case "UserId":
						repositoryParam.Value = _loginService.CurrentUser == null ? (int?)null : _loginService.CurrentUser.Id;
						break;
					case "UserLogin":
						repositoryParam.Value = _loginService.CurrentUser == null ? null : _loginService.CurrentUser.Login;
						break;
					case "ModuleCode":
						repositoryParam.Value = _applicationInfo.ModuleCode;
						break;
				}
			}
		}

		private string GetData(string dataName, DataSourceDefinition dataSource, int id)
		{
			RepositoryParam[] repositoryParams = dataSource.Parameters == null
				? null
				: dataSource.Parameters.Select(p => new RepositoryParam(p)).ToArray();

			// No data function is passed, so XmlData parameters stay unset for data-source reads.
			FillRepositoryParams(id, repositoryParams, null);

			return _crudRepository.Read(dataName, repositoryParams);
		}

		private XDocument MergeData(XDocument xData1, string data2, string xPath2)
		{
			XDocument xData2 = XDocument.Parse(data2);

			// Without an existing document, a source with no path becomes the document itself,
			// while a source with a path starts an empty document so that the path can be created
			// in it.
			if(xData1 == null)
			{
				if(String.IsNullOrEmpty(xPath2))
				{
					return xData2;
				}
				else
				{
					xData1 = new XDocument();
				}
			}

			var parent = String.IsNullOrEmpty(xPath2)
				? xData1.Root
				: xData1.CreateNodeFromXPath(xPath2);

			// If no parent node results, data2 is dropped and xData1 is returned unchanged. For
			// example, a first source without a Path gives <A/>, and a second one without a Path
			// appends its root to give <A><B/></A>.
			if(parent != null)
			{
				parent.Add(xData2.Root);
			}

			return xData1;
		}

		public string GetData(HtmlPreviewDefinition htmlPreviewDefinition, int id, Dictionary<string, object> additionalParameters)
		{
			XDocument xData = null;

			var dataRepository = _serviceFactory.TryResolve<IHtmlApplicationDataRepository>(htmlPreviewDefinition.DataName);

			if(dataRepository == null && additionalParameters != null && additionalParameters.TryGetValue("PreviewType", out object previewType))
			{
				if(previewType is string previewName)
				{
					dataRepository = _serviceFactory.TryResolve<IHtmlApplicationDataRepository>(previewName);
				}
			}

			if(dataRepository != null)
			{
				var data = dataRepository.GetData(htmlPreviewDefinition.DataName, id, additionalParameters);

				if(data != null)
				{
					if(htmlPreviewDefinition.Transformation)
					{
						var dataXDocument = data as XDocument;

						if(dataXDocument != null)
						{
							xData = dataXDocument;
						}
						else
						{
							xData = XDocument.Parse(data.ToString());
						}
					}
					else
					{
						// For non-transforming definitions the repository result ends the call: a
						// non-string result yields null, and the data sources are not read.
						return data as string;
					}
				}
			}

			if(htmlPreviewDefinition.DataSources != null)
			{
				foreach(var dataSource in htmlPreviewDefinition.DataSources)
				{
					if(!String.IsNullOrEmpty(dataSource.Condition) 
						&& !_htmlPreviewODataExecutor.Evaluate(dataSource.Condition, htmlPreviewDefinition, additionalParameters))
					{
						continue;
					}

					string data = GetData(htmlPreviewDefinition.DataName, dataSource, id);

					if(String.IsNullOrEmpty(data))
					{
						continue;
					}

					xData = MergeData(xData, data, dataSource.Path);
				}
			}

			return xData == null ? null : xData.ToString();
		}
	}
}
