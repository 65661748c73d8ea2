/*
 * A tab control fans data operations out to the controls placed on its pages, and it paints and
 * handles headers in a custom style. New, read, write, validate and cancel requests go to every
 * direct child of every page that implements IDaltedorCompositeDataControl2, and each child's
 * result is merged into one result. Window name changes travel down to the children, window name
 * lookups travel up through the parents, and data views are gathered from the children. The
 * constructor registers a paint style whose painter and mouse handler both ignore page headers
 * that reach into the header button area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTab.Drawing;
using DevExpress.XtraTab.Registrator;
using Lorvomex.Common.Defs;
using System.Linq;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>
	/// Specialized tab control.
	/// </summary>
	[System.ComponentModel.DefaultProperty("Appearance"), ToolboxBitmap(typeof(TabControl)),
		ToolboxItem(true), Serializable()]
	public class DaltedorTabControl : XtraTabControl, IDaltedorCompositeDataControl2, IDaltedorWindowName, IAmDataViewProvider
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DaltedorTabControl()
		{
			// PaintStyleName is set on the next line and must match
			// DaltedorTabViewRegistrator.ViewName, so the registrator is added to the shared
			// default paint styles before the name is assigned.
			DevExpress.XtraTab.Registrator.PaintStyleCollection.DefaultPaintStyles.Add(new DaltedorTabViewRegistrator());

			this.PaintStyleName = "DaltedorTabViewStyle";
		}

		#region IDaltedorCompositeDataControl2 Members

		/// <summary>
		/// Puts the control in Insert mode.
		/// </summary>
		/// <param name="newDataParams">Parameters for new row appearance.</param>
		/// <returns>Result flag</returns>
		public virtual IResult NewData(NewDataParameters newDataParams)
		{
			CResult result = CResult.New(ControlsResources.ReadData);
			// Only the direct children of each page are visited. A data control nested inside a
			// panel is reached only if that panel itself implements the interface.
			foreach (XtraTabPage tp in this.TabPages)
			{
				foreach (Control ctrl in tp.Controls)
				{
					IDaltedorCompositeDataControl2 daltedorCtrl = ctrl as IDaltedorCompositeDataControl2;
					if (daltedorCtrl != null)
					{
						result.Check(daltedorCtrl.NewData(newDataParams));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Reads the data from the specific data bucket.
		/// </summary>
		/// <param name="readParams">Read parameters.</param>
		/// <returns>Result flag</returns>
		public virtual IResult ReadData(ReadDataParameters readParams)
		{
			CResult result = CResult.New(ControlsResources.ReadData);
			foreach (XtraTabPage tp in this.TabPages)
			{
				foreach (Control ctrl in tp.Controls)
				{
					IDaltedorCompositeDataControl2 daltedorCtrl = ctrl as IDaltedorCompositeDataControl2;
					if (daltedorCtrl != null)
					{
						result.Check(daltedorCtrl.ReadData(readParams));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Writes the data to the specific data bucket.
		/// </summary>
		/// <param name="writeParams">Write parameters.</param>
		/// <returns>Result flag</returns>
		public virtual IResult WriteData(WriteDataParameters writeParams)
		{
			CResult result = CResult.New(ControlsResources.WriteData);
			foreach (XtraTabPage tp in this.TabPages)
			{
				foreach (Control ctrl in tp.Controls)
				{
					IDaltedorCompositeDataControl2 daltedorCtrl = ctrl as IDaltedorCompositeDataControl2;
					if (daltedorCtrl != null)
					{
						result.Check(daltedorCtrl.WriteData(writeParams));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Validates the inserted values.
		/// </summary>
		/// <param name="validateParams">Validate parameters.</param>
		/// <returns>Result flag</returns>
		public virtual IResult ValidateData(ValidateDataParameters validateParams)
		{
			CResult result = CResult.New(ControlsResources.ValidateData);
			foreach (XtraTabPage tp in this.TabPages)
			{
				foreach (Control ctrl in tp.Controls)
				{
					IDaltedorCompositeDataControl2 daltedorCtrl = ctrl as IDaltedorCompositeDataControl2;
					if (daltedorCtrl != null)
					{
						result.Check(daltedorCtrl.ValidateData(validateParams));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Cancels all changes.
		/// </summary>
		/// <param name="cancelParams">Cancel parameters.</param>
		/// <returns>Result flag</returns>
		public virtual IResult CancelChanges(CancelChangesParameters cancelParams)
		{
			CResult result = CResult.New(ControlsResources.CancelChanges);
			foreach (XtraTabPage tp in this.TabPages)
			{
				foreach (Control ctrl in tp.Controls)
				{
					IDaltedorCompositeDataControl2 daltedorCtrl = ctrl as IDaltedorCompositeDataControl2;
					if (daltedorCtrl != null)
					{
						result.Check(daltedorCtrl.CancelChanges(cancelParams));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Determines wether any data was changed.
		/// </summary>
		/// <param name="isChangedParams">IsDataChanged parameters.</param>
		/// <returns>Result flag</returns>
		public virtual bool IsDataChanged(IsDataChangedParameters isChangedParams)
		{
			// Result starts false, so the page loops always run.
			bool result = false;
			if (result == false)
			{
				foreach (XtraTabPage tp in this.TabPages)
				{
					foreach (Control ctrl in tp.Controls)
					{
						IDaltedorCompositeDataControl2 daltedorCtrl = ctrl as IDaltedorCompositeDataControl2;
						if (daltedorCtrl != null)
						{
							// Result is OR-ed with each child's answer and then tested. Once it is
							// true, the break ends the scan of the current page only. On each
							// later page the inner loop stops after its first control.
							result |= daltedorCtrl.IsDataChanged(isChangedParams);
						}
						if (result)
						{
							break;
						}
					}
				}
			}
			return result;
		}
		#endregion

		#region IDaltedorWindowName Members

		/// <summary>
		/// The method is called when the name of window has changed.
		/// </summary>
		/// <param name="oldWindowName">Old name of window.</param>
		/// <param name="newWindowName">New window name.</param>
		public virtual void OnWindowNameChanged(string oldWindowName, string newWindowName)
		{
			foreach (XtraTabPage daltedorTab in this.TabPages)
			{
				foreach (Control ctrl in daltedorTab.Controls)
				{
					if (ctrl is IDaltedorWindowName)
					{
						((IDaltedorWindowName)ctrl).OnWindowNameChanged(oldWindowName, newWindowName);
					}
				}
			}
		}

		/// <summary>
		/// Gets the window name.
		/// </summary>
		/// <returns>Window name.</returns>
		public virtual string GetWindowName()
		{
			// The search starts at Parent rather than this, so the method never calls itself. The
			// nearest ancestor that implements IDaltedorWindowName supplies the name. With no such
			// ancestor, ControlsResources.NotSet is returned.
			for (Control parent = this.Parent; parent != null; parent = parent.Parent)
			{
				IDaltedorWindowName result = parent as IDaltedorWindowName;
				if (result != null)
				{
					return result.GetWindowName();
				}
			}
			return ControlsResources.NotSet;
		}


		#endregion

		#region IAmDataViewProvider Members

		/// <summary>
		/// Methods returns data views provided by this control.
		/// </summary>
		/// <param name="dataViews">Returns list of data views.</param>
		/// <returns>Result.</returns>
		public virtual IResult ProvidedDataViews(out IEnumerable<IAmDataView> dataViews)
		{
			// An empty array is assigned first, so the out value is set on every path, including
			// failures and the exception handler.
			dataViews = new IAmDataView[] { };
			CResult result = EVRIVIKParamsValidator.Validate(string.Join(".", new string[] 
			{
				"DaltedorTabControl","ProvidedDataViews"
			}));
			try
			{
				List<IAmDataView> views = new List<IAmDataView>();
				foreach (XtraTabPage tp in this.TabPages)
				{
                    foreach (Control ctrl in tp.Controls)
					{
						IAmDataViewProvider daltedorCtrl = ctrl as IAmDataViewProvider;
						if (daltedorCtrl != null)
						{
							IEnumerable<IAmDataView> childs;
							// Each child's result is added to the shared result, and the test
							// below checks that combined result. After any child fails, later
							// children's views are no longer collected.
							result.Add(daltedorCtrl.ProvidedDataViews(out childs));
							if (result)
							{
								views.AddRange(childs);
							}
						}
					}
				}
				// Collected views are published only when every child succeeded. Otherwise the
				// caller keeps the empty array.
				if (result)
				{
					dataViews = views.ToArray();
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}
		#endregion
	}

	[ToolboxItem(false)]
	public class DaltedorTabPage : XtraTabPage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DaltedorTabPage()
		{
		}
	}

	public class DaltedorTabViewRegistrator : SkinViewInfoRegistrator
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DaltedorTabViewRegistrator()
		{
		}

		/// <summary>
		/// This name must equal the PaintStyleName that the DaltedorTabControl constructor assigns.
		/// </summary>
		public override string ViewName
		{
			get
			{
				return "DaltedorTabViewStyle";
			}
		}

		/// <summary>
		/// Supplies the painter that skips headers lying under the header buttons.
		/// </summary>
		public override BaseTabPainter CreatePainter(IXtraTab tabControl)
		{
			return new DaltedorSkinTabControlPainter(tabControl);
		}

		/// <summary>
		/// Supplies the handler that ignores clicks on those same headers.
		/// </summary>
		public override BaseTabHandler CreateHandler(IXtraTab tabControl)
		{
			return new DaltedorTabControlViewHandler(tabControl);
		}

	}

	public class DaltedorTabControlViewHandler : BaseTabHandler
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DaltedorTabControlViewHandler(IXtraTab tabControl)
			: base(tabControl)
		{
		}

		/// <summary>
		/// Only a press on a page header is checked, and it is measured against the first header
		/// row. The limit is that row's right edge minus the width of the header buttons. For
		/// example, with a row right of 500 and buttons 60 wide, the limit is 440. A header ending
		/// at 470 lies past it, so the method returns true without calling the base handler, and
		/// the press does not select that page.
		/// </summary>
		protected override bool OnMouseDown(MouseEventArgs e)
		{
			this.DownHitInfo = base.ViewInfo.CalcHitInfo(e.Location);
			if (this.DownHitInfo.HitTest == XtraTabHitTest.PageHeader)
			{
				BaseTabRowViewInfo rowInfo = base.ViewInfo.HeaderInfo.Rows[0];
				BaseTabPageViewInfo pageInfo = rowInfo.Pages[this.DownHitInfo.Page];
				int maxRight = rowInfo.Bounds.Right - base.ViewInfo.HeaderInfo.ButtonsBounds.Width;
				if (pageInfo.Bounds.Right > maxRight)
				{
					return true;
				}
			}
			return base.OnMouseDown(e);
		}
	}

	public class DaltedorSkinTabControlPainter : SkinTabPainter
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DaltedorSkinTabControlPainter(IXtraTab tabControl)
			: base(tabControl)
		{
		}

		/// <summary>
		/// Pages are drawn in forward or reverse order, and the same right-edge limit as the mouse
		/// handler is used. Headers that reach past the limit, or whose AllowDraw is false, are not
		/// drawn.
		/// </summary>
		protected override void DrawHeaderRow(TabDrawArgs e, BaseTabRowViewInfo rowInfo)
		{
			BaseTabHeaderViewInfo headerInfo = e.ViewInfo.HeaderInfo;

			DrawHeaderRowBackground(e, rowInfo);
			BaseTabPageViewInfo selPageInfo = e.ViewInfo.SelectedTabPageViewInfo;
			bool hasDrawnSelPageLast = false;
			// For reverse painting with three pages, i runs 2, 1, 0. Otherwise it runs 0, 1, 2.
			int i = headerInfo.UseReversePainter ? (rowInfo.Pages.Count - 1) : 0;

			while (headerInfo.UseReversePainter ? (i >= 0) : (i < rowInfo.Pages.Count))
			{
				var pageInfo = rowInfo.Pages[i];
				var maxRight = rowInfo.Bounds.Right - headerInfo.ButtonsBounds.Width;

				if (pageInfo.AllowDraw)
				{
					if (pageInfo.Bounds.Right <= maxRight)
					{
						// With DrawSelectedPageLast, the selected page is held back here and drawn
						// after the others, so it is painted over its neighbours. It is held back
						// only when its header lies within the limit, so a selected header past
						// the limit is not drawn.
						if ((selPageInfo == pageInfo) && headerInfo.DrawSelectedPageLast)
							hasDrawnSelPageLast = true;
						else
							DrawPage(e, rowInfo, pageInfo);
					}
				}

				i = i + (headerInfo.UseReversePainter ? -1 : 1);
			}

			if (hasDrawnSelPageLast)
				DrawPage(e, rowInfo, selPageInfo);
		}
	}
}
