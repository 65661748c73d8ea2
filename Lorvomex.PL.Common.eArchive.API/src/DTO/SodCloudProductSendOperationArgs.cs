/*
 * Passes a sequence of SodProductDTO items for sending, held under SodProduct in the inherited
 * attributes dictionary.
 */
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class SodCloudProductSendOperationArgs : ExecuteEArchiveOperationArgs
    {

        public IEnumerable<SodProductDTO> SodProduct
        {
            get
            {
                object val = GetAttribute("SodProduct");
                if (val != null)
                    return (IEnumerable<SodProductDTO>)val;
                else
                    return null;

            }
            set
            {
                this.SetAttribute("SodProduct", value);
            }
        }

        /// <summary>
        /// Stores the sequence reference as given without enumerating it; a null argument reads
        /// back as null.
        /// </summary>
        public SodCloudProductSendOperationArgs(IEnumerable<SodProductDTO> sodProduct)
        {
            this.SodProduct = sodProduct;

        }
    }

}
