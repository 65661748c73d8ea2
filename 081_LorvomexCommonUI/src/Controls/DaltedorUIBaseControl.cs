using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Podstawa kontrolek interfejsu Daltedor: kontrolka użytkownika z własnym dostawcą błędów
    /// (ErrorProvider), tworzonym przy pierwszym użyciu.
    /// </summary>
    [ToolboxItem(false)]
    public class DaltedorUIBaseControl : XtraUserControl
    {
        private ErrorProvider errorProvider;

        /// <summary>
        /// Dostawca błędów walidacji kontrolki.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ErrorProvider ErrorProvider
        {
            get
            {
                if (errorProvider == null)
                {
                    errorProvider = new ErrorProvider();
                    errorProvider.ContainerControl = this;
                }
                return errorProvider;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && errorProvider != null)
            {
                errorProvider.Dispose();
                errorProvider = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Panel pokazywany przez DaltedorMasterGrid zamiast siatki, gdy brak wyników.
    /// </summary>
    [ToolboxItem(false)]
    public class DaltedorNoResultsControl : UserControl
    {
        private readonly Label label;

        public DaltedorNoResultsControl()
        {
            label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.Text = ControlsResources.NoResults;
            Controls.Add(label);
        }
    }
}
