using System.Windows;
using System.Windows.Controls;

namespace Lorvomex.PL.Common.eArchive.Module.Controls
{
    /// <summary>
    /// Interaction logic for CellTextPresenter.xaml
    /// </summary>
    public partial class CellTextPresenter : UserControl
    {
        /// <summary>
        /// The default is null, so the label keeps its initial visibility until a value is set.
        /// </summary>
        public static readonly DependencyProperty CellTextValueProperty = DependencyProperty.Register("CellText", typeof(string), typeof(CellTextPresenter), new FrameworkPropertyMetadata(null, CellTextChanged));

        private static void CellTextChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            var data = source as CellTextPresenter;
            var celltekst = e.NewValue?.ToString();
            if (string.IsNullOrWhiteSpace(celltekst))
            {                
                // Hidden keeps the label's layout space, and the early return leaves the previous
                // Content and tooltip in place.
                data.label.Visibility = Visibility.Hidden;
                return;
            }

            data.label.Visibility = Visibility.Visible;
            data.label.Content = celltekst;
            // The tooltip goes on the whole control, not only the label.
            data.ToolTip = celltekst;
        }

        public static string IconsV;

        public CellTextPresenter()
        {
            InitializeComponent();
        }

        public string CellText { get; set; }
    }
}
