/*
 * Sends product data to the SOD cloud in batches of at most PackageSize products, one cloud event
 * per batch. MakePackages cuts the incoming list into consecutive slices, and each slice becomes
 * the Data of a product-batch import event. All sends run at once before Task.WhenAll gathers
 * their booleans, and the result is true only when every batch was accepted. The synchronous
 * ExecuteOperation throws, so callers must use ExecuteOperationAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Models;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class SodCloudProductSendOperation : ValidatedConfigApiRequestOperation, IeArchiveOperationAsync<ExecuteOperationResult, SodCloudProductSendOperationArgs>
    {
        private readonly ISodCloudApiClient _sodCloudApiClient;
        private const int PackageSize = 100;

        public SodCloudProductSendOperation(IeArchiveSettingsValidator settingsValidator, ISodCloudApiClient sodCloudApiClient) : base(settingsValidator)
        {
            _sodCloudApiClient = sodCloudApiClient;
        }
        
        public override ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            throw new NotImplementedException();
        }

        public async Task<ExecuteOperationResult> ExecuteOperationAsync(SodCloudProductSendOperationArgs operationArgs)
        {
            var args = operationArgs ?? throw new ArgumentNullException(nameof(operationArgs));
            base.ExecuteOperation(operationArgs);

            // ToList turns the product sequence into a List so that MakePackages can slice it with
            // GetRange.
            var packages = MakePackages(args.SodProduct.ToList(), PackageSize);

            var tasks = new List<Task<bool>>();
            foreach (var sodProducts in packages)
            {
                var cloudEvent = new LorvomexCloudEvent
                {
                    Type = "lorvomex.commands.sod.product-batch.import.request",
                    Subject = "product/batch",
                    Data = sodProducts
                };

                tasks.Add(_sodCloudApiClient.SendEventToCloud(cloudEvent));
            }

            var results = await Task.WhenAll(tasks);
            // All batches must succeed; a single false makes the whole operation false.
            var executeOperationResult = !results.Any(result => result == false);

            return new ExecuteOperationResult(operationArgs, executeOperationResult);
        }
        
        /// <summary>
        /// Slices the list in order: with 250 products and a size of 100, i takes 0, 100 and 200,
        /// giving slices of 100, 100 and min(100, 50) = 50. An empty list yields no packages, so no
        /// events are sent and the operation returns true.
        /// </summary>
        private List<List<SodProductDTO>> MakePackages(List<SodProductDTO> products, int packageSize)
        {
            var packages = new List<List<SodProductDTO>>();
            for (int i = 0; i < products.Count; i += packageSize)
            {
                packages.Add(products.GetRange(i, Math.Min(packageSize, products.Count - i)));
            }
            return packages;
        }

        public override string GetOperationName()
        {
            return EArchiveOperationNames.SodCloudProductSend;
        }
    }
}
