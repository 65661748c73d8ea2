/*
 * Lets the DevExpress split container act as a composite data control. New, read, write, validate
 * and cancel calls go to each direct child of Panel1 and then of Panel2 that implements
 * IDaltedorCompositeDataControl2, and their results are merged into one CResult. It also adds
 * properties with the WinForms SplitContainer names, such as Panel1Collapsed, SplitterDistance,
 * Orientation and the panel minimum sizes, mapped onto the DevExpress ones. It collects data views
 * from nested providers, passes window-name changes down to hosted controls, and keeps the frame
 * colour in step with the current skin. A fixed splitter stays put because its position is stored
 * and restored from the position-changed event.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvomex.Common.UI.Controls
{
	[Browsable(true)]
	[ToolboxItem(true)]
	[DesignTimeVisible(true)]
	public class DaltedorSplitContainer : SplitContainerControl, IDaltedorCompositeDataControl2, IComponent, IDisposable, IAmDataViewProvider, IDaltedorWindowName
	{
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public bool InformAboutColorSchemeChange;

		/// <summary>
		/// These two flags hold the requested collapse state. Each setter clears the other flag, so
		/// at most one panel is marked collapsed at a time.
		/// </summary>
		private bool panel1Collapsed;

		private bool panel2Collapsed;

		/// <summary>
		/// Holds the position saved when IsSplitterFixed last became true.
		/// OnSplitterPositionChanged restores this value, and nothing else writes it.
		/// </summary>
		private int splitterPosition;

		public bool Panel1Collapsed
		{
			get
			{
				return panel1Collapsed;
			}
			set
			{
				// The field is stored before CollapsePanel is chosen, so SetPanelCollapsed acts on
				// the value just assigned. Setting false resets CollapsePanel to None, whichever
				// panel was collapsed before.
				panel1Collapsed = value;
				if (panel1Collapsed)
				{
					CollapsePanel = SplitCollapsePanel.Panel1;
					if (panel2Collapsed)
					{
						panel2Collapsed = false;
					}
				}
				else
				{
					CollapsePanel = SplitCollapsePanel.None;
				}
				SetPanelCollapsed(panel1Collapsed);
			}
		}

		public bool Panel2Collapsed
		{
			get
			{
				return panel2Collapsed;
			}
			set
			{
				panel2Collapsed = value;
				if (panel2Collapsed)
				{
					CollapsePanel = SplitCollapsePanel.Panel2;
					if (panel1Collapsed)
					{
						panel1Collapsed = false;
					}
				}
				else
				{
					CollapsePanel = SplitCollapsePanel.None;
				}
				SetPanelCollapsed(panel2Collapsed);
			}
		}

		public int SplitterWidth => SplitterBounds.Width;

		/// <summary>
		/// This is an alias for SplitterPosition. Assigning it while the splitter is fixed is
		/// reverted by OnSplitterPositionChanged, because the stored position is not updated.
		/// </summary>
		public int SplitterDistance
		{
			get
			{
				return SplitterPosition;
			}
			set
			{
				SplitterPosition = value;
			}
		}

		public bool IsSplitterFixed
		{
			get
			{
				return base.IsSplitterFixed;
			}
			// While the splitter is fixed, the current position is stored and the handler puts it
			// back after every change. The handler is detached before it is attached, so setting
			// true twice subscribes it only once.
			set
			{
				base.IsSplitterFixed = value;
				if (base.IsSplitterFixed)
				{
					splitterPosition = SplitterPosition;
					base.SplitterPositionChanged -= OnSplitterPositionChanged;
					base.SplitterPositionChanged += OnSplitterPositionChanged;
				}
				else
				{
					base.SplitterPositionChanged -= OnSplitterPositionChanged;
				}
			}
		}

		/// <summary>
		/// The two APIs name the axis the other way round. Setting Orientation.Vertical stores
		/// Horizontal = true, and reading Horizontal = true returns Orientation.Vertical.
		/// </summary>
		public Orientation Orientation
		{
			get
			{
				return Horizontal ? Orientation.Vertical : Orientation.Horizontal;
			}
			set
			{
				Horizontal = (value == Orientation.Vertical);
			}
		}

		public int Panel1MinSize
		{
			get
			{
				return base.Panel1.MinSize;
			}
			set
			{
				base.Panel1.MinSize = value;
			}
		}

		public int Panel2MinSize
		{
			get
			{
				return base.Panel2.MinSize;
			}
			set
			{
				base.Panel2.MinSize = value;
			}
		}

        protected Color m_FrameColor;

		/// <summary>
		/// The frame colour comes from the active skin's version of SystemColors.ActiveBorder.
		/// OnLookAndFeelStyleChangedCore repeats the same lookup, so the frame follows skin
		/// changes.
		/// </summary>
		private void InternalConstruct()
		{
            this.BorderStyle = BorderStyles.Simple;
            this.FrameColor = SystemColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
		}

		public DaltedorSplitContainer()
		{
			InternalConstruct();
		}

        protected override void OnLookAndFeelStyleChangedCore(object sender)
        {
            base.OnLookAndFeelStyleChangedCore(sender);
            this.FrameColor = SystemColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
        }

		/// <summary>
		/// Panel1's children run before Panel2's, and only direct children are visited. An
		/// exception from any child stops the rest of the walk and is added to the returned result,
		/// so later children are not called.
		/// </summary>
		public IResult NewData(NewDataParameters newDataParams)
		{
			CResult cResult = new CResult(ControlsResources.NewData);
			try
			{
				foreach (Control item in Panel1.Controls)
				{
					if (item is IDaltedorCompositeDataControl2 daltedorCompositeDataControl)
					{
						cResult.Accept(daltedorCompositeDataControl.NewData(newDataParams));
					}
				}
				foreach (Control item2 in Panel2.Controls)
				{
					if (item2 is IDaltedorCompositeDataControl2 daltedorCompositeDataControl)
					{
						cResult.Accept(daltedorCompositeDataControl.NewData(newDataParams));
					}
				}
			}
			catch (Exception appEx)
			{
				cResult.Add(appEx);
			}
			return cResult;
		}

		public IResult ReadData(ReadDataParameters readParams)
		{
			CResult cResult = new CResult(ControlsResources.ReadData);
			try
			{
				foreach (Control item in Panel1.Controls)
				{
					if (item is IDaltedorCompositeDataControl2 daltedorCompositeDataControl)
					{
						cResult.Accept(daltedorCompositeDataControl.ReadData(readParams));
					}
				}
				foreach (Control item2 in Panel2.Controls)
				{
					if (item2 is IDaltedorCompositeDataControl2 daltedorCompositeDataControl)
					{
						cResult.Accept(daltedorCompositeDataControl.ReadData(readParams));
					}
				}
			}
			catch (Exception appEx)
			{
				cResult.Add(appEx);
			}
			return cResult;
		}

		public IResult WriteData(WriteDataParameters writeParams)
		{
			CResult cResult = new CResult(ControlsResources.WriteData);
			try
			{
				foreach (Control item in Panel1.Controls)
				{
					if (item is IDaltedorCompositeDataControl2 daltedorCompositeDataControl)
					{
						cResult.Accept(daltedorCompositeDataControl.WriteData(writeParams));
					}
				}
				foreach (Control item2 in Panel2.Controls)
				{
					if (item2 is IDaltedorCompositeDataControl2 daltedorCompositeDataControl)
					{
						cResult.Accept(daltedorCompositeDataControl.WriteData(writeParams));
					}
				}
			}
			catch (Exception appEx)
			{
				cResult.Add(appEx);
			}
			return cResult;
		}

		public IResult ValidateData(ValidateDataParameters validateParams)
		{
			CResult cResult = new CResult(ControlsResources.ValidateData);
			try
			{
				foreach (Control item in Panel1.Controls)
				{
					if (item is IDaltedorCompositeDataControl2 daltedorCompositeDataControl)
					{
						cResult.Accept(daltedorCompositeDataControl.ValidateData(validateParams));
					}
				}
				foreach (Control item2 in Panel2.Controls)
				{
					if (item2 is IDaltedorCompositeDataControl2 daltedorCompositeDataControl)
					{
						cResult.Accept(daltedorCompositeDataControl.ValidateData(validateParams));
					}
				}
			}
			catch (Exception appEx)
			{
				cResult.Add(appEx);
			}
			return cResult;
		}

		public IResult CancelChanges(CancelChangesParameters cancelParams)
		{
			CResult cResult = new CResult(ControlsResources.CancelChanges);
			try
			{
				foreach (Control item in Panel1.Controls)
				{
					if (item is IDaltedorCompositeDataControl2 daltedorCompositeDataControl)
					{
						cResult.Accept(daltedorCompositeDataControl.CancelChanges(cancelParams));
					}
				}
				foreach (Control item2 in Panel2.Controls)
				{
					if (item2 is IDaltedorCompositeDataControl2 daltedorCompositeDataControl)
					{
						cResult.Accept(daltedorCompositeDataControl.CancelChanges(cancelParams));
					}
				}
			}
			catch (Exception appEx)
			{
				cResult.Add(appEx);
			}
			return cResult;
		}

		/// <summary>
		/// The check stops at the first child that reports a change, so later children are not
		/// asked. Unlike the other data methods there is no catch here, so a child's exception
		/// reaches the caller.
		/// </summary>
		public bool IsDataChanged(IsDataChangedParameters isChangedParams)
		{
            foreach (Control item in Panel1.Controls)
            {
                if (item is IDaltedorCompositeDataControl2 daltedorCompositeDataControl && daltedorCompositeDataControl.IsDataChanged(isChangedParams))
                {
                    return true;
                }
            }
            foreach (Control item2 in Panel2.Controls)
            {
                if (item2 is IDaltedorCompositeDataControl2 daltedorCompositeDataControl && daltedorCompositeDataControl.IsDataChanged(isChangedParams))
                {
                    return true;
                }
            }
            return false;
		}

		[DefaultValue(typeof(Color), "ControlDarkDark")]
		[Description("Kolor ramki")]
		[Category("Appearance")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color FrameColor 
        {
            get
            {
                return m_FrameColor;
            }
            set
            {
                // Invalidate makes the control repaint, so a new colour shows without another
                // trigger.
                m_FrameColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// SplitterPanel children are searched deeper and are not asked for views themselves. Any
        /// other child that is a provider adds its result to res. Its views go into the list only
        /// if res.Success holds after that add, so once the result has failed, later providers are
        /// still called but their views are dropped.
        /// </summary>
        private void RecurseForDataViews(Control control, ref CResult res, ref List<IAmDataView> list)
		{
			foreach (Control control2 in control.Controls)
			{
				if (control2 is SplitterPanel)
				{
					RecurseForDataViews(control2, ref res, ref list);
					continue;
				}
				if (control2 is IAmDataViewProvider iAmDataViewProvider)
				{
					res.Add(iAmDataViewProvider.ProvidedDataViews(out IEnumerable<IAmDataView> dataViews));
					if (res.Success)
					{
						list.AddRange(dataViews);
					}
				}
			}
		}

		public virtual IResult ProvidedDataViews(out IEnumerable<IAmDataView> dataViews)
		{
			// dataViews is preset to an empty array, so a caller gets a non-null value even when
			// validation, the walk or an exception makes the result fail.
			dataViews = new IAmDataView[0];
			CResult cResult = EVRIVIKParamsValidator.Validate("DaltedorUIControl.ProvidedDataViews");
			try
			{
				List<IAmDataView> list = new List<IAmDataView>();
				RecurseForDataViews(this, ref cResult, ref list);
				if (cResult.Success)
				{
					// The collected views are published only when the whole walk succeeded. A
					// partial list is never returned.
					dataViews = list.ToArray();
				}
			}
			catch (Exception appEx)
			{
				cResult.Add(appEx);
			}
			return cResult;
		}

		/// <summary>
		/// The name comes from the parent chain. If no ancestor implements IDaltedorWindowName, the
		/// NotSet resource is returned.
		/// </summary>
		public virtual string GetWindowName()
		{
			if (Parent is IDaltedorWindowName daltedorWindowName)
			{
				return daltedorWindowName.GetWindowName();
			}
			return ControlsResources.NotSet;
		}

		/// <summary>
		/// base.Controls normally holds the two panels, which are not IDaltedorWindowName, so the panel
		/// loops are what reach the hosted controls. Only direct children are told about the
		/// change.
		/// </summary>
		public virtual void OnWindowNameChanged(string oldWindowName, string newWindowName)
		{
			foreach (object control in base.Controls)
			{
				if (control is IDaltedorWindowName daltedorWindowName)
				{
					daltedorWindowName.OnWindowNameChanged(oldWindowName, newWindowName);
				}
			}
			foreach (object control2 in Panel1.Controls)
			{
				if (control2 is IDaltedorWindowName daltedorWindowName)
				{
					daltedorWindowName.OnWindowNameChanged(oldWindowName, newWindowName);
				}
			}
			foreach (object control3 in Panel2.Controls)
			{
				if (control3 is IDaltedorWindowName daltedorWindowName)
				{
					daltedorWindowName.OnWindowNameChanged(oldWindowName, newWindowName);
				}
			}
		}

		private void OnSplitterPositionChanged(object sender, EventArgs e)
		{
			// The comparison ends the loop if assigning SplitterPosition raises this event again.
			// The second call finds the positions equal and returns. This handler is attached only
			// while IsSplitterFixed is true.
			if (SplitterPosition != splitterPosition)
			{
				SplitterPosition = splitterPosition;
			}
		}
	}
}
