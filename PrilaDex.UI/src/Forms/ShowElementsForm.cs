/*
 * Shows the listed-detailed control for one element type in a resizable window. The filters, the
 * detail-control callback and the flags all go to the control. The window then takes the control's
 * minimal size and the type's name as its title. The designer sets KeyPreview, so Escape reaches
 * the form's handler before any child control.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PrilaDex.UI.Controls;
using Lorvomex.Common.Users;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace PrilaDex.UI.Forms
{
    public partial class ShowElementsForm : FormWithHelpCtrl
    {
        public ShowElementsForm()
        {
			InitializeComponent();
        }

        public ShowElementsForm(IListedDetailedElementType type, List<IListedDetailedElementFeatureGroupValue> filters, GetDetailedControlHandler getDetailControl, 
			bool previewFilter, bool allowUserFilters, bool allowUserFiltersEdit, bool fixedFilter)
            : this()
        {
            listedDetailed.InitializeByType(type, type.Name, filters, getDetailControl, true, previewFilter, allowUserFilters, allowUserFiltersEdit, false, fixedFilter);

            // An empty MinimalRequiredSize keeps the designer's 944 by 562 client size.
            if (!listedDetailed.MinimalRequiredSize.IsEmpty)
            {
                ClientSize = listedDetailed.MinimalRequiredSize;
            }

            this.Text = type.Name;
        }



        private void ShowElementsForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only a bare Escape closes the form. Shift+Escape does
            // not.
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
        }
    }
}
