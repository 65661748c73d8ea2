/*
 * Template document kinds, numbered explicitly 1 to 4; 0 matches none.
 */
namespace PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates {
    public enum ReportTemplateDocumentType {
        Sale = 1,
        Order = 2,
        Inventory = 3,
        Offer = 4
    }
}
