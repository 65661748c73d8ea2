/*
 * Builds the XML element for a named image set from its mapping text, falling back to a second
 * repository, then merges extra metadata from that repository into it. A FileNotFoundException
 * from the primary repository counts as no content. An empty result from both sources raises an
 * exception naming the set. The text is parsed, merged with the ImageMappings metadata read under
 * the normalized name, and the merged root is returned.
 */
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using System;
using System.IO;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
	public class ImageResourceService: IImageResourceService
	{
		private readonly IImageMappingRepository imageMappingRepository;
		private readonly IRIMetadataRepository riMetadataRepository;

		public ImageResourceService(IImageMappingRepository imageMappingRepository, IRIMetadataRepository riMetadataRepository)
		{
			this.imageMappingRepository = imageMappingRepository;
			this.riMetadataRepository = riMetadataRepository;
		}

		public XElement GetImageResource(string imageSetName)
		{
			string content = null;
			try
			{
				//Metadata
				content = imageMappingRepository.GetImageMapping(imageSetName);
			}
			catch(FileNotFoundException)
			{ }

			if (string.IsNullOrEmpty(content))
			{
				//RI Metadata
				content = riMetadataRepository.ReadFullRIMetadata("ImageMappings", imageSetName)?.Metadata;

			//resource not found
				if (string.IsNullOrEmpty(content))
				{
					throw new Exception("Brak zasobu ze zbiorem map obrazów o nazwie " + imageSetName);
				}
			}

			XElement xElem;
			using (StringReader reader = new StringReader(content))
			{
				// The fallback read above uses the raw set name, while the merge read here uses
				// the normalized one.
				string dataName = DataNameHelper.GetValidDataName(imageSetName);
				XDocument mappingMetadata = XDocument.Load(reader);
				var riMetadata = riMetadataRepository.ReadRIMetadata("ImageMappings", dataName);
				var result = RIMetadataHelper.MergeRIMetadata(mappingMetadata, riMetadata, "ImageMappings");
				xElem = result.Root;
			}

			return xElem;
		}

	}
}
