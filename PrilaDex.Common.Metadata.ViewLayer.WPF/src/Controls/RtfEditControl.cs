using DevExpress.Xpf.RichEdit;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System.Windows;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls
{
    public class RtfEditControl : RichEditControl
    {
        public RtfEditControl() : base()
        {
            // The handler is added on every DataContext change and never removed from the old
            // item.
            this.DataContextChanged += RtfEditControl_DataContextChanged;
        }

        /// <summary>
        /// Registra evento di verifica per valore vuoto
        /// </summary>
        private void RtfEditControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // registra evento di verifica per valore vuoto: in fase di inizializzazione il DataContext potrebbero non esserci valori
            if (DataContext is RichEditValueItem value)
                value.IsDocumentEmpty += RichEditValueItem_IsDocumentEmpty;
        }

        /// <summary>
        /// Verifica di vuoto del testo
        /// </summary>
        private bool RichEditValueItem_IsDocumentEmpty()
        {
            // When no document exists yet the value counts as empty.
            return Document?.IsEmpty ?? true;
        }
    }
}
