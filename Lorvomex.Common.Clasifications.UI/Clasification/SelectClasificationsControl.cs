using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Clasifications.UI.Clasification
{
    /// <summary>
    /// Lista klasyfikacji jako okno wyboru: "Wybierz" zamyka okno z wynikiem OK, a wybraną klasyfikację
    /// podaje SelectedItem.
    /// </summary>
    public class SelectClasificationsControl : ClasificationsControl
    {
        public SelectClasificationsControl()
        {
            WorkAsSelectionWindow = WorkAsSelectionWindowMode.Single;
            m_label = "Wybór klasyfikacji";
        }
    }
}
