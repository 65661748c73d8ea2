/*
 * Provides a base WinForms user control that builds a DevExpress toolbar, keeps edit-mode state,
 * and links master and detail controls through a shared context. Toolbar contents come from four
 * sources: standard buttons created per location setting, items passed to AddToolStripItems,
 * commands from modules and session-wide AddButtonToControl handlers, and External items pulled up
 * from child managed controls. InvokeToolStripItemsChanged is the common path that raises
 * ToolbarItemsChanged and rebuilds an existing bar through UpdateToolStrip. Synchronization
 * publishes values under keys built from window, data and action names; client entries subscribe
 * handlers that reread or add rows. Edit mode flows from EnterEditMode down to child controls, and
 * up to a parent when the save/cancel buttons are internal; ManageToolStripState recomputes button
 * enablement after most state changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Engine;
using Lorvomex.Common.UI.Controls.Controls;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>
	/// Static members keep their state in a per-session CSessionData object rather than in static
	/// fields, so the flags and the AddButtonToControl handler list are separate for each current
	/// session of FCommonServer.
	/// </summary>
	[Browsable(false)]
	public class DaltedorManagedControl : DaltedorUIControl, IDaltedorManagedControl, IDaltedorWindowName
	{
		/// <summary>
		/// Gates AppendCopyToClipboardItems together with CopyToClipboardButtonLocation; the
		/// constructor sets it to false, so a derived class must enable it after base construction.
		/// </summary>
		private bool copyToClipboardAllowed = false;

		#region SessionData

		/// <summary>
		/// Holds the state shared by every instance within one session: the initialization flags
		/// and the handler list behind the static AddButtonToControl event.
		/// </summary>
		class CSessionData
		{
			public bool Initializing = false;
			public BoolLock Initialized = new BoolLock(false);
			public List<EventHandler<AddCommandToControl>> AddButtonToControlEventHandler = new List<EventHandler<AddCommandToControl>>();
		}

		/// <summary>
		/// Looks up the current session's entry stored under the type's simple name and creates and
		/// stores a new one on the first read, so later reads in the same session return that same
		/// object.
		/// </summary>
		private static CSessionData SessionData
		{
			get
			{
				var name = typeof(DaltedorManagedControl).Name;
				var sessionData = FCommonServer.CurrentSession.GetData<CSessionData>(name);
				if (sessionData == null)
				{
					sessionData = new CSessionData();
					FCommonServer.CurrentSession[name] = sessionData;
				}
				return sessionData;
			}
		}

		/// <summary>
		/// The BoolLock serves both as the initialized flag and as the object the constructor locks
		/// on.
		/// </summary>
		private static BoolLock Initialized
		{ get { return SessionData.Initialized; } set { SessionData.Initialized = value; } }

		/// <summary>
		/// Wraps the session's Initializing flag; the constructor writes SessionData.Initializing
		/// directly instead of going through this property.
		/// </summary>
		private static bool m_Initializing
		{ get { return SessionData.Initializing; } set { SessionData.Initializing = value; } }

		#endregion SessionData

		#region Synchronization

		/// <summary>
		/// Context name under which every synchronization key is subscribed, set, counted and
		/// deleted.
		/// </summary>
		public const String _SynchronizationContext = "Synchronization";

		/// <summary>
		/// Parameter names that MakeKey writes and ParseValue searches for, giving keys shaped like
		/// WINDOW=w, DATA=d, ACTION=a.
		/// </summary>
		public const String _WINDOW = "WINDOW";
		public const String _DATA = "DATA";
		public const String _ACTION = "ACTION";

		/// <summary>
		/// Default action names; GetDefaultEventHandlerForAction maps each one to its client
		/// handler.
		/// </summary>
		public const String _SelectRow = "SelectRow";
		public const String _AddNewRow = "AddNewRow";

		/// <summary>
		/// Returned as a copy by DefaultActions and used when IsMainDetailControl or a master data
		/// change registers synchronization entries.
		/// </summary>
		private string[] m_DefaultActions = new string[] { _SelectRow, _AddNewRow };
		/// <summary>
		/// Changing this through IsMainDetailControl subscribes or unsubscribes the client
		/// synchronization entries.
		/// </summary>
		private bool m_bIsMainDetailControl;
		private bool m_bIsMasterControl;

		/// <summary>
		/// One window/data/action triple plus an optional handler. Master entries carry no handler
		/// and only publish through SetValue. Client entries carry a handler and subscribe to the
		/// triple's key in the shared context. Disposing unsubscribes at most once.
		/// </summary>
		private class SynchroInfo : IDisposable
		{
			//--- data
			private string m_WindowName;
			private string m_DataName;
			private string m_ActionName;
			private ContextChangedEvHandler m_Handler;
			//---
			private bool m_bDisposed = false;
			//===

			public String WindowName
			{
				get { return m_WindowName; }
				set { m_WindowName = value; }
			}
			public String DataName
			{
				get { return m_DataName; }
				set { m_DataName = value; }
			}
			public String ActionName
			{
				get { return m_ActionName; }
				set { m_ActionName = value; }
			}

			/// <summary>
			/// For window "W1", data "Orders" and action "SelectRow" the key is "WINDOW=W1,
			/// DATA=Orders, ACTION=SelectRow".
			/// </summary>
			private static String MakeKey(String windowName, String dataName, String actionName)
			{
				return EVRIVIKUtility.FormatString("{0}={1}, {2}={3}, {4}={5}", _WINDOW, windowName, _DATA, dataName, _ACTION, actionName);
			}

			/// <summary>
			/// Finds the first occurrence of paramName, skips to the next '=' and returns the text
			/// up to the next comma or the end of the string. Tracing "WINDOW=W1, DATA=Orders,
			/// ACTION=SelectRow" with "DATA": the name is found at 11, '=' at 15 so the value
			/// starts at 16, the comma is at 22, and the result is Substring(16, 6) = "Orders". It
			/// returns null when the name is absent.
			/// </summary>
			public static String ParseValue(String dataString, String paramName)
			{
				var indexOfParam = dataString.IndexOf(paramName);
				if (indexOfParam < 0) return null;

				// A missing '=' makes IndexOf return -1, which becomes 0 after the +1; the next
				// check then reports not found whenever the parameter does not start at position
				// 0.
				var indexOfEqual = dataString.IndexOf('=', indexOfParam) + 1;	// +1 - omit the '=' character
				if (indexOfEqual < indexOfParam) return null;

				var indexOfComma = dataString.IndexOf(',',indexOfEqual);
				// When no comma follows, the value runs to the end of the string, as it does for
				// the trailing ACTION part.
				if (indexOfComma < indexOfEqual) indexOfComma = dataString.Length;

				return dataString.Substring(indexOfEqual, indexOfComma - indexOfEqual);
			}

			/// <summary>
			/// The key is rebuilt from the current names on every read, so renaming a window or
			/// data name changes the key. A client entry must therefore be unsubscribed under its
			/// old name before the rename and resubscribed afterwards.
			/// </summary>
			private String Key
			{
				get	{ return MakeKey(m_WindowName, m_DataName, m_ActionName); }
			}

			public SynchroInfo(String windowName, String dataName, String actionName, ContextChangedEvHandler handler)
			{
				m_WindowName = windowName;
				m_DataName = dataName;
				m_ActionName = actionName;
				m_Handler = handler;
			}

			~SynchroInfo()	{ Dispose(); }
			/// <summary>
			/// The m_bDisposed flag makes repeated calls, including the one from the finalizer,
			/// unsubscribe only once.
			/// </summary>
			public void Dispose()
			{
				if (! m_bDisposed)
				{
					EVRIVIKUtility.Verify(Unsubscribe(), false);
					m_bDisposed = true;
				}
			}

			/// <summary>
			/// Subscribes only when every name and the handler are set and the window name is not
			/// the NotSet placeholder. Otherwise it returns an unchanged result without
			/// subscribing, so an entry made before a window name exists stays idle until
			/// ChangeSynchronizationWindow resubscribes it.
			/// </summary>
			public IResult Subscribe()
			{
				CResult r = new CResult("SynchroInfo.Subscribe");
				if (m_WindowName != null && m_WindowName != ControlsResources.NotSet && m_DataName != null && m_ActionName != null && m_Handler != null)
				{
					r.Check(FContext.SubscribeForValueChanges(m_Handler, Key, _SynchronizationContext));
				}
				return r;
			}

			/// <summary>
			/// Returns at once when no session is open, so late disposal after the session has
			/// closed does not touch the context.
			/// </summary>
			public IResult Unsubscribe()
			{
				CResult r = new CResult("SynchroInfo.Unsubscribe");

				if (!FCommonServer.CurrentSessionOpened)
					return r;

				if (m_WindowName != null && m_WindowName != ControlsResources.NotSet && m_DataName != null && m_ActionName != null && m_Handler != null)
				{
					r.Check(FContext.UnSubscribeFromValueChanges(m_Handler, _SynchronizationContext, Key));
					int subscribers;
					r.Check(FContext.GetSubscribersCount(Key, _SynchronizationContext, out subscribers));
					// The key is deleted only when no subscribers remain and every earlier check
					// succeeded, so other controls listening on the same key keep it alive.
					if (r && subscribers == 0)
					{
						r.Check(FContext.DeleteKey(Key, _SynchronizationContext));
					}
				}
				return r;
			}
			/// <summary>
			/// Needs only a window name and no handler, which lets handler-less master entries
			/// publish.
			/// </summary>
			public IResult SetValue(object value)
			{
				CResult r = new CResult("SynchroInfo.SetValue");
				if (m_WindowName != null)
				{
					r.Check(FContext.SetValue(Key, value, _SynchronizationContext));
				}
				return r;
			}

			/// <summary>
			/// Matches entries by the three names and falls back to reference equality for other
			/// objects; List.Remove relies on this, so removing from a SynchroInfoList matches by
			/// names.
			/// </summary>
			public override bool Equals(object obj)
			{
				var si = obj as SynchroInfo;
				if (si == null)
					return base.Equals(obj);
				return si.WindowName == this.WindowName &&
						si.DataName == this.DataName &&
						si.ActionName == this.ActionName;
			}

			public override int GetHashCode()
			{
				return base.GetHashCode();
			}
		}

		/// <summary>
		/// Rejects a second entry with the same triple; Add reports false in that case so callers
		/// can subscribe only the entries that were really added.
		/// </summary>
		private class SynchroInfoList : List<SynchroInfo>
		{
			public bool Add(SynchroInfo si)
			{
				if (Contains(si.WindowName, si.DataName, si.ActionName))
					return false;
				base.Add(si);
				return true;
			}
			public bool Add(String windowName, String dataName, String actionName, ContextChangedEvHandler handler)
			{
				if (Contains(windowName, dataName, actionName))
					return false;
				base.Add(new SynchroInfo(windowName, dataName, actionName, handler));
				return true;
			}
			/// <summary>
			/// Linear search over the triples; returns null when no entry matches.
			/// </summary>
			public SynchroInfo Get(String windowName, String dataName, String actionName)
			{
				foreach (SynchroInfo si in this)
				{
					if (si.WindowName == windowName && si.DataName == dataName && si.ActionName == actionName)
						return si;
				}
				return null;
			}
			/// <summary>
			/// Parses the triple back out of an incoming event key, so a handler can tell whether
			/// the change belongs to one of this control's client entries.
			/// </summary>
			public SynchroInfo Get(ContextEventArgs args)
			{
				String windowName = SynchroInfo.ParseValue(args.Key, _WINDOW);
				String dataName = SynchroInfo.ParseValue(args.Key, _DATA);
				String actionName = SynchroInfo.ParseValue(args.Key, _ACTION);
				return Get(windowName, dataName, actionName);
			}
			public bool Contains(String windowName, String dataName, String actionName)
			{
				return Get(windowName, dataName, actionName) != null;
			}
		}

		/// <summary>
		/// Both lists are created on the first Enable call, so null means synchronization of that
		/// kind was never enabled on this control.
		/// </summary>
		private SynchroInfoList m_MasterSynchroList;
		private SynchroInfoList m_ClientSynchroList;

		#endregion

		#region Public interface

		/// <summary>
		/// Hooks child add and remove so that the toolbars of nested managed controls are merged
		/// into this one; OnClosing removes these hooks.
		/// </summary>
		public DaltedorManagedControl()
		{
			InitializeComponent();
				
			this.ControlAdded += DaltedorManagedControl_ControlAdded;
			this.ControlRemoved += DaltedorManagedControl_ControlRemoved;

			// Taking the session's BoolLock means that only the first constructor in a session
			// sets the flags, even when controls are created concurrently.
			lock (Initialized)
			{
				if (!Initialized)
				{
					SessionData.Initializing = false;
					Initialized.State = true;
				}
			}

			this.CopyToClipboardAllowed = false;
		}

		/// <summary>
		/// Static event backed by the session's handler list. Adding the same delegate twice keeps
		/// a single copy, and adding and removing both lock the list. OnLoadingCommands calls the
		/// handlers while each control loads its commands.
		/// </summary>
		public static event EventHandler<AddCommandToControl> AddButtonToControl
		{
			add
			{
				lock (SessionData.AddButtonToControlEventHandler)
				{
					if (!SessionData.AddButtonToControlEventHandler.Contains(value))
					{
						SessionData.AddButtonToControlEventHandler.Add(value);
					}
				}
			}
			remove
			{
				lock (SessionData.AddButtonToControlEventHandler)
				{
					if (SessionData.AddButtonToControlEventHandler.Contains(value))
					{
						SessionData.AddButtonToControlEventHandler.Remove(value);
					}
				}
			}
		}

		/// <summary>
		/// Carries the full type name of the loading control and one command list shared by all
		/// handlers.
		/// </summary>
		public class AddCommandToControl : EventArgs
		{
			internal AddCommandToControl(string ControllFullName, IControlCommand[] commands)
			{
				this.controllFullName = ControllFullName;
				this.commandsForControl = new List<IControlCommand>(commands);
			}
			string controllFullName;
			public string ControllFullName
			{
				get { return this.controllFullName; }
			}

			List<IControlCommand> commandsForControl;

			public List<IControlCommand> CommandsForControl
			{
				get { return this.commandsForControl; }
				// Assignment appends instead of replacing, so a handler assigning [A] and a later
				// one assigning [B] leave [A, B].
				set { this.commandsForControl.AddRange(value); }
			}
		}

		/// <summary>
		/// Returns through commands whatever all session handlers put into one shared argument;
		/// with no handlers the result is an empty array, not null. Each handler receives the
		/// control's full type name string as its sender, not the control itself.
		/// </summary>
		private static void OnLoadingCommands(string ControlFullName, out IControlCommand[]  commands)
		{
			commands = new IControlCommand[] { };
			List<IControlCommand> commandList = new List<IControlCommand>();

			AddCommandToControl theLoadCommandsArg = new AddCommandToControl(ControlFullName, commands);

			
			// Every handler gets the same argument object, and its whole list is copied once after
			// all calls; with two handlers giving A and then B, the result is A, B.
			foreach (EventHandler<AddCommandToControl> h in SessionData.AddButtonToControlEventHandler)
			{
				h(ControlFullName, theLoadCommandsArg);
			}
			commandList.AddRange(theLoadCommandsArg.CommandsForControl);

			commands = commandList.ToArray();
		}

		protected bool CopyToClipboardAllowed
		{ get { return copyToClipboardAllowed; } set { copyToClipboardAllowed = value; } }

		/// <summary>
		/// Invoked by the copy button; the base implementation does nothing, so a derived class
		/// that allows copying must override it.
		/// </summary>
		protected virtual void CopyToClipboard()
		{}
		

		
		/// <summary>
		/// The copy button is created once, with the location in effect at that moment; later
		/// changes to CopyToClipboardButtonLocation only decide whether it is appended.
		/// </summary>
		protected void AppendCopyToClipboardItems(List<IDaltedorToolStripItem> items)
		{
			if (CopyToClipboardButtonLocation != DaltedorToolStripItemLocation.Internal && CopyToClipboardAllowed)
			{
				if (m_ButtonCopyToClipboard == null)
				{
					m_ButtonCopyToClipboard = CreateToolStripButton(ControlsResources.CopyToClipboard
						, DaltedorStandardIcons.User
						, m_CopyToClipboardButtonLocation
						, new EventHandler(OnButtonCopyToClipboard));
				}

				// GetToolbarItems calls this after sorting, so the separator (1000) and button
				// (1001) stay at the end regardless of their Order values.
				var seperator = new DaltedorToolStripSeparator();
				seperator.Order = 1000;
                m_ButtonCopyToClipboard.Order = 1001;
				items.Add(seperator);
				items.Add(m_ButtonCopyToClipboard);
			}
		}

		/// <summary>
		/// Editable starts as the opposite of ExplicitEditMode, so implicit controls are editable
		/// at once and explicit ones start read-only until EnterEditMode.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			Editable = !ExplicitEditMode;

			// Module commands are loaded before the first UpdateToolStrip so that their items
			// appear in the first build of the bar; a load error is shown, but the bar is still
			// built.
			IResult r = LoadModulesCommands();
			if (r.Error)
				UserInteraction.ShowMessage(r.ToString(), ControlsResources.ErrorDialogTitle);

			UpdateToolStrip();
		}

		/// <summary>
		/// The child hooks are detached only when the base allows closing; a cancelled close keeps
		/// them.
		/// </summary>
		public override bool OnClosing(CloseReason closeReason)
		{
			var result = base.OnClosing(closeReason);
			if (result)
			{
				this.ControlAdded -= DaltedorManagedControl_ControlAdded;
				this.ControlRemoved -= DaltedorManagedControl_ControlRemoved;
			}
			return result;
		}

		/// <summary>
		/// The getter returns a copy, so callers cannot alter the stored actions through it; the
		/// setter stores the given array without copying it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string[] DefaultActions
		{
			get { return (string[])m_DefaultActions.Clone(); }
			set { m_DefaultActions = value; }
		}

		/// <summary>
		/// Unsubscribes every entry in both lists; master entries have no handler, so their
		/// Unsubscribe does nothing. The lists themselves are kept.
		/// </summary>
		protected override bool OnClosed(CloseReason closeReason)
		{
			if (m_ClientSynchroList != null)
			{
				foreach (SynchroInfo si in m_ClientSynchroList)
				{
					EVRIVIKUtility.Verify(si.Unsubscribe(), false);
				}
			}
			if (m_MasterSynchroList != null)
			{
				foreach (SynchroInfo si in m_MasterSynchroList)
				{
					EVRIVIKUtility.Verify(si.Unsubscribe(), false);
				}
			}
			return base.OnClosed(closeReason);
		}

		/// <summary>
		/// Renames existing entries from the old data name to the new one; a master control with a
		/// named data object then also registers master entries for every default action, and
		/// duplicates are skipped by Add.
		/// </summary>
		protected override void OnControlDataObjectChanged(Object oldValue, Object newValue)
		{
			base.OnControlDataObjectChanged(oldValue, newValue);
			EVRIVIKUtility.Verify(ChangeSynchronizationData(GetDataName(oldValue), GetDataName(newValue)), false);

			// GetDataName(newValue) is null for data that is neither a DataTable nor IControlData,
			// and such data registers no master entries.
			if (IsMasterControl && GetDataName(newValue) != null)
				EVRIVIKUtility.Verify(EnableMasterSynchronization(GetWindowName(), GetDataName(newValue), DefaultActions), false);
		}

		/// <summary>
		/// Acts only on an actual change. Both branches use the current window and data names, so
		/// setting this before a data object is assigned passes a null data name to the validation
		/// in those methods.
		/// </summary>
		public bool IsMainDetailControl
		{
			get { return m_bIsMainDetailControl; }
			set
			{
				if (m_bIsMainDetailControl == value)
					return;
				m_bIsMainDetailControl = value;
				if (value)
					EVRIVIKUtility.Verify(EnableClientSynchronization(GetWindowName(), GetDataName(ControlDataObject), DefaultActions), false);
				else
					EVRIVIKUtility.Verify(DisableClientSynchronization(GetWindowName(), GetDataName(ControlDataObject), DefaultActions), false);
			}
		}

		/// <summary>
		/// A plain flag; it takes effect only at the next data object change, through
		/// OnControlDataObjectChanged.
		/// </summary>
		public bool IsMasterControl
		{
			get { return m_bIsMasterControl; }
			set
			{
				m_bIsMasterControl = value;
			}
		}

		/// <summary>
		/// The reported old name is replaced with m_LastWindowName, so the entries renamed are the
		/// ones keyed under the name this control actually used last. Renaming is skipped while the
		/// control is disposing.
		/// </summary>
		public override void OnWindowNameChanged(String oldWindowName, String newWindowName)
		{
			if (oldWindowName != m_LastWindowName)
				oldWindowName = m_LastWindowName;
			base.OnWindowNameChanged(oldWindowName, newWindowName);
			if (!Disposing)
				EVRIVIKUtility.Verify(ChangeSynchronizationWindow(oldWindowName, newWindowName), false);
		}

		/// <summary>
		/// A DataTable gives its TableName and IControlData gives its DataName; anything else,
		/// including null, gives null. Derived classes may override this to name other data kinds.
		/// </summary>
		protected virtual String GetDataName(object data)
		{
			if (data is DataTable)
			{
				return ((DataTable)data).TableName;
			}
			else if (data is IControlData)
			{
				return (data as IControlData).DataName;
			}
			return null;
		}

		/// <summary>
		/// Equal names return an unchanged result.
		/// </summary>
		protected IResult ChangeSynchronizationWindow(String oldWindowName, String newWindowName)
		{
			CResult r = new CResult("ChangeSynchronizationWindow");
			if (oldWindowName == newWindowName)
				return r;

			if (m_MasterSynchroList != null)
			{
				// Master entries hold no subscription, so renaming them in place is enough.
				foreach (SynchroInfo si in m_MasterSynchroList)
				{
					if (si.WindowName == oldWindowName)
						si.WindowName = newWindowName;
				}
			}
			if (m_ClientSynchroList != null)
			{
				// Client entries are unsubscribed under the old key, renamed and resubscribed,
				// because Key is derived from the names.
				foreach (SynchroInfo si in m_ClientSynchroList)
				{
					if (si.WindowName == oldWindowName)
					{
						r.Check(si.Unsubscribe());
						si.WindowName = newWindowName;
						r.Check(si.Subscribe());
					}
				}
			}
			return r;
		}
		/// <summary>
		/// Mirrors ChangeSynchronizationWindow for data names: master entries are renamed in place
		/// and client entries are resubscribed under the new key.
		/// </summary>
		protected IResult ChangeSynchronizationData(String oldDataName, String newDataName)
		{
			CResult r = new CResult("ChangeSynchronizationData");
			if (oldDataName == newDataName)
				return r;

			if (m_MasterSynchroList != null)
			{
				foreach (SynchroInfo si in m_MasterSynchroList)
				{
					if (si.DataName == oldDataName)
						si.DataName = newDataName;
				}
			}
			if (m_ClientSynchroList != null)
			{
				foreach (SynchroInfo si in m_ClientSynchroList)
				{
					if (si.DataName == oldDataName)
					{
						si.Unsubscribe();
						si.DataName = newDataName;
						si.Subscribe();
					}
				}
			}
			return r;
		}

		/// <summary>
		/// True only when a master list exists and holds at least one entry.
		/// </summary>
		protected bool IsMasterSynchronizationEnabled()
		{
			return m_MasterSynchroList != null && m_MasterSynchroList.Count > 0;
		}
		/// <summary>
		/// Validates dataName and actionNames and returns the failing result without changes. The
		/// window name is not validated; entries with a null window are stored, but their SetValue
		/// publishes nothing. Master entries carry a null handler, and duplicate triples are
		/// skipped.
		/// </summary>
		protected IResult EnableMasterSynchronization(String windowName, String dataName, ICollection<String> actionNames)
		{
			CResult r = EVRIVIKParamsValidator.Validate("EnableMasterSynchronization"
				, new CParamValidator("dataName", dataName)
				, new CParamValidator("actionNames", actionNames)
				);
			if (!r)
				return r;

			if (m_MasterSynchroList == null)
				m_MasterSynchroList = new SynchroInfoList();

			foreach (String actionName in actionNames)
				m_MasterSynchroList.Add(windowName, dataName, actionName, null);

			return r;
		}
		/// <summary>
		/// Removes the matching entries and ignores missing ones; an emptied list stays allocated,
		/// so IsMasterSynchronizationEnabled then reports false.
		/// </summary>
		protected IResult DisableMasterSynchronization(String windowName, String dataName, ICollection<String> actionNames)
		{
			CResult r = EVRIVIKParamsValidator.Validate("DisableMasterSynchronization"
				, new CParamValidator("dataName", dataName)
				, new CParamValidator("actionNames", actionNames)
				);
			if (!r)
				return r;

			if (m_MasterSynchroList == null)
				return r;

			foreach (String actionName in actionNames)
			{
				SynchroInfo si = m_MasterSynchroList.Get(windowName, dataName, actionName);
				if (si != null)
					m_MasterSynchroList.Remove(si);
			}

			return r;
		}
		/// <summary>
		/// Publishes value through every master entry whose data and action names match, whatever
		/// its window name; each entry writes under its own key, which is where client entries
		/// subscribe. Validation failure returns before anything is published.
		/// </summary>
		protected virtual IResult SynchronizeClients(String dataName, String actionName, object value)
		{
			CResult r = EVRIVIKParamsValidator.Validate("SynchronizeClients"
				, new CParamValidator("dataName", dataName)
				, new CParamValidator("actionName", actionName)
				);
			if (!r)
				return r;

			if (m_MasterSynchroList != null)
			{
				foreach (SynchroInfo si in m_MasterSynchroList)
				{
					if (si.DataName == dataName && si.ActionName == actionName)
						r.Check(si.SetValue(value));
				}
			}

			return r;
		}

		/// <summary>
		/// Only the two default actions have handlers; any other name yields null, and
		/// EnableClientSynchronization then skips that action.
		/// </summary>
		protected virtual ContextChangedEvHandler GetDefaultEventHandlerForAction(String actionName)
		{
			switch (actionName)
			{
				case _SelectRow:
					return OnMasterAction_SelectRow;
				case _AddNewRow:
					return OnMasterAction_AddNewRow;
				default:
					return null;
			}
		}
		protected IResult EnableClientSynchronization(String windowName, String dataName, String actionName)
		{
			return EnableClientSynchronization(windowName, dataName, new String[] { actionName });
		}
		/// <summary>
		/// Pairs each action name with its default handler.
		/// </summary>
		protected IResult EnableClientSynchronization(String windowName, String dataName, ICollection<String> actionNames)
		{
			CResult r = EVRIVIKParamsValidator.Validate("EnableClientSynchronization"
				, new CParamValidator("dataName", dataName)
				, new CParamValidator("actionNames", actionNames)
				);
			if (!r)
				return r;

			// A duplicate name in actionNames makes Dictionary.Add throw ArgumentException.
			var actionNamesAndHandlers = new Dictionary<string, ContextChangedEvHandler>();
			foreach (String actionName in actionNames)
				actionNamesAndHandlers.Add(actionName, GetDefaultEventHandlerForAction(actionName));

			return EnableClientSynchronization(windowName, dataName, actionNamesAndHandlers);
		}

		/// <summary>
		/// Explicit handlers let a derived class react to actions other than the two defaults.
		/// </summary>
		protected IResult EnableClientSynchronization(String windowName, String dataName, IEnumerable<KeyValuePair<string, ContextChangedEvHandler>> actionNamesAndHandlers)
		{
			CResult r = EVRIVIKParamsValidator.Validate("EnableClientSynchronization"
				, new CParamValidator("dataName", dataName)
				, new CParamValidator("actionNamesAndHandlers", actionNamesAndHandlers)
				);
			if (!r)
				return r;

			if (m_ClientSynchroList == null)
				m_ClientSynchroList = new SynchroInfoList();

			foreach (KeyValuePair<string, ContextChangedEvHandler> actionNameAndHandler in actionNamesAndHandlers)
			{
				// Pairs with a null name or a null handler are skipped instead of failing the
				// whole call.
				if (actionNameAndHandler.Key == null || actionNameAndHandler.Value == null)
					continue;

				if (m_ClientSynchroList.Contains(windowName, dataName, actionNameAndHandler.Key))
					continue;
				SynchroInfo si = new SynchroInfo(windowName, dataName, actionNameAndHandler.Key, actionNameAndHandler.Value);
				// Only entries actually accepted by the list are subscribed, and Subscribe
				// failures are collected into r.
				if (m_ClientSynchroList.Add(si))
					r.Check(si.Subscribe());
			}

			return r;
		}

		/// <summary>
		/// Single-action convenience overload of the collection version below.
		/// </summary>
		protected IResult DisableClientSynchronization(String windowName, String dataName, String actionName)
		{
			return DisableClientSynchronization(windowName, dataName, new String[] { actionName });
		}
		/// <summary>
		/// Validates like the enable methods and does nothing when no client list exists.
		/// </summary>
		protected IResult DisableClientSynchronization(String windowName, String dataName, ICollection<String> actionNames)
		{
			CResult r = EVRIVIKParamsValidator.Validate("DisableClientSynchronization"
				, new CParamValidator("dataName", dataName)
				, new CParamValidator("actionNames", actionNames)
				);
			if (!r)
				return r;

			if (m_ClientSynchroList == null)
				return r;

			foreach (String actionName in actionNames)
			{
				SynchroInfo si = m_ClientSynchroList.Get(windowName, dataName, actionName);
				if (si != null)
				{
					// The instance found in the list is the one holding the subscription, so that
					// instance is removed and unsubscribed.
					m_ClientSynchroList.Remove(si);
					r.Check(si.Unsubscribe());
				}
			}

			return r;
		}

		/// <summary>
		/// Ignores events whose key matches none of this control's client entries, then reads data
		/// using the parameters published by the master.
		/// </summary>
		protected virtual void OnMasterAction_SelectRow(Object sender, ContextEventArgs args)
		{
			if (m_ClientSynchroList == null)
				return;
			SynchroInfo si = m_ClientSynchroList.Get(args);
			if (si == null)
				return;

			// A published value that is not DataSupplierParameters reaches the ReadDataParameters
			// constructor as null.
			ReadDataParameters p = new ReadDataParameters(args.Value as DataSupplierParameters);

			// Adds Async=true only when a search bar with an active search exists and the master
			// did not set Async itself.
			if (HasSearchToolStrip() && HasAnActiveSearch() && !p.ContainsKey("Async"))
				p.Add("Async", true);

			// Context events may arrive off the UI thread, so the read is marshalled through
			// Invoke when required.
			if (InvokeRequired)
			{
				this.Invoke(new ReadDataHRDelegate(ReadDataHR), new object[] { p });
			}
			else
				ReadDataHR(p);
		}

		/// <summary>
		/// Handles the master's add-new-row action: creates new data with the master's parameters
		/// and stores those parameters in m_LastReadParams. A DaltedorCanceledWarning raised by any
		/// step is written to the console and stops the remaining steps.
		/// </summary>
		protected virtual void OnMasterAction_AddNewRow(Object sender, ContextEventArgs args)
		{
			if (m_ClientSynchroList == null)
				return;
			SynchroInfo si = m_ClientSynchroList.Get(args);
			if (si == null)
				return;
			try
			{
				// Only the main detail control activates itself and focuses its first editable
				// field.
				if (IsMainDetailControl)
				{
					Invoke(new MethodInvoker(OnActivateRequired));
				}

				NewDataParameters np = new NewDataParameters(args.Value as DataSupplierParameters);
				this.Invoke(new NewDataHRDelegate(NewDataHR), new object[] { np });

				// Records the master's parameters in m_LastReadParams, held by the base class.
				m_LastReadParams = new ReadDataParameters(args.Value as DataSupplierParameters);

				if (IsMainDetailControl)
				{
					Invoke(new MethodInvoker(EnterFirstEditableField));
				}
			}
			catch (DaltedorCanceledWarning cw)
			{
				EVRIVIKConsole.WriteCyan(cw.Message);
			}
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Stops listening to a removed managed child, then refreshes this control's toolbar; -=
		/// with a new delegate works because delegates compare by target and method.
		/// </summary>
		private void DaltedorManagedControl_ControlRemoved(Object sender, ControlEventArgs e)
		{
			DaltedorManagedControl daltedorManagedControl = e.Control as DaltedorManagedControl;
			if (daltedorManagedControl != null)
				daltedorManagedControl.ToolbarItemsChanged -= new EventHandler(ChildControl_ToolStripChanged);
			InvokeToolStripItemsChanged();
		}

		/// <summary>
		/// Listens to a managed child's toolbar changes so that its External items are re-merged
		/// here.
		/// </summary>
		private void DaltedorManagedControl_ControlAdded(Object sender, ControlEventArgs e)
		{
			DaltedorManagedControl daltedorManagedControl = e.Control as DaltedorManagedControl;
			if (daltedorManagedControl != null)
				daltedorManagedControl.ToolbarItemsChanged += new EventHandler(ChildControl_ToolStripChanged);
			InvokeToolStripItemsChanged();
		}

		/// <summary>
		/// Forwards a child's change; the re-entry flag in InvokeToolStripItemsChanged keeps a
		/// chain of parent and child updates from recursing back into this control.
		/// </summary>
		private void ChildControl_ToolStripChanged(Object sender, EventArgs e)
		{
			InvokeToolStripItemsChanged();
		}

		#endregion

		#region Toolstrip functions

		protected bool ToolStripExists()
		{
			return m_ToolStrip != null;
		}

		/// <summary>
		/// Builds the top-docked bar that UpdateToolStrip uses for internal items, spanning the
		/// whole row with customization and borders off; derived classes may override it.
		/// </summary>
		protected virtual DevExpress.XtraBars.Bar CreateToolStrip()
		{
			DevExpress.XtraBars.Bar bar = new DevExpress.XtraBars.Bar(this.barManager)
			{
				DockStyle = BarDockStyle.Top,
				FloatLocation = new Point(0, 0),
				FloatSize = new Size(100, 100),
				BarName = "daltedorBar",
				OptionsBar = { AllowQuickCustomization = false, DrawBorder = false, DrawDragBorder = false, UseWholeRow = true }
			};

			return bar;
		}

		/// <summary>
		/// Rebuilds the internal bar from GetToolbarItems(Internal). It creates the bar when there
		/// are items and removes it when there are none. Exceptions are swallowed, while EndUpdate
		/// and the state refresh in finally always run.
		/// </summary>
		protected virtual void UpdateToolStrip()
		{
			try
			{
				barManager.BeginUpdate();
				
				List<IDaltedorToolStripItem> items = GetToolbarItems(DaltedorToolStripItemLocation.Internal);
				if (items != null && items.Count > 0)
				{
					if (m_ToolStrip == null)
					{
						m_ToolStrip = CreateToolStrip();
					}

					foreach (var item in items.OfType<DevExpress.XtraBars.BarItem>())
					{
						barManager.Items.Add(item);
					}

					// Links are cleared and re-added each time, so the link order follows the
					// sorted item list.
					m_ToolStrip.ItemLinks.Clear();

					// A separator is never linked; it marks the next linked item as starting a
					// group. For Save, Cancel, separator, Add, the Add link gets BeginGroup, and
					// consecutive separators yield one group start.
					bool linkWillHaveBeginGroup = false;
					foreach (var item in items)
					{
						if (item is DevExpress.XtraBars.BarItem)
						{
							DevExpress.XtraBars.BarItem barItem = item as DevExpress.XtraBars.BarItem;

							// An item already linked elsewhere, for example on a parent's bar, is
							// skipped. Items with one of the two fixed captions are always linked.
							if ((barItem.Links.Count == 0 && m_ToolStrip.ItemLinks.Count(link => link.Item == barItem) == 0) ||
							    (barItem.Caption.Equals("Dodaj atrybut", StringComparison.OrdinalIgnoreCase) ||
							     barItem.Caption.Equals("Usuń atrybut", StringComparison.OrdinalIgnoreCase)))
							{
								BarItemLink link = m_ToolStrip.AddItem(barItem);
								link.MostRecentlyUsed = false;
								link.BeginGroup = linkWillHaveBeginGroup || (barItem is IDaltedorToolStripItemExt && (barItem as IDaltedorToolStripItemExt).BeginGroup);
								if (linkWillHaveBeginGroup)
								{
									linkWillHaveBeginGroup = false;
								}
								m_ToolStrip.LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.None, barItem, false, false));
							}
						}
						else if (item is DaltedorToolStripSeparator)
						{
							linkWillHaveBeginGroup = true;
						}
					}
				}
				else
				{
                    // With no internal items the bar is removed from the manager and dropped, so
                    // ToolStripExists reports false until the next build creates a new bar.
                    if (m_ToolStrip != null)
					{
						int index = this.barManager.Bars.IndexOf(m_ToolStrip);
						this.barManager.Bars.RemoveAt(index);
						m_ToolStrip = null;
					}
				}
			}
			catch
			{
			}
			finally
			{
				// Clears MostRecentlyUsed on every link and persisted link of every bar in the
				// manager, the same reset that ManageToolStripState ends with.
				barManager.EndUpdate();
				ManageToolStripState();

				foreach (Bar bar in this.barManager.Bars)
				{
					foreach (LinkPersistInfo persistInfo in bar.LinksPersistInfo)
					{
						persistInfo.MostRecentlyUsed = false;
					}
					foreach (BarItemLink link in bar.ItemLinks)
					{
						link.MostRecentlyUsed = false;
					}
				}
			}
		}

		/// <summary>
		/// Defaults to ExternalPreferred, which matches both internal and external requests until a
		/// parent retags the item as External.
		/// </summary>
		protected virtual DaltedorToolStripButton CreateToolStripButton(string label, DaltedorStandardIcons icon, EventHandler eventHandler)
		{
			return CreateToolStripButton(label, icon, DaltedorToolStripItemLocation.ExternalPreferred, eventHandler);
		}

		protected virtual DaltedorToolStripButton CreateToolStripButton(string label, DaltedorStandardIcons icon, DaltedorToolStripItemLocation location, EventHandler eventHandler)
		{
			return CreateToolStripButtonDefault(label, icon, location, eventHandler);
		}

		protected virtual DaltedorToolStripLargeButton CreateToolStripLargeButton(string label, DaltedorStandardIcons icon, DaltedorToolStripItemLocation location, EventHandler eventHandler)
		{
			return CreateToolStripLargeButtonDefault(label, icon, location, eventHandler);
		}

		/// <summary>
		/// Static factories so code outside the class can create buttons with the same location
		/// handling.
		/// </summary>
		public static DaltedorToolStripButton CreateToolStripButtonDefault(string label, DaltedorStandardIcons icon, DaltedorToolStripItemLocation location, EventHandler eventHandler)
		{
			return new DaltedorToolStripButton(label, icon, eventHandler) { Location = location };
		}

		public static DaltedorToolStripLargeButton CreateToolStripLargeButtonDefault(string label, DaltedorStandardIcons icon, DaltedorToolStripItemLocation location, EventHandler eventHandler)
		{
			return new DaltedorToolStripLargeButton(label, icon, eventHandler) { Location = location };
		}

		public static DaltedorToolStripButton CreateToolStripButtonDefault(string label, Bitmap icon, DaltedorToolStripItemLocation location, EventHandler eventHandler)
		{
			return new DaltedorToolStripButton(label, icon, eventHandler) { Location = location };
		}

		#endregion Toolstrip functions

		#region Modules

		/// <summary>
		/// Collects commands for this control's runtime full type name from every module
		/// implementing IControlsCommandsSupplier, then from the session handlers. Items converted
		/// from these commands go to AddToolStripItems, and all commands, including those without a
		/// usable item, go to m_ModulesCommands for click lookup and enablement. Exceptions are
		/// recorded in the result.
		/// </summary>
		protected IResult LoadModulesCommands()
		{
			CResult result = new CResult("LoadModulesCommands");

			try
			{
				IModule[] modules;
				EVRIVIKUtility.Verify(FModules.GetModules(out modules));
				// Without modules, the method returns before the session handlers run and leaves
				// m_ModulesCommands unchanged.
				if (modules == null)
				{
					return result;
				}

				List<IDaltedorToolStripItem> toolStripItems = new List<IDaltedorToolStripItem>();
				List<IControlCommand> loadedCommands = new List<IControlCommand>();

				IControlCommand[] commandItems;
				foreach (IModule module in modules)
				{
					IControlsCommandsSupplier controlsCommandsSupplier = module as IControlsCommandsSupplier;
					if (controlsCommandsSupplier == null)
					{
						continue;
					}

					// The lookup uses GetType(), so a derived control receives commands registered
					// for its own type, not for this base type.
					commandItems = controlsCommandsSupplier.GetCommands(this.GetType().FullName);
					if (commandItems == null || commandItems.Length == 0)
					{
						continue;
					}

					foreach (var commandItem in commandItems)
					{
						IDaltedorToolStripItem toolStripItem = GetToolStripItemFromModuleControlCommand(commandItem);
						if (toolStripItem != null)
						{
							toolStripItems.Add(toolStripItem);
						}
					}

					loadedCommands.AddRange(commandItems);
				}

				commandItems = null;

				// Reuses commandItems as the output of the session handlers once the module pass
				// is finished.
				OnLoadingCommands(this.GetType().FullName, out commandItems);

				if(commandItems != null && commandItems.Length > 0)
				{
					foreach (var commandItem in commandItems)
					{
						IDaltedorToolStripItem toolStripItem = GetToolStripItemFromModuleControlCommand(commandItem);
						if (toolStripItem != null)
						{
							toolStripItems.Add(toolStripItem);
						}
					}

					loadedCommands.AddRange(commandItems);
				}

				// Replaces any earlier command array, so loading again does not accumulate
				// commands.
				m_ModulesCommands = loadedCommands.ToArray();

				if (toolStripItems.Count > 0)
				{
					object[] items = toolStripItems.ToArray();
					AddToolStripItems(items);
				}
			}
			catch (Exception exc)
			{
				result.Add(exc);
			}

			return result;
		}

		/// <summary>
		/// Accepts a DevExpress BarItem or a WinForms ToolStripItem, using it as it is when it
		/// already implements IDaltedorToolStripItem and converting it otherwise; null commands and
		/// other item kinds yield null.
		/// </summary>
		private IDaltedorToolStripItem GetToolStripItemFromModuleControlCommand(IControlCommand iCommandItem)
		{
			IDaltedorToolStripItem toolStripItem = null;
			if (iCommandItem != null)
			{
				if (iCommandItem.ToolStripItem is BarItem || iCommandItem.ToolStripItem is ToolStripItem)
				{
					if (iCommandItem.ToolStripItem is IDaltedorToolStripItem)
					{
						toolStripItem = iCommandItem.ToolStripItem as IDaltedorToolStripItem;
					}
					else if (iCommandItem.ToolStripItem is BarItem)
					{
						toolStripItem = (iCommandItem.ToolStripItem as BarItem).ConvertItemToDaltedorToolStripItem();
					}
					else
					{
						toolStripItem = (iCommandItem.ToolStripItem as ToolStripItem).ConvertItemToDaltedorToolStripItem();
					}
				}
			}
			if (toolStripItem != null)
			{
				BarItem barItem = toolStripItem as BarItem;
				if (barItem != null)
				{
					// Only bar items get the click hook; Dispose detaches it from the commands'
					// own items.
					barItem.ItemClick += OnModuleCommand;
				}
			}
			return toolStripItem;
		}

		/// <summary>
		/// Handles only ItemClickEventArgs. It runs the handler of the first command whose item is
		/// the clicked item, passing ControlDataObject and parameters filled by
		/// AddParametersForDataSupplier. Exceptions are shown to the user.
		/// </summary>
		public virtual void OnModuleCommand(Object sender, EventArgs args)
		{
			CResult result = new CResult("OnModuleCommand");
			try
			{
				if (args is DevExpress.XtraBars.ItemClickEventArgs)
				{
					BarItem barItem = (args as DevExpress.XtraBars.ItemClickEventArgs).Item;
					if (m_ModulesCommands != null && barItem != null)
					{
						foreach (IControlCommand contrCommand in m_ModulesCommands)
						{
							// == on two object-typed values compares references, so a match needs
							// the same item instance.
							if (contrCommand.ToolStripItem != null && contrCommand.ToolStripItem == barItem)
							{
								DataCommandParameters dataCommandArgs = new DataCommandParameters();
								EVRIVIKUtility.Verify(AddParametersForDataSupplier(dataCommandArgs));
								if (contrCommand.CommandHandler != null)
									contrCommand.CommandHandler(ControlDataObject, dataCommandArgs);
								break;
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				UserInteraction.ShowMessage(exc.Message, ControlsResources.ErrorDialogTitle);
			}
		}
		#endregion
		#region ToolStripItems

		/// <summary>
		/// Returns a snapshot array, which lets AddToolStripItems iterate existing items while
		/// adding to the list.
		/// </summary>
		public object[] ToolStripItems
		{
			get
			{
			    var items = m_ToolStripItems.ToArray();
				return items;
			}
		}

		/// <summary>
		/// Compares each incoming item's caption or text with the stored items' Text. A
		/// ToolStripSeparator is appended only when the list is empty or the last stored item is
		/// not a ToolStripSeparator, and a plain separator is wrapped in
		/// DaltedorToolStripSeparator. ToolbarItemsChanged is raised only when a non-separator item
		/// was added.
		/// </summary>
		public void AddToolStripItems(params object[] items)
		{
			bool addedItems = false;
			bool addLink = true;

			if (this.m_ToolStripItems == null)
			{
				this.m_ToolStripItems = new List<IDaltedorToolStripItem>();
			}

			if (items != null && items.Length > 0)
			{
				foreach (object item in items)
				{
					// dodawany limit powinen być inny niż istniejący i różny od separatora
					addLink = true;
					foreach (IDaltedorToolStripItem toolStrip in ToolStripItems)
					{
						if (item is BarItem)
						{
							addLink = !toolStrip.Text.Equals((item as BarItem).Caption);
						}
						else if (item is ToolStripItem && !(item is ToolStripSeparator))
						{
							addLink = !toolStrip.Text.Equals((item as ToolStripItem).Text);
						}
						else
						{
							addLink = false;
						}
					}
					// Items that already implement IDaltedorToolStripItem are stored as they are;
					// other bar or strip items are stored as converted wrappers, and a failed
					// conversion is dropped.
					if (addLink == true)
					{
						addedItems = true;
						if (item is IDaltedorToolStripItem)
						{
							m_ToolStripItems.Add(item as IDaltedorToolStripItem);
						}
						else
						{
							IDaltedorToolStripItem newItem = null;

							if (item is BarItem)
							{
								newItem = (item as BarItem).ConvertItemToDaltedorToolStripItem();
							}
							else
							{
								newItem = (item as ToolStripItem).ConvertItemToDaltedorToolStripItem();
							}

							if (newItem != null)
							{
								m_ToolStripItems.Add(newItem);
							}
						}
					}
					// dodajemy separator
					// jesli jest to separator, i na liscie do wstawienia nie ma jeszcze separatora
					// lub na dole listy nie ma juz separatora - jest to warunek, bo forma dodawania listy do kolekcji, 
					// towarzyszy najczesciej separatorowi
					else if (item is ToolStripSeparator && (((m_ToolStripItems.Count == 0) || (m_ToolStripItems.Count > 0) && !(m_ToolStripItems[m_ToolStripItems.Count - 1] is ToolStripSeparator))))
					{
						IDaltedorToolStripItem newItem;
						if (item is IDaltedorToolStripItem)
						{
							newItem = item as IDaltedorToolStripItem;
						}
						else
						{
							newItem = new DaltedorToolStripSeparator(item as ToolStripSeparator);
						}
						m_ToolStripItems.Add(newItem);
					}
				}
			}
			if (addedItems)
			{
				InvokeToolStripItemsChanged();
			}
		}

		/// <summary>
		/// Removes only IDaltedorToolStripItem instances; others are ignored, and the change is
		/// raised even when nothing was removed. A null array makes the foreach throw.
		/// </summary>
		public void RemoveToolStripItems(params object[] items)
		{
			if (this.m_ToolStripItems == null)
			{
				return;
			}

			foreach (object currentItem in items)
			{
				if (currentItem is IDaltedorToolStripItem)
				{
					m_ToolStripItems.Remove(currentItem as IDaltedorToolStripItem);
				}
			}

			InvokeToolStripItemsChanged();
		}

		/// <summary>
		/// Raises the change only when a list exists to clear.
		/// </summary>
		public void ClearToolStripItems()
		{
			if (this.m_ToolStripItems != null)
			{
				this.m_ToolStripItems.Clear();
				InvokeToolStripItemsChanged();
			}
		}

		/// <summary>
		/// An explicit location set through ChangeToolbarItemsLocation wins over the item's own
		/// location, and ExternalPreferred matches any location asked for.
		/// </summary>
		private bool ToolStripItemLocationMatches(object item, DaltedorToolStripItemLocation location)
		{
			if (m_ToolStripItemsChangedLocations != null && m_ToolStripItemsChangedLocations.ContainsKey(item))
				return m_ToolStripItemsChangedLocations[item] == location;

			// Items that do not implement IDaltedorToolStripItem count as internal only.
			IDaltedorToolStripItem daltedorToolStripItem = item as IDaltedorToolStripItem;
			if (daltedorToolStripItem == null)
				return location == DaltedorToolStripItemLocation.Internal;

			// An item with Location External matches an External request but not an Internal one.
			return daltedorToolStripItem.Location == location || daltedorToolStripItem.Location == DaltedorToolStripItemLocation.ExternalPreferred;	// preferred
		}

		#region Explicit interface implementation

		/// <summary>
		/// Parents subscribe to this event in their ControlAdded handler to re-merge this control's
		/// External items.
		/// </summary>
		public event EventHandler ToolbarItemsChanged;

		/// <summary>
		/// Raises ToolbarItemsChanged and refreshes an existing internal bar. The first bar is
		/// built by the UpdateToolStrip call in OnLoad; before that, changes only raise the event.
		/// </summary>
		protected virtual void InvokeToolStripItemsChanged()
		{
			// A change triggered while the event or UpdateToolStrip is still running returns here,
			// which ends a parent and child notification loop after one pass.
			if (m_bInvokingToolStripItemsChanged)
				return;

			try
			{
				m_bInvokingToolStripItemsChanged = true;
				if (ToolbarItemsChanged != null)
					ToolbarItemsChanged(this, EventArgs.Empty);

				// Only an existing bar is rebuilt; UpdateToolStrip may drop it, hence the null
				// check below.
				if (ToolStripExists())
					UpdateToolStrip();

				if (this.m_ToolStrip != null)
				{
					// Visibility follows only the items in m_ToolStripItems, not the standard
					// buttons.
					m_ToolStrip.Visible = m_ToolStripItems != null && m_ToolStripItems.Count > 0;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				m_bInvokingToolStripItemsChanged = false;
			}
		}

		/// <summary>
		/// Records a location override for each IDaltedorToolStripItem. Internal removes the
		/// override, so the item's own Location applies again; other kinds are ignored. The change
		/// is raised once after the loop.
		/// </summary>
		public void ChangeToolbarItemsLocation(DaltedorToolStripItemLocation newLocation, IEnumerable<object> items)
		{
			if (m_ToolStripItemsChangedLocations == null)
				m_ToolStripItemsChangedLocations = new Dictionary<object, DaltedorToolStripItemLocation>();

			foreach (object item in items)
			{
				if (item is IDaltedorToolStripItem)
				{
					// Removing the override for Internal means an ExternalPreferred item matches
					// every request again.
					if (newLocation == DaltedorToolStripItemLocation.Internal)
						m_ToolStripItemsChangedLocations.Remove(item);
					else
						m_ToolStripItemsChangedLocations[item] = newLocation;
				}
			}
			InvokeToolStripItemsChanged();
		}

		/// <summary>
		/// Applies only to items added through AddToolStripItems, not to the standard buttons.
		/// </summary>
		public void ChangeToolbarItemsLocation(DaltedorToolStripItemLocation newLocation)
		{
			ChangeToolbarItemsLocation(newLocation, m_ToolStripItems);
		}

		[Obsolete("Zamiast interfejsu IDaltedorManagedControl proszę używać klasy DaltedorManagedControl i metody ChangeToolbarItemsLocation")]
		[ObsoleteFrom("14.3.103.0")]
		public void ChangeToolStripItemsLocation(DaltedorToolStripItemLocation newLocation, IEnumerable<ToolStripItem> items)
		{}

		/// <summary>
		/// Subscribing throws NotSupportedException, so callers must use ToolbarItemsChanged;
		/// removing does nothing.
		/// </summary>
		[Obsolete("Zamiast interfejsu IDaltedorManagedControl proszę używać klasy DaltedorManagedControl i event handlera ToolbarItemsChanged")]
		[ObsoleteFrom("14.3.103.0")]
		public event EventHandler ToolStripItemsChanged { add { throw new NotSupportedException("Zalecane jest korzystanie z event handlera ToolbarItemsChanged"); } remove { } }

		#endregion

		/// <summary>
		/// Setting a location rebuilds the toolbar; the next GetToolbarItems call creates,
		/// relocates or discards the matching buttons.
		/// </summary>
		public DaltedorToolStripItemLocation SaveCancelButtonsLocation
		{
			get { return m_SaveCancelButtonsLocation; }
			set
			{
				m_SaveCancelButtonsLocation = value;
				InvokeToolStripItemsChanged();
			}
		}

		public DaltedorToolStripItemLocation AddDeleteButtonsLocation
		{
			get { return m_AddDeleteButtonsLocation; }
			set
			{
				m_AddDeleteButtonsLocation = value;
				InvokeToolStripItemsChanged();
			}
		}

		public DaltedorToolStripItemLocation SelectButtonsLocation
		{
			get { return m_SelectButtonsLocation; }
			set
			{
				m_SelectButtonsLocation = value;
				InvokeToolStripItemsChanged();
			}
		}

		public DaltedorToolStripItemLocation CopyToClipboardButtonLocation
		{
			get { return m_CopyToClipboardButtonLocation; }
			set
			{
				m_CopyToClipboardButtonLocation = value;
				InvokeToolStripItemsChanged();
			}
		}

		/// <summary>
		/// Filters the full list by location and skips separators while the result is still empty,
		/// so the result never starts with a separator. For a separator followed by Save, an
		/// Internal request gives Save alone.
		/// </summary>
		public virtual List<IDaltedorToolStripItem> GetToolbarItems(DaltedorToolStripItemLocation location)
		{
			List<IDaltedorToolStripItem> allToolStripItems = GetToolbarItems();
			List<IDaltedorToolStripItem> toolStripItems = new List<IDaltedorToolStripItem>();
			foreach (IDaltedorToolStripItem item in allToolStripItems)
			{
				// The location check consults the overrides first, so a child's items retagged
				// External by a parent drop out of the child's own internal list.
				if (ToolStripItemLocationMatches(item, location))
				{
					// od razu zapobiegamy umieszczenia seperatora na poczatek
					if (toolStripItems.Count == 0 && item is DaltedorToolStripSeparator)
					{
						continue;
					}
					toolStripItems.Add(item);
				}
			}
			return toolStripItems;
		}

		/// <summary>
		/// Builds the full ordered list: standard button groups whose location is not Internal,
		/// then the added items, then External items from direct children, numbered and sorted by
		/// Order, and finally the copy button. A group set to Internal is discarded and recreated
		/// when it becomes external again.
		/// </summary>
		public virtual List<IDaltedorToolStripItem> GetToolbarItems()
		{
			List<IDaltedorToolStripItem> toolStripItems = new List<IDaltedorToolStripItem>();

			if (this.SaveCancelButtonsLocation != DaltedorToolStripItemLocation.Internal)
			{
				if (this.m_ButtonSave == null)
				{
					this.m_ButtonSave = CreateToolStripButton(ControlsResources.Save, DaltedorStandardIcons.Save, this.SaveCancelButtonsLocation, OnButtonSave);
					this.m_ButtonCancel = CreateToolStripButton(ControlsResources.Cancel, DaltedorStandardIcons.Cancel, this.SaveCancelButtonsLocation, OnButtonCancel);
					this.m_ButtonEdit = CreateToolStripButton(ControlsResources.Edit, DaltedorStandardIcons.Edit, this.SaveCancelButtonsLocation, OnButtonEdit);
				}
				else
				{
					DaltedorToolStripButton location = this.m_ButtonSave;
					// Existing buttons keep their instances and handlers; only their location is
					// updated.
					this.m_ButtonCancel.Location = this.m_ButtonEdit.Location = SaveCancelButtonsLocation;
					location.Location = SaveCancelButtonsLocation;
				}
				//
				// ustawiamy odstępy pomiędzy przyciskami
				//
				if (toolStripItems.Count > 0)
					((IDaltedorToolStripItemExt)this.m_ButtonSave).BeginGroup = true;
				//
				// dodajemy na liste - kolejność odzaywania jest oznaczona kolejnością dodawania
				//
				toolStripItems.Add(this.m_ButtonSave);
				toolStripItems.Add(this.m_ButtonCancel);
				// The Edit button is listed only in explicit edit mode, where editing has to be
				// entered deliberately.
				if (ExplicitEditMode)
					toolStripItems.Add(this.m_ButtonEdit);
			}
			else
			{
				// Nulling the buttons makes ManageToolStripState skip them.
				this.m_ButtonSave = this.m_ButtonCancel = this.m_ButtonEdit = null;
			}

			if (this.AddDeleteButtonsLocation != DaltedorToolStripItemLocation.Internal)
			{
				if (this.m_ButtonAdd == null)
				{
					this.m_ButtonAdd = CreateToolStripButton(ControlsResources.Add, DaltedorStandardIcons.Add, this.AddDeleteButtonsLocation, OnButtonAdd);
					this.m_ButtonDelete = CreateToolStripButton(ControlsResources.Delete, DaltedorStandardIcons.Delete, this.AddDeleteButtonsLocation, OnButtonDelete);
				}
				else
				{
					this.m_ButtonAdd.Location = AddDeleteButtonsLocation;
					// Delete is optional: when m_ButtonDelete is null it is neither relocated nor
					// listed.
					if (this.m_ButtonDelete != null)
					{
						this.m_ButtonDelete.Location = AddDeleteButtonsLocation;
					}
				}
				//
				// ustawiamy odstępy pomiędzy przyciskami
				//
				if (toolStripItems.Count > 0)
					((IDaltedorToolStripItemExt)this.m_ButtonAdd).BeginGroup = true;
				//
				// dodajemy na liste - kolejność odzaywania jest oznaczona kolejnością dodawania
				//
				toolStripItems.Add(this.m_ButtonAdd);
				if (this.m_ButtonDelete != null)
					toolStripItems.Add(this.m_ButtonDelete);
			}
			else
			{
				this.m_ButtonAdd = this.m_ButtonDelete = null;
			}

			if (this.SelectButtonsLocation != DaltedorToolStripItemLocation.Internal)
			{
				if (this.m_ButtonSelectAll == null)
				{
					// These captions are literal strings rather than ControlsResources lookups.
					this.m_ButtonSelectAll = CreateToolStripButton("Wszystko", DaltedorStandardIcons.All, this.SelectButtonsLocation, OnButtonCheckAll);
					this.m_ButtonUnSelectAll = CreateToolStripButton("Nic", DaltedorStandardIcons.None, this.SelectButtonsLocation, OnButtonUnCheckAll);
					this.m_ButtonReverseSelect = CreateToolStripButton("Odwróć", DaltedorStandardIcons.Invert, this.SelectButtonsLocation, OnButtonReverseCheck);
				}
				else
				{
					DaltedorToolStripButton location = this.m_ButtonSelectAll;
					this.m_ButtonUnSelectAll.Location = this.m_ButtonReverseSelect.Location = SelectButtonsLocation;
					location.Location = SelectButtonsLocation;
				}
				//
				// ustawiamy odstępy pomiędzy przyciskami
				//
				if (toolStripItems.Count > 0)
					((IDaltedorToolStripItemExt)this.m_ButtonSelectAll).BeginGroup = true;
				//
				// dodajemy na liste - kolejność odzaywania jest oznaczona kolejnością dodawania
				//
				toolStripItems.Add(this.m_ButtonSelectAll);
				toolStripItems.Add(this.m_ButtonUnSelectAll);
				toolStripItems.Add(this.m_ButtonReverseSelect);
			}
			else
			{
				this.m_ButtonSelectAll = this.m_ButtonUnSelectAll = this.m_ButtonReverseSelect = null;
			}

			//
			// dodajemy na liste
			//
			if (m_ToolStripItems != null && this.m_ToolStripItems != null)
				toolStripItems.AddRange(this.m_ToolStripItems);
			//
			// przegladamy wszystkie kontrolki potomne
			//
			foreach (Control c in this.Controls)
			{
				// Only direct children are examined; deeper nesting is handled by each child's own
				// GetToolbarItems, which pulls its children's items first.
				DaltedorManagedControl managedControl = c as DaltedorManagedControl;

				// A non-managed child holding exactly one control is looked into one level, for
				// containers that wrap a single managed control.
				if (managedControl == null && c.Controls.Count == 1) //obsługa DaltedorUWizardControl
					foreach (var theControl in c.Controls)
					{
						managedControl = theControl as DaltedorManagedControl;
						if (managedControl != null)
							break;
					}

				if (managedControl != null)
				{
					//
					// dodajemy na liste
					//
					List<IDaltedorToolStripItem> items = managedControl.GetToolbarItems(DaltedorToolStripItemLocation.External);

					// The child's External request also returns its ExternalPreferred items, which
					// is how those items move up to the parent.
					if (items != null)
						if (items.Count > 0)
						{
							// Retagging the child's items External removes them from the child's
							// internal bar on its next rebuild, so each item is shown only once.
							managedControl.ChangeToolbarItemsLocation(DaltedorToolStripItemLocation.External, items);
							//
							// wstawiamy separator, o ile już nie istnieją żadne potomki
							// i nie tworzymy separatora, jesli nie chcemy z zewnatrz dodawac elementów
							//
							if (toolStripItems.Count > 0)
							{
								toolStripItems.Add(new DaltedorToolStripSeparator());
							}

                            // Wartości 100-200 SetPosition będzie modyfikować aby na listę była później
                            // dlaczego?
                            // Zazwyczaj wartości ustawię na pozycji SetPosition takie, które będą przed tym
                            // czym chcę. W przypadku MCD robię sobie pomiędzy "A" i "B" odpowiedni przedział
                            // Wartość "X" mogę właśnie wstawić pomiędzy różnymi formatkami. Jak już będzie jakaś
                            // wartość ustawiona to już tego nie będę ruszał. W przeciwnym razie przestawią się pozycje.
                            items.ForEach(x =>
							{
								// Child items with orders 1 to 99 move to 101 to 199, after the
								// parent's small orders; 0 and values of 100 or more stay. For
								// example 5 becomes 105. The shift is written into the item, so a
								// value already at 105 is not shifted again.
								if (x.Order > 0 && x.Order < 100)
								{
									x.Order = x.Order + 100;
								}
							});
							toolStripItems.AddRange(items);
						}
				}
			}

            // Items still at Order 0 get 1, 2, 3 and so on in list order before sorting. Save(0),
            // Cancel(0), child X(105) and Add(0) become 1, 2, 105 and 3 and sort to Save, Cancel,
            // Add, X. The numbers stay in the items, so later calls keep them, and List.Sort may
            // swap items with equal orders.
            var order = 1;
            //Żeby numer pozycji przyporządkować w kolejności listy, numeracja ma być jako ostatnia dla button'ów głównych
            //Nie mam pojęcia po co ona jest ale zostawiam.
            toolStripItems.ForEach(x =>
            {
                if (x.Order == 0)
                {
                    x.Order = order++;
                }
            });
            //Sortuję na końcu wszystkie według nowo nadanej pozycji.
            toolStripItems.Sort((x, y) => {
            	return x.Order.CompareTo(y.Order);
            });

			// Appended after the sort, so the copy button always ends the list.
			AppendCopyToClipboardItems(toolStripItems);
			

			return toolStripItems;
		}

		[Obsolete("Zalecane jest korzystanie z metody GetBarItems")]
		[ObsoleteFrom("14.3.103.0")]
		public virtual List<System.Windows.Forms.ToolStripItem> GetToolStripItems(DaltedorToolStripItemLocation location)
		{
			// An Internal request gives null and any other request an empty list.
			if (location == DaltedorToolStripItemLocation.Internal)
				return null;

			return GetToolStripItems();
		}

		[Obsolete("Zalecane jest korzystanie z metody GetBarItems")]
		[ObsoleteFrom("14.3.103.0")]
		public virtual List<System.Windows.Forms.ToolStripItem> GetToolStripItems()
		{
			return new List<System.Windows.Forms.ToolStripItem>();
		}

		/// <summary>
		/// Refreshes the nearest managed ancestor first, which in turn refreshes its own ancestors,
		/// and then this control's button states.
		/// </summary>
		public virtual void ManageToolStripState()
		{
			// The walk stops at the first managed ancestor, since that call continues upward
			// itself.
			for (Control p = this.Parent; p != null; p = p.Parent)
			{
				DaltedorManagedControl managedControl = p as DaltedorManagedControl;
				if (managedControl != null)
				{
					managedControl.ManageToolStripState();
					break;
				}
			}

			String reason = null;
            // Changes count only while editable; Edited alone makes IsDataChanged true through the
            // override below.
            var isDataChanged = IsDataChanged(null) && Editable;
			
			// Only an explicit AlwaysEditable setting takes this branch; Default and
			// ExplicitEditMode take the other one. Here Save and Cancel follow pending changes,
			// Edit is hidden and the selection buttons are always enabled.
			if (m_EditMode == EditModeType.AlwaysEditable)
			{
				if (this.m_ButtonCancel != null)
				{
					this.m_ButtonCancel.Enabled = isDataChanged;
					this.m_ButtonSave.Enabled = isDataChanged;
					this.m_ButtonEdit.Visible = false;
				}

				if (this.m_ButtonSelectAll != null)
				{
					this.m_ButtonSelectAll.Enabled = this.m_ButtonReverseSelect.Enabled = this.m_ButtonUnSelectAll.Enabled = true;
				}
			}
			else
			{
				// Save needs pending changes, Cancel needs edit mode, and Edit needs the control
				// to be not editable and MayEdit to agree.
				if (this.m_ButtonCancel != null)
				{
					this.m_ButtonSave.Enabled = isDataChanged;
					this.m_ButtonCancel.Enabled = Editable;
					this.m_ButtonEdit.Enabled = !Editable && MayEdit(out reason);
					// Without a refusal reason the tooltip is the caption without its mnemonic
					// ampersand, so "&Edit" becomes "Edit".
					m_ButtonEdit.ToolTipText = string.IsNullOrEmpty(reason) ? m_ButtonEdit.Caption.Replace("&", "") : reason;
				}

				if (this.m_ButtonSelectAll != null)
				{
					this.m_ButtonSelectAll.Enabled = this.m_ButtonReverseSelect.Enabled = this.m_ButtonUnSelectAll.Enabled = Editable;
				}
			}

			if (this.m_ButtonAdd != null)
			{
				// reason is overwritten by each May* call, so every tooltip shows its own check's
				// message.
				this.m_ButtonAdd.Enabled = MayAdd(out reason);
				m_ButtonAdd.ToolTipText = string.IsNullOrEmpty(reason) ? m_ButtonAdd.Caption.Replace("&", "") : reason;
			}
            
			if (this.m_ButtonDelete != null)
			{
				this.m_ButtonDelete.Enabled = MayDelete(out reason);
				m_ButtonDelete.ToolTipText = string.IsNullOrEmpty(reason) ? m_ButtonDelete.Caption.Replace("&", "") : reason;
			}
			
			// For bar items of module commands, EnableByMayUse takes precedence over
			// EnableByMayEdit; with neither set, Enabled is left as it is.
			if (m_ModulesCommands != null)
			{
				foreach (IControlCommand contrCommand in m_ModulesCommands)
				{
					if (contrCommand.ToolStripItem is BarItem)
					{
						BarItem barItem = contrCommand.ToolStripItem as BarItem;
						if (contrCommand.EnableByMayUse)
						{
							barItem.Enabled = MayUse(out reason);
						}
						else if (contrCommand.EnableByMayEdit)
						{
							barItem.Enabled = MayEdit(out reason);
						}
					}
				}
			}

			// Applies the same MostRecentlyUsed reset as UpdateToolStrip to every bar of the
			// manager.
			foreach (Bar bar in this.barManager.Bars)
			{
				foreach (LinkPersistInfo persistInfo in bar.LinksPersistInfo)
				{
					persistInfo.MostRecentlyUsed = false;
				}
				foreach (BarItemLink link in bar.ItemLinks)
				{
					link.MostRecentlyUsed = false;
				}
			}
		}

		/// <summary>
		/// The selection buttons act only when a derived class has set m_CheckListSelector, and
		/// they refresh the button states afterwards.
		/// </summary>
		private void OnButtonCheckAll(Object sender, EventArgs e)
		{
			if (m_CheckListSelector != null)
			{
				this.m_CheckListSelector.SelectAll();
				ManageToolStripState();
			}
		}

		private void OnButtonUnCheckAll(Object sender, EventArgs e)
		{
			if (m_CheckListSelector != null)
			{
				this.m_CheckListSelector.UnselectAll();
				ManageToolStripState();
			}
		}

		private void OnButtonReverseCheck(Object sender, EventArgs e)
		{
			if (m_CheckListSelector != null)
			{
				this.m_CheckListSelector.InvertSelection();
				ManageToolStripState();
			}
		}

		private void OnButtonCopyToClipboard(Object sender, EventArgs e)
		{
			CopyToClipboard();
		}

		/// <summary>
		/// EndEditEvent is raised only when SaveChanges does not throw. On failure the message is
		/// built from the user-info lines of errored results two levels below the top result, and
		/// the original cursor is restored in every case.
		/// </summary>
		private void OnButtonSave(Object sender, EventArgs e)
		{
			CResult result = CResult.New(ControlsResources.WriteData);

			Cursor currentCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// Ending the edit after a successful save lets EndEditEvent listeners see saved
				// data.
				SaveChanges();
                InvokeEndEdit();
			}
			catch (Exception exc)
			{
				result.Add(exc);
				string msg = string.Empty;
				// The first level holds the added exception's results; only their error-state
				// children contribute lines.
				foreach (var res in result.Subresults)
				{
					foreach (var res1 in res.Subresults)
					{
						if (res1.State == EResultStatus.error)
						{
							foreach (string l in res1.GetUsersInfos("\n"))
							{
								msg += l;
							}
						}
					}
				}
				UserInteraction.ShowErrorMessage(msg);
			}
			finally
			{
				this.Cursor = currentCursor;
			}
		}

		/// <summary>
		/// Failures go through HandleResult instead of a hand-built message.
		/// </summary>
		private void OnButtonCancel(Object sender, EventArgs e)
		{
			CResult result = CResult.New(ControlsResources.CancelChanges);

			Cursor currentCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				CancelChanges();
			}
			catch (Exception exc)
			{
				result.Add(exc);
				HandleResult(result);
			}
			finally
			{
				this.Cursor = currentCursor;
			}
		}

		/// <summary>
		/// Unlike the other handlers, it keeps the current cursor while entering edit mode.
		/// </summary>
		private void OnButtonEdit(Object sender, EventArgs e)
		{
			CResult result = CResult.New(ControlsResources.EditData);

			try
			{
				EnterEditMode();
			}
			catch (Exception exc)
			{
				result.Add(exc);
				HandleResult(result);
			}
		}

		/// <summary>
		/// Runs OnAddNewRow with a wait cursor; its boolean result is not used here.
		/// </summary>
		private void OnButtonAdd(Object sender, EventArgs e)
		{
			CResult result = CResult.New(ControlsResources.AddNewData);

			Cursor currentCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				OnAddNewRow();
			}
			catch (Exception exc)
			{
				result.Add(exc);
				HandleResult(result);
			}
			finally
			{
				this.Cursor = currentCursor;
			}
		}

		private void OnButtonDelete(Object sender, EventArgs e)
		{
			CResult result = CResult.New(ControlsResources.DeleteData);

			Cursor currentCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				OnDeleteRow();
			}
			catch (Exception exc)
			{
				result.Add(exc);
				HandleResult(result);
			}
			finally
			{
				this.Cursor = currentCursor;
			}
		}

		#endregion

		#region Text search functions

		private ImageList imageList;
		/// <summary>
		/// The same list is also given to barManager.Images, so bar item image indexes resolve
		/// against it.
		/// </summary>
		public ImageList ImageList
		{
			get { return imageList; }
			set
			{
				if (imageList != value)
					this.barManager.Images = imageList = value;
			}
		}

		private int imageIndex;
		public int ImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; }
		}

		private string imageKey;
		public string ImageKey
		{
			get { return imageKey; }
			set { imageKey = value; }
		}

		private Icon icon;
		public Icon Icon
		{
			get { return icon; }
			set { icon = value; }
		}

		/// <summary>
		/// Tries ImageList[ImageIndex], then the Icon converted to a bitmap, then ImageKey in the
		/// 16-pixel standard icon list, and returns the first success or null. Lookup errors are
		/// swallowed.
		/// </summary>
		public Image Image
		{
			get
			{
				Image image = null;
				if (image == null && this.ImageList != null)
				{
					try
					{
						image = this.ImageList.Images[this.ImageIndex];
					}
					catch { }
				}
				if (image == null && this.Icon != null)
				{
					image = this.Icon.ToBitmap();
				}
				if (image == null && this.ImageKey != null)
				{
					ImageList list = Lorvomex.Common.Resources.FResources.GetImageList(typeof(DaltedorStandardIcons), 16);
					if (list != null)
					{
						try
						{
							image = list.Images[this.ImageKey];
						}
						catch
						{
						}
					}
				}
				return image;
			}
		}

		/// <summary>
		/// Null until CreateSearchToolStrip has created the search control.
		/// </summary>
		protected TextSearchItem TextSearchItem
		{
			get
			{
				if (search == null)
					return null;

				return search.TextSearchItem;
			}
		}

		/// <summary>
		/// Wraps a new search control in a top-docked panel and routes its StartNewSearch to
		/// StartSearch. Each call creates a new panel, so calling twice adds a second one and
		/// replaces search. Exceptions are swallowed, but layout is resumed and the button state
		/// refreshed.
		/// </summary>
		public void CreateSearchToolStrip(Boolean showPrevNextButtons, TextSearchField[] searchFields, String nullText,
										  String parentWindowId)
		{
			try
			{
				this.SuspendLayout();

				DaltedorPanel panel = new DaltedorPanel();
				search = new DaltedorTextSearchControl(searchFields, nullText);
				search.ParentWindowId = parentWindowId;
				search.StartNewSearch += StartSearch;
				search.Dock = DockStyle.Fill;
				// The panel is 2 pixels taller than the search control.
				panel.Size = new Size(search.Width, search.Height + 2);
				panel.Dock = DockStyle.Top;
				panel.Controls.Add(search);
				if (!this.Controls.Contains(panel))
				{
					this.Controls.Add(panel);
				}
			}
			catch
			{
			}
			finally
			{
				this.ResumeLayout(true);
				ManageToolStripState();
			}
		}

		/// <summary>
		/// Ctrl+S focuses the search box when one exists; other keys go to the base handler.
		/// </summary>
		protected override bool HandleKeyboardShortcut(KeyEventArgs e)
		{
			if (e.KeyData.Equals((Keys.S | Keys.Control)) && HasSearchToolStrip())
			{
				search.ActivateSearchControl();
				return true;
			}
			return base.HandleKeyboardShortcut(e);
		}

		public bool HasSearchToolStrip()
		{
			return search != null;
		}

		/// <summary>
		/// Reads data asynchronously with the search item as a parameter and returns the new result
		/// whatever ReadDataHR does.
		/// </summary>
		private IResult StartSearch(object sender, SearchEventArgs e)
		{
			CResult result = new CResult("StartSearch");

			ReadDataParameters p = new ReadDataParameters();
			p.Add("SearchItem", e.TextSearchItem);
			p.Add("Async", true);
			ReadDataHR(p);

			return result;
		}

		#endregion

		/// <summary>
		/// Checks whether adding may proceed: MayAdd, then committing the open editor, then
		/// confirming that pending changes may be dropped. Derived overrides call this and add the
		/// row only on true.
		/// </summary>
		public virtual bool OnAddNewRow()
		{
			string outMsg;
			if (!MayAdd(out outMsg))
			{
				return false;
			}

			EndEditor();

			if (IsDataChanged(null) && !AllowProceedWithDataChanges())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same checks as OnAddNewRow using MayDelete, followed by the optional delete
		/// confirmation.
		/// </summary>
		public virtual bool OnDeleteRow()
		{
			string outMsg;
			if (!MayDelete(out outMsg))
			{
				return false;
			}

			EndEditor();

			if (IsDataChanged(null) && !AllowProceedWithDataChanges())
			{
				return false;
			}

			if (!AskMayDelete())
				return false;
			return true;
		}

		private string mayDeleteCurrRowText = ControlsResources.MayDeleteCurrentRow;
		protected string MayDeleteCurrRowText
		{
			get { return mayDeleteCurrRowText; }
			set { mayDeleteCurrRowText = value; }
		}

		private string mayDeleteCurrRowTitle = ControlsResources.DeletingItem;
		protected string MayDeleteCurrRowTitle
		{
			get { return mayDeleteCurrRowTitle; }
			set { mayDeleteCurrRowTitle = value; }
		}
		private bool stdAskForDelete;
		protected bool StdAskForDelete
		{
			get { return stdAskForDelete; }
			set { stdAskForDelete = value; }
		}
		/// <summary>
		/// Asks only when StdAskForDelete is set; Yes or OK proceeds, and a failing dialog counts
		/// as refusal. With asking off it returns true.
		/// </summary>
		protected virtual bool AskMayDelete()
		{
			try
			{
				if (this.StdAskForDelete)
				{
					InteractionType interactionType = InteractionType.Question;
					InteractionResult interactionResult = InteractionResult.Yes;
					PossibleInteractions possibleInteractions = PossibleInteractions.YesNo;
					interactionResult = UserInteraction.ShowMessage(mayDeleteCurrRowText,
						mayDeleteCurrRowTitle, possibleInteractions, interactionType);
					return interactionResult == InteractionResult.OK || interactionResult == InteractionResult.Yes;
				}
			}
			catch { return false; }

			return true;
		}

		/// <summary>
		/// Leaves an untouched edit session before creating data and enters edit mode when creation
		/// succeeds.
		/// </summary>
		public override IResult NewData(NewDataParameters newDataParams)
		{
			EndEditor();
			if (Editable && !Edited && !IsDataChanged(null))
				ExitEditMode();
			IResult r = base.NewData(newDataParams);
			if (r.Success)
				EnterEditMode();
			return r;
		}

		/// <summary>
		/// Leaves an untouched edit session before reading and refreshes button state afterwards,
		/// whatever the result.
		/// </summary>
		public override IResult ReadData(ReadDataParameters readParams)
		{
			EndEditor();
			if (Editable && !Edited && !IsDataChanged(null))
				ExitEditMode();
			IResult r = base.ReadData(readParams);
			ManageToolStripState();
			return r;
		}

		public override IResult ValidateData(ValidateDataParameters validateParams)
		{
			EndEditor();
			return base.ValidateData(validateParams);
		}

		/// <summary>
		/// Commits the open editor first, so the write includes the last typed value, and leaves
		/// edit mode on success.
		/// </summary>
		public override IResult WriteData(WriteDataParameters writeParams)
		{
			EndEditor();
			IResult r = base.WriteData(writeParams);
			if (r.Success)
				ExitEditMode();
			return r;
		}

		/// <summary>
		/// Discards the open editor's value before the base cancel and leaves edit mode on success.
		/// </summary>
		public override IResult CancelChanges(CancelChangesParameters cancelParams)
		{
			CancelEditor();
			IResult r = base.CancelChanges(cancelParams);
			if (r.Success)
			{
				ExitEditMode();
			}
			return r;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool DeepSearchEnterEditMode
		{
			get { return m_DeepSearchEnterEditMode; }
			set { m_DeepSearchEnterEditMode = value; }
		}

		/// <summary>
		/// Returns true at once when already editable, which is always the case in implicit mode.
		/// Otherwise MayEdit and the Edit event may refuse, and on success edit mode spreads to
		/// child controls and, with internal save/cancel buttons, to the nearest managed ancestor.
		/// </summary>
		public virtual bool EnterEditMode()
		{
			if (Edited || Editable)
				return true;

			String reason;
			if (!MayEdit(out reason))
				return false;

			if (!InvokeEdit())
				return false;

			// Implicit controls are already editable, so only explicit mode sets the flag.
			if (ExplicitEditMode)
			{
				Editable = true;
			}
			
			this.Focus();
			EnterFirstEditableField();	// it's done before the rest, because the rest causes each child toolstrip to repaint

			ManageToolStripState();

			// Direct managed children that are not editable enter edit mode as well.
			if (this.Controls != null)
			{
				foreach (Control c in this.Controls)
				{
					if (c is DaltedorManagedControl)
					{
						if (!(c as DaltedorManagedControl).Editable)
                            (c as DaltedorManagedControl).EnterEditMode();
					}
					else if (DeepSearchEnterEditMode)
					{
						// With DeepSearchEnterEditMode, managed controls up to two levels inside
						// non-managed containers are also switched.
						foreach (Control c1 in c.Controls)
						{
							if (c1 is DaltedorManagedControl)
							{
								if (!(c1 as DaltedorManagedControl).Editable)
                                    (c1 as DaltedorManagedControl).EnterEditMode();
							}
							else // poziom głębiej
							{
								foreach (Control c2 in c1.Controls)
								{
									if ((c2 is DaltedorManagedControl) && !(c2 as DaltedorManagedControl).Editable)
                                        (c2 as DaltedorManagedControl).EnterEditMode();
								}
							}
						}
					}
				}
			}

			// Internal save/cancel buttons are shown by the parent's toolbar, so the parent has to
			// be in edit mode for them to work.
			if (SaveCancelButtonsLocation == DaltedorToolStripItemLocation.Internal)
			{
				DaltedorManagedControl parentAsDaltedorManagedControl = FindParentManagedControl(Parent) as DaltedorManagedControl;
				if (parentAsDaltedorManagedControl != null && !parentAsDaltedorManagedControl.Editable)
					parentAsDaltedorManagedControl.EnterEditMode();
			}
			return true;
		}

		/// <summary>
		/// Returns c itself when it is managed, otherwise the nearest managed ancestor, or null.
		/// </summary>
		private Control FindParentManagedControl(Control c)
		{
			if (c == null)
				return null;

			if (c is DaltedorManagedControl)
				return c;

			if (c.Parent != null)
				return FindParentManagedControl(c.Parent);

			return null;
		}

		/// <summary>
		/// Only acts while editable. Implicit controls stay editable; only Edited is cleared and
		/// the buttons refreshed.
		/// </summary>
		public virtual void ExitEditMode()
		{
			if (Editable)
			{
				if (ExplicitEditMode)
				{
					Editable = false;
				}
				
				Edited = false;

				ManageToolStripState();
			}
		}

		private bool m_bReadOnly;
		public bool ReadOnly
		{
			get { return m_bReadOnly; }
			set { m_bReadOnly = value; }
		}

		public virtual bool MayEditLocal(out string outMsg)
		{
			outMsg = null;
			return !ReadOnly;
		}

		/// <summary>
		/// These defaults return !ReadOnly with no message, except MayUse, which always allows;
		/// overrides may return a reason, which ManageToolStripState shows as a tooltip.
		/// </summary>
		public virtual bool MayEdit(out string outMsg)
		{
			outMsg = null;
			return !ReadOnly;
		}

		public virtual bool MayDelete(out string outMsg)
		{
			outMsg = null;
			return !ReadOnly;
		}

		public virtual bool MayAdd(out string outMsg)
		{
			outMsg = null;
			return !ReadOnly;
		}

		/// <summary>
		/// Used only for module commands marked EnableByMayUse.
		/// </summary>
		public virtual bool MayUse(out string outMsg)
		{
			outMsg = null;
			return true;
		}

		/// <summary>
		/// A control whose Edited flag is set reports changes even when the base sees none.
		/// </summary>
		public override bool IsDataChanged(IsDataChangedParameters isChangedParams)
		{
			return Edited || base.IsDataChanged(isChangedParams);
		}

		/// <summary>
		/// Editor hooks for derived classes: cancel discards and end commits the cell being edited;
		/// the base does nothing.
		/// </summary>
		protected virtual void CancelEditor()
		{
		}

		protected virtual void EndEditor()
		{
		}

		protected virtual void RefreshView()
		{
		}

		protected virtual void EnterFirstEditableField()
		{
		}

		protected virtual bool Edited
		{
			get { return m_bEdited; }
			set { m_bEdited = value; }
		}

		/// <summary>
		/// Read-only state as seen by the toolbar; only this class and derived ones can change it.
		/// </summary>
		public virtual bool Editable
		{
			get { return m_bEditable; }
			protected set { m_bEditable = value; }
		}

		/// <summary>
		/// Setting the mode resets Editable to the opposite of ExplicitEditMode: implicit becomes
		/// editable and explicit becomes read-only without saving. The toolbar is then rebuilt.
		/// </summary>
		[DefaultValue(typeof(EditModeType), "EditModeType.Default")]
		[Description("Tryb edycji")]
		public virtual EditModeType EditMode
		{
			get { return m_EditMode; }
			set
			{
				m_EditMode = value;
				Editable = !ExplicitEditMode;
				InvokeToolStripItemsChanged();
			}
		}

		[Browsable(false)]
		public bool ExplicitEditMode
		{
			// Default takes the setting from DaltedorControlsConfig; otherwise only ExplicitEditMode
			// means explicit.
			get { return EditMode == EditModeType.Default ? DaltedorControlsConfig.ExplicitEditMode : EditMode == EditModeType.ExplicitEditMode; }
			// True selects ExplicitEditMode and false selects AlwaysEditable; only ResetEditMode
			// returns to Default.
			set { EditMode = value ? EditModeType.ExplicitEditMode : EditModeType.AlwaysEditable; }
		}

		public void ResetEditMode()
		{
			EditMode = EditModeType.Default;
		}

		public event CancelEventHandler Edit;
		/// <summary>
		/// Any Edit handler that sets Cancel, or that throws, refuses entry into edit mode.
		/// </summary>
		public virtual bool InvokeEdit()
		{
			try
			{
				if (Edit != null)
				{
					System.ComponentModel.CancelEventArgs ea = new System.ComponentModel.CancelEventArgs();
					Edit(this, ea);
					if (ea.Cancel)
						return false;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

        public event EventHandler EndEditEvent;
        /// <summary>
        /// Raised after a successful save through the Save button.
        /// </summary>
        public virtual void InvokeEndEdit()
        {
            if (EndEditEvent != null)
            {
                var ea = new EventArgs();
                EndEditEvent(this, ea);
            }
		}

		/// <summary>
		/// Setting a menu converts it to a DevExpress popup menu attached through barManager, after
		/// clearing the previous popup's links.
		/// </summary>
		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{
				return base.ContextMenuStrip;
			}
			set
			{
				this.managedPopupMenu.ClearLinks();
				this.managedPopupMenu = value.ConvertContextMenuStripToPopupMenu(this.barManager);
				this.barManager.SetPopupContextMenu(this, this.managedPopupMenu);
			}
		}

		#region Class implementation

		/// <summary>
		/// Returns null when AddParametersForDataSupplier fails, so callers must check for null.
		/// </summary>
		public virtual DataSupplierParameters PrepareDataSupplierParameters()
		{
			DataSupplierParameters dataSupplParams = new DataSupplierParameters();
			if (!AddParametersForDataSupplier(dataSupplParams).Success)
				return null;
			return dataSupplParams;
		}

		#endregion

		/// <summary>
		/// Detaches OnModuleCommand from the commands' bar items before disposing the designer
		/// components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_ModulesCommands != null)
				{
					foreach (var commandItem in m_ModulesCommands)
					{
						if (commandItem.ToolStripItem is BarItem)
						{
							(commandItem.ToolStripItem as BarItem).ItemClick -= OnModuleCommand;
						}
					}
				}

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer setup: the popup menu is bound to barManager, the bar manager of the base
		/// control.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.managedPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.managedPopupMenu)).BeginInit();
			this.SuspendLayout();
            // 
			// managedPopupMenu
            // 
			this.managedPopupMenu.Manager = this.barManager;
			this.managedPopupMenu.Name = "managedPopupMenu";
            // 
			// DaltedorManagedControl
            // 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "DaltedorManagedControl";
			this.Size = new System.Drawing.Size(285, 279);

			((System.ComponentModel.ISupportInitialize)(this.managedPopupMenu)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Default makes ExplicitEditMode follow DaltedorControlsConfig until a mode is set.
		/// </summary>
		private EditModeType m_EditMode = EditModeType.Default;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Holds only items passed to AddToolStripItems; standard buttons and child items are
		/// merged in by GetToolbarItems.
		/// </summary>
		protected List<IDaltedorToolStripItem> m_ToolStripItems = new List<IDaltedorToolStripItem>();

		/// <summary>
		/// The internal bar; null while there are no internal items.
		/// </summary>
		protected DevExpress.XtraBars.Bar m_ToolStrip;
		protected DevExpress.XtraBars.Bar m_SearchToolStrip;

		//--- private data ---
		protected internal IControlCommand[] m_ModulesCommands = null;

		/// <summary>
		/// Internal by default, so no copy button appears until the location is changed and copying
		/// is allowed.
		/// </summary>
		private DaltedorToolStripItemLocation m_CopyToClipboardButtonLocation = DaltedorToolStripItemLocation.Internal;
		/// <summary>
		/// Location overrides keyed by item reference; they are consulted before an item's own
		/// Location.
		/// </summary>
		private Dictionary<object, DaltedorToolStripItemLocation> m_ToolStripItemsChangedLocations;
		/// <summary>
		/// Re-entry flag for InvokeToolStripItemsChanged.
		/// </summary>
		private bool m_bInvokingToolStripItemsChanged;
		private DaltedorToolStripItemLocation m_SaveCancelButtonsLocation;
		private DaltedorToolStripItemLocation m_AddDeleteButtonsLocation;
		private DaltedorToolStripItemLocation m_SelectButtonsLocation;
		/// <summary>
		/// Set by derived classes that show a check list; the selection buttons do nothing while it
		/// is null.
		/// </summary>
		protected ICheckListSelector m_CheckListSelector;

		/// <summary>
		/// Standard buttons are created by GetToolbarItems and are null while their group's
		/// location is Internal.
		/// </summary>
		protected DaltedorToolStripButton m_ButtonSave;
		protected DaltedorToolStripButton m_ButtonCancel;
		protected DaltedorToolStripButton m_ButtonEdit;
		protected DaltedorToolStripButton m_ButtonAdd;
		protected DaltedorToolStripButton m_ButtonDelete;
		protected DaltedorToolStripButton m_ButtonSelectAll;
		protected DaltedorToolStripButton m_ButtonUnSelectAll;
		protected DaltedorToolStripButton m_ButtonReverseSelect;
		protected DaltedorToolStripButton m_ButtonCopyToClipboard;
		protected DaltedorToolStripButton m_ReportButton;

		/// <summary>
		/// Search control created by CreateSearchToolStrip; HasSearchToolStrip tests it for null.
		/// </summary>
		private DaltedorTextSearchControl search;

		/// <summary>
		/// Enables the two-level search for managed controls inside non-managed containers in
		/// EnterEditMode.
		/// </summary>
		bool m_DeepSearchEnterEditMode;

		//--- edit mode ---

		protected bool m_bEdited;
		/// <summary>
		/// Backing fields for Edited and Editable, which ManageToolStripState and the edit-mode
		/// methods read.
		/// </summary>
		protected bool m_bEditable;

		private DevExpress.XtraBars.PopupMenu managedPopupMenu;
	}
}
