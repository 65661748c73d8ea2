/*
 * Shows an operation's progress in a tool window with optional pause and stop buttons. Their
 * clicks only toggle flags that callers can poll through Pause, Resume and Stop. Progress events
 * raised before the form loads can be passed in a queue. On Load they are replayed, and only then
 * is the progress control told to subscribe for further changes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using ProgressChangedEventArgs = Lorvomex.Common.Defs.ProgressChangedEventArgs;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Lorvomex.Common.UI.Controls {

	public partial class OperationProgressBarForm : DaltedorForm {
		private Queue<ProgressChangedEventArgs> changes;
		public OperationProgressBarForm(string name, bool withPauseAndStop) : this(name, withPauseAndStop, null) {
		}

		public OperationProgressBarForm(string name, bool withPauseAndStop, Queue<ProgressChangedEventArgs> changes) {
			InitializeComponent();
			// When pause and stop are offered, closing stays disabled until stop is clicked or
			// CanClose is set.
			pauseButton.Visible = stopButton.Visible = withPauseAndStop;
			closeButton.Enabled = !withPauseAndStop;
			operationProgressBarControl1.ExpandChanged += new ExpandChangedEventHandler(ExpandChanged);
			operationProgressBarControl1.Label = this.Text = name;
			this.changes = changes;
		}

		internal OperationProgressBarControl ProgressBarControl {
			get {
				return operationProgressBarControl1;
			}
		}

		private void _Load(object sender, EventArgs e) {
			if (changes != null) {
				// Only each Dequeue is locked; Count is read outside the lock.
				while (changes.Count > 0) {
					ProgressChangedEventArgs args = null;
					lock (changes) {
						args = changes.Dequeue();
					}
					if (args != null) {
						OperationProgressScope_ProgressChanged(args);
					}
				}
				operationProgressBarControl1.Subscribe = true;
			}
		}

		public void ExpandChanged(object sender, ExpandedEventArgs e) {
			if (e.Expanded) {
				this.Height = 400;
			} else {
				this.Height = 180;
			}
		}

		public override Lorvomex.Common.Defs.ParametrizationLevel ParametrizationLevel {
			get {
				return Lorvomex.Common.Defs.ParametrizationLevel.PerClass;
			}
		}


		public void OperationProgressScope_ProgressChanged(ProgressChangedEventArgs args) {
			operationProgressBarControl1.OperationProgressScope_ProgressChanged(this, args);
		}


		private void button1_Click(object sender, EventArgs e) {
			Close();
		}

		private bool pause;
		public bool Pause {
			get {
				return pause;
			}
		}

		private bool resume;

		public bool Resume {
			get {
				return resume;
			}
		}

		private void pauseButton_Click(object sender, EventArgs e) {
			pause = !pause;
			// Before the first click both flags are false; after it, Resume is always the opposite
			// of Pause.
			resume = !pause;
			if (pause) {
				pauseButton.Text = "Wznów";
			} else {
				pauseButton.Text = "Wstrzymaj";
			}
		}

		private bool stop;
		public bool Stop {
			get {
				return stop;
			}
		}

		private void stopButton_Click(object sender, EventArgs e) {
			// Stop is never reset. Once it is set, pause and stop stay disabled and closing is
			// allowed.
			stop = true;
			stopButton.Enabled = pauseButton.Enabled = false;
			closeButton.Enabled = true;
		}

		internal bool CanClose {
			// Invoke runs the change on the form's UI thread and blocks until it finishes, so this
			// can be set from a worker thread. CanStop does not marshal this way.
			set { this.Invoke(new _CanCLoseDeleg(_CanClose), value); }
		}

		private void _CanClose(bool can) {
			closeButton.Enabled = can;
			stopButton.Enabled = pauseButton.Enabled = !can;
		}

		internal bool CanStop {
			set {
				pauseButton.Visible = stopButton.Visible = value;
			}
		}

		private delegate void _CanCLoseDeleg(bool can);
	}
}
