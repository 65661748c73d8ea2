/*
 * Shows a navigation panel on the left of a splitter and, on the right, the list control of the
 * selected navigation element. Navigation groups and points go to the ctrlNavigation child, with
 * returned errors and thrown exceptions gathered into a CResult. Before a group changes, the
 * current list control may veto the change through IAskBeforeClosing. After the change the right
 * panel is rebuilt, the grandparent's help keyword is updated and the left bar width is restored
 * from UISettingsService. Splitter moves are saved back to that setting only once a group change
 * has applied it.
 */
using DevExpress.XtraBars;
using PrilaDex.UI.Presentation;
using Lorvomex.Common.Defs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace PrilaDex.UI.Controls
{
    public partial class SingleWindowApplicationInterface : UserControl, INavigationManager, IAskBeforeClosing
    {
        /// <summary>
        /// Stays false until the first GroupChanged has applied the saved width; until then
        /// splitter moves are not saved.
        /// </summary>
        private bool isSizeChangedByConfig = false;
        /// <summary>
        /// Last known left bar width, shared with UISettingsService.CurrentLeftBarSize; -1 means no
        /// width is known, and negative values are not applied.
        /// </summary>
        private float spliterDistance = -1;

        public SingleWindowApplicationInterface()
        {
            InitializeComponent();

            ControlPresentationManager.PerformSimplePresentation(this, SpecificAppElementKind.TaskWindowBackground);
            ctrlNavigation.CorrectSize();
            isSizeChangedByConfig = false;
			spliterDistance = -1;
        }

        public void ClearNavigation()
        {
            ctrlNavigation.ClearNavigation();
        }

        /// <summary>
        /// Dodanie na pasek nawigacyjny grup elementów nawigacyjnych
        /// </summary>
        public IResult AddNavigationGroup(INavigationGroup element)
        {
            // An error result from the navigation panel returns early, and a thrown exception is
            // recorded in Result instead of propagating; both paths return the same object.
            CResult Result = new CResult("NavigationPanel.AddNavigationElement");

            try
            {
                if (Result.Add(ctrlNavigation.AddNavigationElement(element)).Error)
                    return Result;
            }
            catch (System.Exception e)
            {
                Result.Add(e);
            }

            return Result;
        }

        /// <summary>
        /// Wybór elementu nawigacyjnego
        /// </summary>
        public IResult SetNavigationPoint(Guid navigationGroupIdentifier, Guid navigationElementIdentifier, string navigationLabelExtension, List<IListedDetailedElementFeatureGroupValue> filters)
        {
			// Same pattern as AddNavigationGroup: the panel's error result, or any exception,
			// comes back inside Result.
			CResult Result = new CResult("SingleWindowApplicationInterface.SetNavigationPoint");

			try
			{
                if (Result.Add(ctrlNavigation.SetNavigationPoint(navigationGroupIdentifier, navigationElementIdentifier, navigationLabelExtension, filters)).Error)
                    return Result;
            }
			catch (System.Exception e)
			{
				Result.Add(e);
			}

			return Result;
        }

        private void ctrlNavigation_GroupChanging(CancelEventArgs cancelArgs)
        {
            // The group change is cancelled whenever the current list control refuses to close.
            cancelArgs.Cancel = !_CanClose();
        }

        private void ctrlNavigation_GroupChanged()
        {
            using (new Tools.PerformanceMeterScope("Navigation.GroupChanged"))
            {
                // Old controls are hidden, then removed from the panel by Clear, which does not
                // dispose them.
                foreach (Control control in pnlRight.Controls)
                    control.Visible = false;

                pnlRight.SuspendLayout();

                pnlRight.Controls.Clear();

				// Help goes to the grandparent, which must implement IDaltedorHelpTarget; a generic
				// keyword is set first and replaced below when the new list supplies one.
				Lorvomex.Common.UI.Controls.IDaltedorHelpTarget helpParent = null;

				if (this.Parent != null)
					helpParent = this.Parent.Parent as Lorvomex.Common.UI.Controls.IDaltedorHelpTarget;

				if (helpParent != null)
					helpParent.HelpProvider.SetHelpKeyword(helpParent as Control, "150001");

                // With no current element the panel stays empty.
                if (ctrlNavigation.Current != null)
                {
                    ctrlNavigation.Current.Refresh();

                    Control control = ctrlNavigation.Current.ProvideListControl();
                    if (control != null)
                    {
                        // The list fills the right panel with an 8-pixel margin and takes the
                        // focus.
                        control.Dock = DockStyle.Fill;
                        control.Margin = new Padding(8);
                        control.Visible = true;
                        pnlRight.Controls.Add(control);
                        control.Focus();

						if (helpParent != null)
						{
							// The element type's list keyword takes priority. The element's own
							// HelpKeyWord is used only when there is no type and the keyword is
							// non-empty; otherwise the generic keyword set above stays.
							IListedDetailedElementType elemType = ctrlNavigation.Current.ProvideElementType();
							if (elemType != null)
								helpParent.HelpProvider.SetHelpKeyword(helpParent as Control, elemType.HelpKeyWordForList);
							else if (!string.IsNullOrEmpty(ctrlNavigation.Current.HelpKeyWord)) //nie pokazujemy List-u ale dostajemy info czego szukac w mapi
								helpParent.HelpProvider.SetHelpKeyword(helpParent as Control, ctrlNavigation.Current.HelpKeyWord);

						}
					}
                }
                pnlRight.ResumeLayout();

                // The saved width is reapplied on every group change. A distance the splitter
                // rejects, such as one wider than the control allows, throws; the throw is
                // swallowed and the current distance stays.
                spliterDistance = Tools.UISettingsService.CurrentLeftBarSize;
                if (spliterDistance >= 0)
                {
                    if ((int)spliterDistance != scMain.SplitterDistance)
                    {
                        try
                        {
                            scMain.SplitterDistance = (int)spliterDistance;
                        }
                        catch
                        {
                        }
                    }
                }

                // From here on, scMain_SplitterMoved saves user moves.
                isSizeChangedByConfig = true;
            }
        }

        /// <summary>
        /// Asks the current element's list control. It returns true when there is no current
        /// element, or when its control does not implement IAskBeforeClosing.
        /// </summary>
        private bool _CanClose()
        {
            if (ctrlNavigation.Current != null)
            {
                var control = ctrlNavigation.Current.ProvideListControl() as IAskBeforeClosing;
                if (control is IAskBeforeClosing)
                {
                    return control.CanClose();
                }
            }
            return true;
        }

        /// <summary>
        /// Exposed as a delegate rather than a value, so each call re-checks the list that is
        /// current at that moment.
        /// </summary>
        public ReturnEventHandler<bool> CanClose => _CanClose;

        /// <summary>
        /// Only changed widths are saved, compared as int. For example, a stored 289 and a drag to
        /// 300 writes 300, while a move that ends at 289 writes nothing.
        /// </summary>
        private void scMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (isSizeChangedByConfig)
            {
                if ((int)spliterDistance != scMain.SplitterDistance)
                {
                    spliterDistance = scMain.SplitterDistance;
                    Tools.UISettingsService.CurrentLeftBarSize = spliterDistance;
                }
            }
        }
    }
}
