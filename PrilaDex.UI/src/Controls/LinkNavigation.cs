/*
 * Stores named groups of ILinkElement in _groups and builds controls only when Perform runs, so
 * callers add or clear groups first and then call Perform. Perform rebuilds the scrolling top-down
 * panel from scratch, adding a bold header label for each group followed by a LinkLabel for each
 * of its links. Each LinkLabel keeps its link in Tag, and a click calls that link's Perform.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrilaDex.UI.Controls
{
    /// <summary>Kontrolka nawigacji złożonej z grup linków</summary>
    public class LinkNavigation : UserControl
    {
        #region Fields

        /// <summary>
        /// A list of pairs rather than a dictionary: groups keep their insertion order, and
        /// repeated group names are allowed.
        /// </summary>
        private List<KeyValuePair<string, List<ILinkElement>>> _groups = new List<KeyValuePair<string, List<ILinkElement>>>();
        private FlowLayoutPanel pnlMain;
        private IContainer components = null;

        #endregion Fields

        #region Constructors

        public LinkNavigation()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
        }

        #endregion Constructors

        #region Operations

        /// <summary>Dodaje grupę linków (umieszczaną w kontrolce przez <see cref="Perform"/>)</summary>
        /// <param name="groupName">Nagłówek grupy</param>
        /// <param name="links">Linki grupy</param>
        public void AddNavigationGroup(string groupName, IEnumerable<ILinkElement> links)
        {
            // The links are copied now, so later changes to the caller's sequence do not appear in
            // the group.
            _groups.Add(new KeyValuePair<string, List<ILinkElement>>(groupName, new List<ILinkElement>(links)));
        }

        /// <summary>Usuwa wszystkie grupy linków</summary>
        public void ClearGroups()
        {
            // The labels already shown stay in the panel until the next Perform rebuilds it.
            _groups.Clear();
        }

        /// <summary>Umieszcza grupy linków w kontrolce</summary>
        public void Perform()
        {
            pnlMain.SuspendLayout();
            // Every Perform starts from an empty panel, so calling it again never duplicates the
            // labels.
            pnlMain.Controls.Clear();
            foreach (KeyValuePair<string, List<ILinkElement>> group in _groups)
            {
                Label header = new Label();
                header.AutoSize = true;
                header.Font = new Font(Font, FontStyle.Bold);
                header.Text = group.Key;
                header.Margin = new Padding(3, 8, 3, 3);
                pnlMain.Controls.Add(header);
                pnlMain.SetFlowBreak(header, true);

                foreach (ILinkElement link in group.Value)
                {
                    LinkLabel label = new LinkLabel();
                    label.AutoSize = true;
                    label.Text = link.Name;
                    label.Tag = link;
                    label.LinkClicked += new LinkLabelLinkClickedEventHandler(link_LinkClicked);
                    pnlMain.Controls.Add(label);
                    pnlMain.SetFlowBreak(label, true);
                }
            }
            pnlMain.ResumeLayout(true);
        }

        #endregion Operations

        #region Eventhandlers

        /// <summary>
        /// The cast relies on Perform being the only code that wires this handler, on a LinkLabel
        /// whose Tag holds an ILinkElement.
        /// </summary>
        private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ((ILinkElement)((LinkLabel)sender).Tag).Perform();
        }

        #endregion Eventhandlers

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Top-down flow without wrapping plus AutoScroll stacks every label in one column and
        /// scrolls when the groups outgrow the control.
        /// </summary>
        private void InitializeComponent()
        {
            pnlMain = new FlowLayoutPanel();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.AutoScroll = true;
            pnlMain.BackColor = SystemColors.Window;
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.FlowDirection = FlowDirection.TopDown;
            pnlMain.WrapContents = false;
            pnlMain.Name = "pnlMain";
            pnlMain.TabIndex = 0;
            // 
            // LinkNavigation
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlMain);
            Name = "LinkNavigation";
            Padding = new Padding(1);
            Size = new Size(152, 131);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
