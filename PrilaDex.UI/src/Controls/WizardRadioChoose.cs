/*
 * Shows a captioned group of radio buttons built from a key-to-text dictionary and reports the key
 * of each newly checked button through a callback. Array slots and vertical positions come
 * straight from the keys. The four-argument constructor also hooks the control's Layout event.
 * There, a visibility callback hides buttons by key and first moves the check off a hidden checked
 * button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PrilaDex.UI.Controls
{
	public partial class WizardRadioChoose : UserControl
	{
		/// <summary>
		/// Indexed by dictionary key; slots for absent keys stay null.
		/// </summary>
		private RadioButton[] radioButtons;
		private NotifyEventHandler<int> _notify;
		private ReturnEventHandler<bool, int> _returnVisibleValues;
		/// <summary>
		/// Caps the number of entries and, through the array size, the key values, which must lie
		/// in 0..9.
		/// </summary>
		private static int MAX_RADIO_BUTTONS = 10;

		public WizardRadioChoose()
		{
			InitializeComponent();
		}

		internal WizardRadioChoose(string text, Dictionary<int, string> radios, NotifyEventHandler<int> notifyHandler)
			: this()
		{
			_notify = notifyHandler;
			grpMain.Text = text;

			radioButtons = new RadioButton[MAX_RADIO_BUTTONS];
			// Exceeding the cap throws before any button is created.
			if (radios.Count > MAX_RADIO_BUTTONS)
				throw new Exception("Przekroczona maksymalna liczba kontrolek RadioButtons.");

			foreach (var item in radios)
			{
				radioButtons[item.Key] = new RadioButton();
				radioButtons[item.Key].AutoSize = true;
				radioButtons[item.Key].TabIndex = this.Controls.Count + 1;
				radioButtons[item.Key].TabStop = true;
				radioButtons[item.Key].Text = item.Value;
				radioButtons[item.Key].Tag = item.Key.ToString();
				// Each key gets its own 20-pixel row: key 0 at y=20, key 3 at y=80.
				radioButtons[item.Key].Location = new System.Drawing.Point(8, 20 + item.Key * 20);
				radioButtons[item.Key].Size = new System.Drawing.Size(100, 20);
				radioButtons[item.Key].CheckedChanged += new System.EventHandler(radioButton_CheckedChanged);
				// Key 0 starts checked, and with no key 0 nothing is preselected. The handler is
				// already attached, so _notify receives 0 during construction.
				if (item.Key == 0)
					radioButtons[item.Key].Checked = true;
				grpMain.Controls.Add(radioButtons[item.Key]);
			}
		}

		internal WizardRadioChoose(string text, Dictionary<int, string> radios, NotifyEventHandler<int> notifyHandler, ReturnEventHandler<bool,int> returnVisibleValues)
			: this(text, radios, notifyHandler)
		{
			_returnVisibleValues = returnVisibleValues;
			this.Layout += new LayoutEventHandler(mainControlGotFocus);
		}

		void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (_notify == null)
				return;
			RadioButton radioItem = (RadioButton)sender;
			// The button being unchecked also raises CheckedChanged and is ignored; only the newly
			// checked one reports its key, read back from Tag.
			if (radioItem.Checked)
				_notify(Int32.Parse(radioItem.Tag.ToString()));
		}

		void mainControlGotFocus(object sender, EventArgs e)
		{
			if (_returnVisibleValues == null)
				return;

			// Stops at the first null slot, so keys after a gap are never visited. A hidden
			// checked button passes the check to the next slot when it exists; for example, hiding
			// checked key 1 of keys 0..2 checks key 2, which is then handled on its own turn.
			for (int i = 0; i < radioButtons.GetLength(0); i++)
			{
				if (radioButtons[i] == null)
					return;
				bool visibled = _returnVisibleValues(i);
				if(radioButtons[i].Checked && !visibled)
				{
					// Jeżeli wybrana jest kontrolka Checked, a funkcja zwraca false to ustawiamy następna lub poprzednia kontrolkę jako Checked
					if (i + 1 < radioButtons.Length && radioButtons[i + 1] != null)
					{
						radioButtons[i + 1].Checked = true;
					}
					else
					{
						// The last button goes back to the nearest earlier button that stays
						// visible; with none, the selection is left where it is.
						for (int j = i - 1; j >= 0; j--)
						{
							if (_returnVisibleValues(j))
							{
								radioButtons[j].Checked = true;
								break;
							}
						}
					}
				}
				radioButtons[i].Visible = visibled;
			}
		}
	}
}
