using System.Windows.Media;

namespace PrilaDex.Administration.Interfaces
{
    /// <summary>
    /// Klasa reprezentująca wspólny model prezentujący definicję widoku Radio Button
    /// </summary>
    public class RadioButtonDefinition
    {
        public string Description { get; set; }
        public string Header { get; set; }
        public Brush Background { get; set; }
        /// <summary>
        /// IsChecked is virtual so a derived model can raise change notifications when the
        /// selection changes.
        /// </summary>
        public virtual bool IsChecked { get; set; }
        public OperationType Operation { get; set; }
    }
}
