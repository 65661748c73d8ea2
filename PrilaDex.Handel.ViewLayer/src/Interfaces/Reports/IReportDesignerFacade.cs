using DevExpress.XtraPrinting;
using PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates;

namespace PrilaDex.Handel.ViewLayer.Interfaces.Reports
{
    /// <summary>
    /// Interfejs fasady projektanta raportów w celu hermetyzacji zależności od projektanta.
    /// </summary>
    public interface IReportDesignerFacade
    {
        /// <summary>
        /// Tworzy nowy szablon raportu i zwraca jego dane. 
        /// </summary>
        ReportTemplate CreateNewReportTemplate(object dataSource);
        
        /// <summary>
        /// Modyfikuje istniejący szablon raportu i zwraca jego dane.
        /// </summary>
        ReportTemplate EditReportTemplate(byte[] reportTemplateFile, object dataSource);
        
        /// <summary>
        /// Modyfikuje istniejący szablon raportu i zwraca jego dane.
        /// </summary>
        ReportTemplate EditReportTemplate(string reportTemplateFile, object dataSource);
        
        /// <summary>
        /// Wyświetla Okno Drukowania.
        /// </summary>
        void ShowPrintWindow(byte[] reportTemplateFile, object dataSource, bool validTemplateChosen);

        /// <summary>
        /// Wyświetla Podgląd Wydruku.
        /// </summary>
        void ShowPrintPreviewWindow(byte[] reportTemplateFile, object dataSource, bool validTemplateChosen);
    }
}
