/*
 * A WinForms user control that shows one navigator button per master control in a vertical strip
 * (toolStrip2 inside panel1), with a splitter above it that lets the user drag the strip taller or
 * shorter one whole button at a time. Buttons that no longer fit are moved during toolStrip2's
 * layout onto toolStrip1 at the bottom and shown as icons only. Setting MasterCollection rebuilds
 * the buttons and keeps them in originalItemCollection; each layout of toolStrip2 first puts every
 * button back and then moves the ones that do not fit. The splitter mouse handlers change
 * visibleButtons, and ResizeNavigator turns it into a pixel height. The same file also holds a
 * ToolStripRenderer that paints framed, shifted buttons with state colours.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;


namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// klasa do wyświetlania nadmiarowych elementów 
    /// nawigatora komponentu Lorvomex.Common.UI.Controls.DaltedorMasterContainer.
    /// </summary>
    [Obsolete("Użycie edytorów typów zostało wyłączone.")]
    [ObsoleteFromAttribute("14.3.103.0")]
    public class DaltedorMasterContainer : DaltedorUIControl, IDaltedorMasterContainer
    {
        /// <summary>
        /// Button order is taken from this array rather than from either strip, because a button
        /// may sit on toolStrip1 or toolStrip2 at any moment; it stays null until the first
        /// ResetToolStrips.
        /// </summary>
        private ToolStripItem[] originalItemCollection = null; // zawiera pełną krócową wszelkich obiektów umieszczanych na panelu ciągłym		
        private bool movingSplitter = false; // znacznik procesu zmiany rozmiaru paska nawigatora (daltedorSplitter1) 
        private int toolStripButtonHeight = 0; // wysokość pojedynczego przycisku na panelu nawigatora 
        /// <summary>
        /// Kept between 0 and originalItemCollection.Length by splitter_MouseMove; ResizeNavigator
        /// multiplies it by toolStripButtonHeight.
        /// </summary>
        private int visibleButtons = 0; // liczba widocznych przycisków na panelu 
        private System.ComponentModel.IContainer components = null;
        private DaltedorToolStrip toolStrip1;
        private DaltedorPanel panel1;
        private DaltedorSplitter splitter;
        private DaltedorToolStrip toolStrip2;
        private DaltedorPanel panel2;

        public DaltedorMasterContainer()
        {
            InitializeComponent();

            this.Load += new EventHandler(DaltedorMasterContainer_Load);
            this.Resize += new EventHandler(DaltedorMasterContainer_Resize);

            splitter.MouseDown += new MouseEventHandler(splitter_MouseDown);
            splitter.MouseUp += new MouseEventHandler(splitter_MouseUp);
            splitter.MouseMove += new MouseEventHandler(splitter_MouseMove);

            // Zero limits let the splitter shrink both panel1 and panel2 down to nothing.
            splitter.MinExtra = splitter.MinSize = 0;

            toolStrip1.Padding = new System.Windows.Forms.Padding(1);

            toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip2.Renderer = new DaltedorToolStripRenderer(new DaltedorProfessionalColorTable());
            toolStrip2.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            toolStrip2.Dock = DockStyle.Fill;
            toolStrip2.CanOverflow = false;
            toolStrip2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            toolStrip2.Layout += new LayoutEventHandler(toolStrip2_Layout);
            toolStrip2.LayoutCompleted += new EventHandler(toolStrip2_LayoutCompleted);

            panel1.MinimumSize = new Size(0, splitter.Height + toolStrip2.Padding.Top + toolStrip2.Padding.Bottom);
            panel1.MaximumSize = panel1.MinimumSize;
            panel1.Height = panel1.MinimumSize.Height;
        }

        #region prawdziwy interfejs
        /// <summary>
        /// Kolekcja ustawień nawigatora aktualizowana w momencie dodania nowego
        /// </summary>
        [Browsable(false)]
        public IDaltedorMasterControl[] MasterCollection
        {
            // ToArray returns a copy, so callers editing the array do not change the stored list.
            get { return masterCollection.ToArray(); }

            // A null value just empties the list and null entries are skipped; every assignment
            // rebuilds both strips.
            set
            {
                masterCollection.Clear();
                if (value != null)
                    foreach (IDaltedorMasterControl master in value)
                        if (master != null)
                            masterCollection.Add(master);
                ResetToolStrips();
            }
        }
        private List<IDaltedorMasterControl> masterCollection = new List<IDaltedorMasterControl>();

        /// <summary>
        /// Właściwość określa zalogowanego mastera.
        /// </summary>
        [Browsable(false)]
        public IDaltedorMasterControl SelectedMaster
        {
            get
            {
                if (originalItemCollection == null)
                    return null;
                // The snapshot is scanned instead of toolStrip2.Items so that a checked button
                // already moved to toolStrip1 is still found.
                foreach (ToolStripItem temp in originalItemCollection)   // ręczne przechowywanie oryginalnego zestawu 
                    if (temp is ToolStripButton && (temp as ToolStripButton).Checked)
                        return temp.Tag as IDaltedorMasterControl;
                return null;
            }

            set
            {
                if (value == null)
                    return;
                IDaltedorMasterControl temp = SelectedMaster;
            }
        } // SelectedMaster

        /// <summary>
        /// Property określający wielkość używanej ikony.
        /// </summary>
        public System.Drawing.Size ImageSize
        {
            get { return toolStrip2.ImageScalingSize; }
            set
            {
                toolStrip2.ImageScalingSize = value;
            }
        } // ImageSize

        /// <summary>
        /// Zdarzenie notyfikuje o opuszczaniu master panelu. Taka operacja jest dozwolona w wyniku decyzji subskrybenta zdarzenia.
        /// </summary>
        public event AcceptActionHandler LeavingMaster;
        /// <summary>
        /// Zdarzenie notyfikuje o wejściu do master panelu. 
        /// </summary>
        public event NotifyActionHandler MasterEntered;
        #endregion interface

        #region metody pomocnicze i resourse
        /// <summary>
        /// Metoda resetujaca zawartosc obu paskow z uwzglednieniem stanu programu. 
        /// Wywolywana jest w momencie dodania nowego mastera do listy
        /// </summary>
        private void ResetToolStrips()
        {
            // Layout is held off while the buttons are added, so a single layout pass on
            // ResumeLayout measures them all together.
            toolStrip2.SuspendLayout();
            toolStrip2.Items.Clear();
            // Overflow is switched on only while the buttons are added, so layout can mark the
            // ones that do not fit with a Placement other than Main.
            toolStrip2.CanOverflow = true; // będziemy liczyli przyciski które się nie mieszczą - takie są przenoszone na toolStrip1

            toolStrip1.Items.Clear();

            // Every entry must be an DaltedorManagedControl; any other IDaltedorMasterControl throws
            // InvalidCastException here.
            foreach (DaltedorManagedControl master in masterCollection)
            {
                ToolStripButton button = new ToolStripButton(master.Label, master.Image);
                button.ImageAlign = ContentAlignment.MiddleLeft;
                button.Margin = new Padding(0, 0, 0, 0);
                button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                button.Click += new EventHandler(Button_Click);
                button.Tag = master;
                toolStrip2.Items.Add(button);
            }
            // The snapshot fixes the original button order before any layout moves buttons to
            // toolStrip1.
            originalItemCollection = new ToolStripItem[toolStrip2.Items.Count];
            toolStrip2.Items.CopyTo(originalItemCollection, 0);

            // Resuming layout runs toolStrip2_Layout and toolStrip2_LayoutCompleted, which split
            // the buttons between the two strips.
            toolStrip2.ResumeLayout();
            toolStrip2.CanOverflow = false;  // od tej chwili juz nie liczymy przyciskow co do jednego bo zawsze jest ToolStrip1  

            ResetNavigatorSize(true);
        } // ResetToolStrips


        /// <summary>
        /// Derives panel1's size limits from the button count; setSize true also shows every
        /// button, while false (from LayoutCompleted) keeps the user's current visibleButtons.
        /// </summary>
        private void ResetNavigatorSize(bool setSize)
        {
            panel1.MinimumSize = new Size(0, 0);
            if (originalItemCollection != null && originalItemCollection.Length != 0)
            {
                // Only the first button's height is read, so every button is assumed to be as tall
                // as it.
                toolStripButtonHeight = originalItemCollection[0].Height;
                // Example: 4 buttons of 25 pixels with padding 0 top and 1 bottom give a maximum
                // height of 4 * 25 + 0 + 1 = 101; the width of 0 leaves the width unlimited.
                panel1.MaximumSize = new Size(0, originalItemCollection.Length * toolStripButtonHeight + toolStrip2.Padding.Top + toolStrip2.Padding.Bottom);
                if (setSize)
                {
                    visibleButtons = originalItemCollection.Length;
                    panel1.Size = panel1.MaximumSize;
                }
            }
            else // brak przyciskow
            {
                // With no buttons every limit drops to 0, so panel1 collapses entirely.
                toolStripButtonHeight = 0;
                visibleButtons = 0;
                panel1.Size = panel1.MaximumSize = panel1.MinimumSize;
            }
        } // ResetNavigatorSize


        /// <summary>
        /// Metoda wywołuje metodę skorygować rozmiar paska stanu - stosownie do wartości visibleButtons 
        /// </summary>
        private void ResizeNavigator()
        {
            // Example: 2 visible buttons of 25 pixels with padding 0/1 give 2 * 25 + 1 = 51, a
            // height that holds whole buttons only.
            int new_height = visibleButtons * toolStripButtonHeight + toolStrip2.Padding.Top + toolStrip2.Padding.Bottom;
            // MinSize is moved together with SplitPosition so that the splitter's lower limit
            // follows the snapped height.
            if (new_height != splitter.SplitPosition)
                splitter.SplitPosition = splitter.MinSize = new_height;
        } // ResizeNavigator

        /// <summary>
        /// Metoda wywołuje zdarzenie notyfikujące o opuszczaniu master panelu, i zezwalająca odmówić
        /// takiego opuszczenia. Tworzy i przekazuje zdarzeniu parameter serwisu danych.
        /// </summary>
        protected virtual DialogResult InvokeLeavingMaster()
        {
            // Data supplier parameters are prepared only when a master is selected; otherwise
            // subscribers receive null.
            IDaltedorMasterControl selected = SelectedMaster;
            DataSupplierParameters parameters = null;
            if (selected != null)
                parameters = selected.PrepareDataSupplierParameters();
            if (this.LeavingMaster != null)
            {
                AcceptActionEventArgs e = new AcceptActionEventArgs(this.SelectedMaster, parameters);
                this.LeavingMaster(this, e);
                return e.Status;
            }
            // With no subscribers, leaving is always allowed.
            return DialogResult.OK;
        } // InvokeLeavingMaster

        /// <summary>
        /// Metoda wywoluje zdarzenie ogloszenia wejscia w nowy master panel.
        /// </summary>
        protected virtual void InvokeMasterEntered()
        {
            // Built the same way as in InvokeLeavingMaster, but no answer is read back from
            // subscribers.
            IDaltedorMasterControl selected = SelectedMaster;
            DataSupplierParameters parameters = null;
            if (selected != null)
                parameters = selected.PrepareDataSupplierParameters();
            if (this.MasterEntered != null)
            {
                NotifyActionEventArgs e = new NotifyActionEventArgs(this.SelectedMaster, parameters);
                this.MasterEntered(this, e);
            }
        } // InvokeMasterEntered 
        #endregion pomocnicze

        #region zdarzeniowe

        private void DaltedorMasterContainer_Resize(object sender, EventArgs e)
        {
            splitter.Invalidate();
        } // DaltedorMasterContainer_Resize

        /// <summary>
        /// At load the navigator opens with every button visible.
        /// </summary>
        private void DaltedorMasterContainer_Load(object sender, EventArgs e)
        {
            ResetNavigatorSize(true);
        }

        /// <summary>
        /// Metoda jest wykonywania w momencie kliknięcia na button w masterPanel.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            // Senders that are not ToolStripItems are ignored; the clicked button's Tag holds the
            // master it was created for.
            if (sender is ToolStripItem)
                SelectedMaster = (sender as ToolStripItem).Tag as IDaltedorMasterControl;
        } // Button_Click

        /// <summary>
        /// e.Location is relative to the splitter, so a negative Y means the mouse is above it and
        /// a positive Y below; a move must travel more than one button height before anything
        /// changes.
        /// </summary>
        private void splitter_MouseMove(object sender, MouseEventArgs e)
        {
            if (movingSplitter)
                if (Math.Abs(e.Location.Y) > toolStripButtonHeight)
                {
                    panel1.SuspendLayout();
                    // Example: with 25-pixel buttons, Y = -30 shows one more button (up to the
                    // total count), and Y = 30 hides one (down to zero); each qualifying move
                    // event changes the count by exactly one.
                    if (e.Location.Y < 0)
                    {
                        if (visibleButtons < originalItemCollection.Length)
                            visibleButtons++;
                    } // if
                    else if (0 < visibleButtons)
                        visibleButtons--;
                    // The new count takes effect at once, so the strip grows or shrinks in steps
                    // of whole buttons while dragging.
                    ResizeNavigator();
                    panel1.ResumeLayout();
                } // if
        }// splitter_MouseMove

        /// <summary>
        /// Clears the drag flag for any mouse button and snaps the split position to a whole number
        /// of buttons.
        /// </summary>
        private void splitter_MouseUp(object sender, MouseEventArgs e)
        {
            movingSplitter = false;
            this.Cursor = Cursors.Default;
            ResizeNavigator();
        } // splitter_MouseUp

        private void splitter_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                movingSplitter = true;
                // The container takes the splitter's cursor for the drag; MouseUp restores the
                // default.
                this.Cursor = splitter.Cursor;
            } // if
        } // splitter_MouseDown

        // metoda wywolywana w momencie wykonywania Layout    na obiekcie toolStrip2 
        // dodaje ona znow przycisk(i) które się nie zmieściły w pierwszej iteracji 
        // w panel toolStrip2 
        private void toolStrip2_Layout(object sender, LayoutEventArgs e)
        {
            // Adding the snapshot to toolStrip2 takes back the buttons that an earlier pass moved
            // to toolStrip1, because a ToolStripItem belongs to one owner at a time; restoring
            // ImageAndText lets this layout measure every button at full size.
            if (originalItemCollection != null)
            {
                toolStrip2.Items.AddRange(originalItemCollection);
                foreach (ToolStripItem item in toolStrip2.Items)
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
        } // toolStrip2_Layout

        // metoda analizuje zawartość TS i w oparciu o OverflowButton przenosi 
        // zawartość do poniżej usytuowanego TS  
        /// <summary>
        /// Zdarzenie jest wykonywane po logicznym zakonczeniu procesu Layout.
        /// Metoda analizuje zawartość TS i w oparciu o OverflowButton przenosi 
        /// zawartość do poniżej usytuowanego TS.
        /// </summary>
        private void toolStrip2_LayoutCompleted(object sender, EventArgs e)
        {
            // Runs after each layout of toolStrip2 and decides which buttons stay there and which
            // go to toolStrip1.
            if (originalItemCollection != null)
            {
                // visibleButtons is left unchanged here so the user's dragged height survives the
                // relayout.
                ResetNavigatorSize(false);
                toolStrip2.SuspendLayout();
                ToolStripItemCollection items = toolStrip2.Items;
                int itemIndex;

                // od ostatniego elementu OverflowButton-a , dzięki temu udaje się zachować
                // oryginalną kolejność elementów jako taką
                for (itemIndex = items.Count - 1; itemIndex > -1; itemIndex--)
                {
                    // Because walking runs from the end, a button that leaves toolStrip2's
                    // collection cannot shift the indices still to be visited.
                    ToolStripItem item = items[itemIndex];

                    // Placement other than Main means the item did not fit in toolStrip2's main
                    // area; it is moved to toolStrip1 and shown as an icon only.
                    if (item.Placement != ToolStripItemPlacement.Main)
                    {                  // jeżeli item się nie mieści, zmień go DisplayStyle na Image i przenieś do tostrip1
                        item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                        // Inserting at index 0 while walking backwards keeps the original order:
                        // if C and D do not fit, D goes in first, then C goes in front of it,
                        // giving C, D on toolStrip1.
                        toolStrip1.Items.Insert(0, item);
                    }
                } // for 
                toolStrip2.ResumeLayout(true);
            }
        }
        #endregion zdarzeniowe

        /// <summary>
        /// Only the designer's components container is disposed here, and only when disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// The bottom-docked controls stack upward from toolStrip1 to panel1 (holding toolStrip2)
        /// and then the splitter, with panel2 filling the rest, as the designer locations 333, 233,
        /// 227 and 0 show; the splitter is set to Dock Left and then to Bottom, and the last
        /// setting wins.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new DaltedorToolStrip();
            this.panel1 = new DaltedorPanel();
            this.toolStrip2 = new DaltedorToolStrip();
            this.splitter = new DaltedorSplitter();
            this.panel2 = new DaltedorPanel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.HasFrame = false;
            this.toolStrip1.InformAboutColorSchemeChange = true;
            this.toolStrip1.Location = new System.Drawing.Point(0, 333);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(277, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "daltedorToolStrip1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.InformAboutColorSchemeChange = true;
            this.panel1.Location = new System.Drawing.Point(0, 233);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(277, 100);
            this.panel1.TabIndex = 1;
            // 
            // toolStrip2
            // 
            this.toolStrip2.CanOverflow = false;
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.HasFrame = false;
            this.toolStrip2.InformAboutColorSchemeChange = true;
            this.toolStrip2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip2.Size = new System.Drawing.Size(277, 100);
            this.toolStrip2.Stretch = true;
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "daltedorToolStrip2";
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter.Location = new System.Drawing.Point(0, 227);
            this.splitter.MarkLength = 50;
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(277, 6);
            this.splitter.TabIndex = 2;
            this.splitter.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.InformAboutColorSchemeChange = true;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(277, 227);
            this.panel2.TabIndex = 3;
            // 
            // DaltedorMasterContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "DaltedorMasterContainer";
            this.Size = new System.Drawing.Size(277, 358);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion
    }

    /// <summary>
    /// Renderer that draws a frame around the strip, shifts item text and images 10 pixels right,
    /// and paints ToolStripButtons according to their Checked and Selected states.
    /// </summary>
    class DaltedorMasterToolStripRenderer : ToolStripRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // DrawRectangle paints one pixel past the given width and height, so subtracting one
            // keeps the frame inside the strip.
            Rectangle rect = new Rectangle(0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
            using (Pen p = new Pen(SystemColors.ButtonShadow))
                e.Graphics.DrawRectangle(p, rect);
        }
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            Rectangle rect = e.TextRectangle;
            // The same 10-pixel shift is applied to the image in OnRenderItemImage, so text and
            // icon move together.
            rect.Location = new Point(rect.Location.X + 10, rect.Location.Y);
            ToolStripItemTextRenderEventArgs newArgs = new ToolStripItemTextRenderEventArgs(e.Graphics, e.Item
                                                                        , e.Text, rect, e.TextColor
                                                                        , e.TextFont, e.TextFormat);
            base.OnRenderItemText(newArgs);
        }

        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            Rectangle rect = e.ImageRectangle;
            rect.Location = new Point(rect.Location.X + 10, rect.Location.Y);
            ToolStripItemImageRenderEventArgs newArgs = new ToolStripItemImageRenderEventArgs(e.Graphics, e.Item
                                                                                               , e.Image, rect);
            base.OnRenderItemImage(newArgs);
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // The exact type check sends subclasses of ToolStripButton, as well as other items, to
            // the base renderer.
            if (e.Item.GetType() != typeof(ToolStripButton))
            {
                base.OnRenderButtonBackground(e);
                return;
            }
            ToolStripButton item = e.Item as ToolStripButton;
            Rectangle bounds = new Rectangle(0, 0, e.Item.Width, e.Item.Height);
            // Unchecked buttons get a vertical Window-to-ButtonFace gradient, or Bisque while
            // selected; checked buttons get LightSteelBlue, or Lavender while selected; a
            // ButtonShadow border is then drawn in every case.
            if (!item.Checked)
            {
                if (!item.Selected)
                    using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, SystemColors.Window, SystemColors.ButtonFace, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                        e.Graphics.FillRectangle(brush, bounds);
                else
                    e.Graphics.FillRectangle(Brushes.Bisque, bounds);
            }
            else if (!item.Selected)
                e.Graphics.FillRectangle(Brushes.LightSteelBlue, bounds);
            else
                e.Graphics.FillRectangle(Brushes.Lavender, bounds);
            Rectangle rect = new Rectangle(bounds.Location, bounds.Size);
            using (Pen p = new Pen(SystemColors.ButtonShadow))
                e.Graphics.DrawRectangle(p, rect);
        }

    }

}
