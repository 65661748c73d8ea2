/*
 * Loads HTML preview definitions from *PreviewDefinition.xml files in the HtmlPreview resources
 * directory and caches one definition per DataName. GetDefinition works under a lock: it returns
 * the cached entry, or it takes the first matching file, evaluates that definition's expression
 * parameters and caches it. The cache is replaced when the user logs off, so definitions are
 * reloaded and evaluated again.
 */
using PrilaDex.Common.Business.Interfaces.HtmlPreview;
using PrilaDex.Common.Business.Interfaces.HtmlPreview.Repositories;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Tools;
using PrilaDex.Common.Metadata.Infrastructure.Tools;
using PrilaDex.Users.Interfaces.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Caching;

namespace PrilaDex.Common.Business.Infrastructure.HtmlPreview
{
	public class HtmlPreviewDefinitionRepository : IHtmlPreviewDefinitionRepository
	{
		private readonly HtmlPreviewODataExecutor htmlPreviewODataExecutor;

		MemoryCache Cache;

		private CacheItemPolicy _CacheItemPolicy;

		private CacheItemPolicy CacheItemPolicy
		{
			get
			{
				if(_CacheItemPolicy == null)
				{
					_CacheItemPolicy = new CacheItemPolicy();
					// All entries share this one policy, and an entry expires after one hour
					// without access.
					_CacheItemPolicy.SlidingExpiration = new TimeSpan(1, 0, 0);
				}
				return _CacheItemPolicy;
			}
		}

		private string RepositoryPath
		{
			get { return ResourcesDirectoryFinder.GetResourcesDirectoryPath(@"HtmlPreview"); }
		}

		public HtmlPreviewDefinitionRepository(ILoginService loginService, HtmlPreviewODataExecutor htmlPreviewODataExecutor)
		{
			this.htmlPreviewODataExecutor = htmlPreviewODataExecutor;

			Cache = new MemoryCache(@"HtmlPreviewDefinitionRepository");

			loginService.UserLoggedOff += (sender, e) =>
			{
				Cache = new MemoryCache(@"HtmlPreviewDefinitionRepository");
			};
		}

		private Object LockObj = new Object();

		private IEnumerable<HtmlPreviewDefinition> GetDefinitions(string dataName)
		{
			string[] repositoryFilesNames = null;
			try
			{
				// Directory errors are swallowed and give no definitions; in the same way, an
				// unreadable or invalid file is skipped rather than stopping the scan.
				repositoryFilesNames = Directory.GetFiles(RepositoryPath, @"*PreviewDefinition.xml");
			}
			catch { }

			if(repositoryFilesNames != null)
			{
				foreach(string repositoryFileName in repositoryFilesNames)
				{
					HtmlPreviewDefinition htmlPreviewDefinition = null;
					try
					{
						HtmlPreviewDefinition definition = File.ReadAllText(repositoryFileName).FromXml<HtmlPreviewDefinition>();

						// A definition matches on an exact, case-sensitive DataName, must not be
						// Disabled, and needs an empty SelectorCriteria or one that evaluates
						// true; because the sequence is lazy, FirstOrDefault stops at the first
						// match in the order GetFiles returns.
						if(definition != null && (definition.DataName?.Equals(dataName) ?? false)
							&& !definition.Disabled)
						{
							string selectorCriteria = definition.SelectorCriteria;

							if(String.IsNullOrWhiteSpace(selectorCriteria) || htmlPreviewODataExecutor.Evaluate(selectorCriteria))
							{
								htmlPreviewDefinition = definition;
							}
						}
					}
					catch { }

					if(htmlPreviewDefinition != null)
					{
						yield return htmlPreviewDefinition;
					}
				}
			}
		}

		private HtmlPreviewDefinition PrepeareParameters(HtmlPreviewDefinition def)
		{
			if(def.Transformation)
			{
				foreach(var item in def.Transform.Parameters.Where(x => x.IsExpression))
				{
					// Expression values are replaced in place by "1" or "0", so the cached
					// definition keeps the result evaluated at load time, not the expression.
					item.Value = (htmlPreviewODataExecutor.Evaluate(item.Value)) ? "1" : "0";
				}
			}

			return def;
		}

		public HtmlPreviewDefinition GetDefinition(string dataName)
		{
			lock(LockObj)
			{
				var result = Cache.Get(dataName) as HtmlPreviewDefinition;
				if(result == null)
				{
					result = GetDefinitions(dataName).FirstOrDefault();
					// A missing definition is not cached, so each request for it scans the
					// directory again.
					if(result != null)
					{
						Cache.Set(dataName, PrepeareParameters(result), CacheItemPolicy);
					}
				}
				return result;
			}
		}

		public string GetFilePath(string fileName)
		{
			// Only the file-name part is kept, so "sub/style.xsl" resolves to style.xsl directly
			// in the repository directory.
			return Path.Combine(RepositoryPath, Path.GetFileName(fileName));
		}

		public byte[] GetFile(string fileName)
		{
			return File.ReadAllBytes(GetFilePath(fileName));
		}
	}
}
