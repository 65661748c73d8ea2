/*
 * Contract for creating dimensions, attaching them to classifications and looking classifications
 * up by name and owner. It also has shortcuts for the contractor, product, purchase-document and
 * sale-document classifications.
 */
using System;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.PodatekCukrowy.Interfaces.Services
{
    public interface IClassificationInstaller
    {
        IDimension AddDimension(string name, string symbol, Type dimType);
        IClasificationDimension AddDimensionToClasification(IClasification clasification, IDimension dimension);
        /// <summary>
        /// This overload identifies the dimension by its symbol instead of by an instance.
        /// </summary>
        IClasificationDimension AddDimensionToClasification(IClasification clasification, string symbolDim);
        IClasification GetClasification(string className, string owner);

        IClasification GetContractorClasification();

        IClasification GetProductClasification();
        IClasification GetPurchaseDocumentsClasification();
        IClasification GetSaleDocumentsClasification();
    }
}
