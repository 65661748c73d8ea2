using System;

namespace PrilaDex.Handel.Interfaces.Consts
{
    /// <summary>
    /// The ids of the additional-field classification definitions of the sales program. The real ids are
    /// given by the sales database and are not in the checkout: each field is a fresh id that names no
    /// classification definition, so no definition change triggers a rebuild and no KSeF mapping finds
    /// these classifications.
    /// </summary>
    public static class Clasifications
    {
        public static readonly Guid ProductsAdditonalFieldsClasificationDefinitionGuid = Guid.NewGuid();

        public static readonly Guid SaleDocumentsAdditionalFieldsClasificationDefinitionGuid = Guid.NewGuid();

        public static readonly Guid SaleDocumentsPositionsAdditionalFieldsClasificationDefinitionGuid = Guid.NewGuid();

        public static readonly Guid ForeignOrdersAdditionalFieldsClasificationDefinitionGuid = Guid.NewGuid();

        public static readonly Guid ForeignOrdersPositionsAdditionalFieldsClasificationDefinitionGuid = Guid.NewGuid();

        public static readonly Guid InventoryDocumentsAdditonalFieldsClasificationDefinitionGuid = Guid.NewGuid();

        public static readonly Guid InventoryDocumentsPositionsAdditonalFieldsClasificationDefinitionGuid = Guid.NewGuid();

        public static readonly Guid WarehouseDeliveryAdditionalFieldsClasificationDefinitionGuid = Guid.NewGuid();

        public static readonly Guid PurchaseDocumentsAdditionalFieldsClasificationDefinitionGuid = Guid.NewGuid();

        public static readonly Guid PurchaseDocumentsPositionsAdditionalFieldsClasificationDefinitionGuid = Guid.NewGuid();

        public static readonly Guid OffersAdditionalFieldsClasificationDefinitionGuidHMF = Guid.NewGuid();

        public static readonly Guid OffersPositionsAdditionalFieldsClasificationDefinitionGuidHMF = Guid.NewGuid();
    }
}
