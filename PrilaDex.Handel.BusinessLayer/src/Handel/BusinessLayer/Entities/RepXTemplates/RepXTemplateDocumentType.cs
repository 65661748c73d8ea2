/*
 * Identifies which kind of document or record a RepX report template belongs to. Each member
 * carries a GUID-formatted string in its Description attribute, one per member. Numbering starts
 * at 1 and rises by one, so ForeignOrderDocument is 1 and OfferDocument is 12, while 0 matches no
 * member.
 */
using System.ComponentModel;

namespace PrilaDex.Handel.BusinessLayer.Entities.RepXTemplates
{
    public enum RepXTemplateDocumentType
    {
        [Description("1DB2DAAE-7228-4FD0-8158-4BCE3532EB62")]
        ForeignOrderDocument = 1,
        [Description("4EDDFE23-A582-47EF-A04E-8A64492EA6C2")]
        SaleDocument,
        [Description("3CC64FBB-FCF3-4A7B-81E8-00C9A3F6182E")]
        OwnOrderDocument,
        [Description("693D51BC-6AD4-4FE7-A3A1-177D5B071BD6")]
        PurchaseDocument,
        [Description("4B9FAB14-BF6C-4156-8CB9-8548A99977E4")]
        InventoryDocument,
        [Description("741223FE-E345-47CB-815E-7D01068DC907")]
        Payment,
        [Description("7A7F859F-F392-465E-A45E-FAD58183972C")]
        Offers,
        [Description("2F414ABB-B786-415E-B457-28437957B814")]
        Contractors,
        [Description("D24AC173-5CCE-44CE-A1AD-31D1E4A51184")]
        Products,
        [Description("36023CA4-098C-409A-BFAB-75607B37AF67")]
        Deliveries,
        [Description("F2A7E672-1D7A-45E8-945A-3AE81B28A829")]
        Reservations, 
        [Description("D9B01344-EFAA-4013-A159-E8E67BEF4A36")] OfferDocument,
    }
}
