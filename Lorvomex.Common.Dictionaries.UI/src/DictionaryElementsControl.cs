/*
 * Builds a master-detail control that lists the elements of one dictionary and shows the selected
 * element's details. Every constructor chains to the two-argument one, which asks the virtual
 * CreateMasterControl for the master, then adds the master followed by a detail control. The
 * public properties read and write through that master. Setting the element kind or dictionary
 * reloads at once, unless the master defers loading. Subclasses override only the factory; the
 * selection variant also keeps details hidden.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.StructTree;
using Struct = Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Dictionaries.UI
{
	/// <summary>
	/// Summary description for DictElementsControl.
	/// </summary>
	[DaltedorADMHelp(HelpKeyWord = "176180")]
	public class DictionaryElementsControl : DaltedorMasterDetailControl2
	{
		protected DictionaryElementsMasterControl m_MasterControl;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// This runs from the base constructor before any derived constructor body, so an override
		/// must not depend on fields a subclass sets in its own constructor. The returned control
		/// becomes m_MasterControl, which every property here relies on.
		/// </summary>
		protected virtual DictionaryElementsMasterControl CreateMasterControl(IIdentifier elementKindId, Struct.TomatoMode tomatoMode)
		{
			return new DictionaryElementsMasterControl(elementKindId, tomatoMode);
		}
		//-------------------------------------------------------------------------
		public DictionaryElementsControl() : this(Struct.TomatoMode.Normal)
		{
		}
		//-------------------------------------------------------------------------
		public DictionaryElementsControl(Struct.TomatoMode tomatoMode) : this(null, tomatoMode)
		{
		}
		//-------------------------------------------------------------------------
		public DictionaryElementsControl(IIdentifier elementKindId) : this(elementKindId, Struct.TomatoMode.Normal)
		{
		}
		//-------------------------------------------------------------------------
		public DictionaryElementsControl(IIdentifier elementKindId, Struct.TomatoMode tomatoMode)
		{
			InitializeComponent();

			m_MasterControl = CreateMasterControl(elementKindId, tomatoMode);

			AddControl(m_MasterControl);
			// The master is added before the detail. The detail receives only tomatoMode, so only
			// the master knows the element kind.
			AddControl(new DictionaryElementsDetailControl(tomatoMode));
		}
		//-------------------------------------------------------------------------
		public IIdentifier DictId
		{
			get 
			{ 
				return m_MasterControl.ElementKindId;
			}
			set 
			{ 
				m_MasterControl.ElementKindId = value;
				// The master reads at once only when it defers neither to load nor to enter.
				// Otherwise the new kind is read later by that trigger.
				if (!m_MasterControl.ReadOnLoad && !m_MasterControl.LoadOnEnter)
				{
					m_MasterControl.ReadDataHR();
				}
			}
		}
		//-------------------------------------------------------------------------
		public Struct.IDict Dictionary
		{
			get { return m_MasterControl.Dictionary; }
			set
			{
				m_MasterControl.Dictionary = value;
				// This follows the same rule as DictId: read now unless the master will read on
				// load or on enter.
				if (!m_MasterControl.ReadOnLoad && !m_MasterControl.LoadOnEnter)
				{
					m_MasterControl.ReadDataHR();
				}
			}
		}
		//-------------------------------------------------------------------------
		public DictionaryElementsMasterControl MasterControl
		{
			get { return m_MasterControl; }
		}
		//-------------------------------------------------------------------------
		/// <summary>
		/// Currently selected element. Can be <b><c>null</c></b> if nothing is selected
		/// in master.
		/// </summary>
		public Struct.IElement Element
		{
			get { return m_MasterControl.SelectedElement; }
			set 
			{
				// A null value clears the master's selection instead of dereferencing Id.
				if (value != null)
				{
					m_MasterControl.SelectedItemId = value.Id;
				}
				else
				{
					m_MasterControl.SelectedItemId = null;
				}
			}
		}
		//-------------------------------------------------------------------------
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		//-------------------------------------------------------------------------
		/// <summary> 
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			((ISupportInitialize)(this.barManager)).BeginInit();
			((ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.Size = new Size(646, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.Location = new Point(0, 460);
			this.barDockControlBottom.Size = new Size(646, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.Size = new Size(0, 460);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.Location = new Point(646, 0);
			this.barDockControlRight.Size = new Size(0, 460);
			// 
			// DictionaryElementsControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.MinimumSize = new Size(646, 460);
			this.Name = "DictionaryElementsControl";
			this.Size = new Size(646, 460);
			((ISupportInitialize)(this.barManager)).EndInit();
			((ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}
		//-------------------------------------------------------------------------
	}//class end

	public class DictionaryElementsControlDrop : DictionaryElementsControl
	{
		public DictionaryElementsControlDrop() : base(Struct.TomatoMode.Normal) {}

		public DictionaryElementsControlDrop(Struct.TomatoMode tomatoMode) : base(tomatoMode)
		{
		}

		protected override DictionaryElementsMasterControl CreateMasterControl(IIdentifier elementKindId, Struct.TomatoMode tomatoMode)
		{
			// The elementKindId argument is not passed on, so a Drop control starts without an
			// element kind until DictId or Dictionary is set.
			return new DictionaryElementsMasterControlDrop(tomatoMode);
		}
	}

	public class SelectDictionaryElementsControl : DictionaryElementsControl
	{
		public SelectDictionaryElementsControl() : this(Struct.TomatoMode.Normal)
		{
		}

		public SelectDictionaryElementsControl(Struct.TomatoMode tomatoMode) : base(tomatoMode)
		{
			// Details are hidden at construction and again each time the master raises Close, so
			// only the selection list stays visible.
			this.HideDetails();

			this.m_MasterControl.Close += OnMasterClose;
		}

		private void OnMasterClose(object sender, System.EventArgs e)
		{
			this.HideDetails();
		}

		protected override DictionaryElementsMasterControl CreateMasterControl(IIdentifier elementKindId, Struct.TomatoMode tomatoMode)
		{
			return new SelectDictionaryElementsMasterControl(elementKindId, tomatoMode);
		}
	}
}
