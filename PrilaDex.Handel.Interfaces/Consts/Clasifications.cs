using System;

namespace PrilaDex.Handel.Interfaces.Consts
{
    /// <summary>
    /// The ids of the additional-field classification definitions of the sales program, and of the sale
    /// document (and position) additional-field classifications the KSeF custom-field settings list. The real
    /// ids are given by the sales database and are not in the checkout: each field is a fixed fresh id that
    /// names no classification (definition) there, so no definition change triggers a rebuild and the KSeF
    /// custom-field lists stay empty until these ids are the database's.
    /// </summary>
    public static class Clasifications
    {
        public static readonly Guid ProductsAdditonalFieldsClasificationDefinitionGuid = new Guid("fb7c29d9-9183-40da-8921-16fbb4ab062e");

        public static readonly Guid SaleDocumentsAdditionalFieldsClasificationDefinitionGuid = new Guid("c68223b2-b3d4-4c0e-a56f-e67643a29eba");

        public static readonly Guid SaleDocumentsPositionsAdditionalFieldsClasificationDefinitionGuid = new Guid("fd6bfa3e-fe87-4eb6-ad9d-a457ec196f82");

        public static readonly Guid ForeignOrdersAdditionalFieldsClasificationDefinitionGuid = new Guid("22cebf1d-8298-45e3-90d1-e0a5ae3e94b6");

        public static readonly Guid ForeignOrdersPositionsAdditionalFieldsClasificationDefinitionGuid = new Guid("39b1c790-5454-417a-aceb-87eb333fc599");

        public static readonly Guid InventoryDocumentsAdditonalFieldsClasificationDefinitionGuid = new Guid("86ffae12-d92f-4eb9-8613-4b5fb6e7cd5f");

        public static readonly Guid InventoryDocumentsPositionsAdditonalFieldsClasificationDefinitionGuid = new Guid("1bb09c31-c611-4be7-802b-af2507974d1d");

        public static readonly Guid WarehouseDeliveryAdditionalFieldsClasificationDefinitionGuid = new Guid("a5914469-8245-453a-8ff7-4244d6b28572");

        public static readonly Guid PurchaseDocumentsAdditionalFieldsClasificationDefinitionGuid = new Guid("ac6ac23d-08bd-4e85-b385-8a80c15b7241");

        public static readonly Guid PurchaseDocumentsPositionsAdditionalFieldsClasificationDefinitionGuid = new Guid("44ca938e-2fc8-4570-b657-1a0479c1cda7");

        public static readonly Guid OffersAdditionalFieldsClasificationDefinitionGuidHMF = new Guid("83eff858-42dc-47c8-8bef-c2eacdf020a2");

        public static readonly Guid OffersPositionsAdditionalFieldsClasificationDefinitionGuidHMF = new Guid("df0aca9b-97a9-427c-a68c-1b26c66fe0c0");

        public static readonly Guid SaleDocumentsAdditionalFieldsClasificationGuid = new Guid("8d415446-7330-41d7-afbd-1fd9695c352c");

        public static readonly Guid SaleDocumentsPositionsAdditionalFieldsClasificationGuid = new Guid("b45bc68d-9622-4495-9718-011183bdd32f");
    }
}
