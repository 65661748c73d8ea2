/*
 * Hosts a sequence of wizard pages in a three-row layout: a painted title strip, the current
 * page's control in the middle, and Back/Next/Cancel buttons at the bottom. Pages live in a
 * DaltedorWizardPageCollection, and its Inserted, Removed and Cleared callbacks keep the selection
 * and the button layout in step. A page switch that changes the value goes through the
 * SelectedPage setter. For a non-null page it swaps the hosted control, resets the buttons, raises
 * SelectedPageChanged and then lays out the buttons, so per-page handlers run between the reset
 * and the layout pass. Back and Next raise cancellable events before moving, and Next becomes
 * Finish on the last page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Kontrolka kreatora
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(DaltedorWizardControl))]
    public class DaltedorWizardControl : DaltedorManagedControl
	{
        #region Predefined Types
        /// <summary>
        /// Handler Zmiany strony
        /// </summary>
        public delegate void DaltedorWizardPageHandler(IDaltedorWizardPage prevPage, DaltedorWizardControl wizardControl);
        #endregion

        #region Static fields
        /// <summary>
        /// Obraz standardowy podczas projektowania 
        /// </summary>
        protected static Image StandardPicture
		{
            // The default title image lives in per-session data rather than a plain static field,
            // so reads and writes go through the current session of FCommonServer.
            get => SessionData.StandardPicture;
            set => SessionData.StandardPicture = value;
        }

        #region CSessionData
        /// <summary>
        /// Holder stored in the session under this control's type name.
        /// </summary>
        private class CSessionData
        {
            public Image StandardPicture;
        }
        /// <summary>
        /// Looks up the holder under the type name and lazily creates and stores an empty one on
        /// first access, so the getter never returns null.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string key = typeof(DaltedorWizardControl).Name;
                CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (data == null)
                {
                    data = new CSessionData();
                    FCommonServer.CurrentSession[key] = data;
                }
                return data;
            }
        }
        #endregion
        #endregion

        #region Private fields
        /// <summary>
        /// Backing field of SelectedPage; the setter compares against it to skip redundant
        /// switches.
        /// </summary>
        private IDaltedorWizardPage selectedPage;
        /// <summary>
        /// Image drawn right-aligned in the title panel; null means no image and the full width is
        /// used for text.
        /// </summary>
        private Image picture;
        /// <summary>
        /// Pixel margin used for title text insets and also as the pixel offset sampled from the
        /// picture for the title background colour.
        /// </summary>
        private const int panelGap = 10;
        /// <summary>
        /// Horizontal spacing between the bottom buttons and from the right edge.
        /// </summary>
        private const int buttonsGap = 10;
        private Color titleColor;
        private Font titleFont;
        private Color subTitleColor;
        private Font subTitleFont;
        /// <summary>
        /// When true, the Next button is made the form's AcceptButton while a page is selected.
        /// </summary>
        private bool assignDefault;
        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private IContainer components;
        #endregion

        #region Daltedor Controls
        private DaltedorTableLayoutPanel daltedorTableLayoutPanel;
        private DaltedorPanel daltedorTitlePanel;
        private DaltedorPanel daltedorBottomPanel;
        private DaltedorPanel daltedorMainPanel;
        private DaltedorButton daltedorButtonNext;
        private DaltedorButton daltedorButtonCancel;
        private DaltedorButton daltedorButtonBack;
        #endregion

        #region Public fields
        /// <summary>
        /// Kolekcja stron kreatora
        /// </summary>
        [Category("Wizard")]
        [Description("Kolekcja stron kreatora")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DaltedorWizardPageCollection Pages { get; private set; }

        /// <summary>
        /// Selected Page
        /// </summary>
        protected IDaltedorWizardPage SelectedPage
        {
            // Setting a different page brackets the swap with BeginUpdate/EndUpdate from the base
            // class; setting the same value does nothing.
            get => selectedPage;
            private set {
                if (selectedPage != value)
                {
                    BeginUpdate();
                    IDaltedorWizardPage prevPage = selectedPage;

                    selectedPage = value;
                    // The previous page's control is removed before the new one is docked to fill
                    // the middle panel.
                    daltedorMainPanel.Controls.Clear();

                    if (selectedPage != null)
                    {
                        selectedPage.Control.Dock = DockStyle.Fill;
                        daltedorMainPanel.Controls.Add(selectedPage.Control);
                        // Raised only for a non-null page, so clearing the selection neither
                        // resets the buttons nor fires SelectedPageChanged.
                        OnWizardSelectedPageChanged(prevPage, this);
                    }

                    // Runs after the page-changed handlers, so it can still swap Next/Finish text
                    // and disable Back on the first page after the handlers have adjusted the
                    // buttons.
                    ReloadButtonsLocations();
                    OnRepaintTitlePanel(null, EventArgs.Empty);
                    AutoAssignDefaultButton();
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Obrazek do wyświetlenie na pasku tytułowym kontrolki
        /// </summary>
        [Category("Wizard")]
        [Description("Obrazek do wyświetlenie na pasku tytułowym kontrolki")]
        [Browsable(true)]
        public Image Picture
        {
            get => picture;
            set {
                picture = value;

                // Only Bitmaps are sampled; other Image types leave the title background
                // unchanged.
                if (picture != null && picture is Bitmap)
                {
					Bitmap bitmap = picture as Bitmap;
                    // Takes the pixel 10 px from the left and 10 px above the bottom of the image
                    // as the title panel background so the strip blends with the picture; GetPixel
                    // needs the bitmap at least 11 px wide and 10 px high.
                    daltedorTitlePanel.BackColor = bitmap.GetPixel(panelGap, bitmap.Height - panelGap);
                }
                daltedorTitlePanel.Invalidate();
            }
        }

        /// <summary>
        /// Tekst na przycisku dalej
        /// </summary>
        [Category("Control Buttons")]
        [Description("Tekst na przycisku dalej")]
        [DefaultValue("Dalej >")]
        [Localizable(true)]
        public string ButtonNextText { 
            get => daltedorButtonNext.Text;
            set => daltedorButtonNext.Text = value;
        }

        /// <summary>
        /// Tekst na przycisku wstecz
        /// </summary>
        [Category("Control Buttons")]
        [Description("Tekst na przycisku wstecz")]
        [DefaultValue("< Wstecz")]
        [Localizable(true)]
        public string ButtonBackText
        {
            get => daltedorButtonBack.Text;
            set => daltedorButtonBack.Text = value;
        }

        /// <summary>
        /// Tekst na przycisku anuluj
        /// </summary>
        [Category("Control Buttons")]
        [Description("Tekst na przycisku anuluj")]
        [DefaultValue("Anuluj")]
        [Localizable(true)]
        public string ButtonCancelText
        {
            get => daltedorButtonCancel.Text;
            set => daltedorButtonCancel.Text = value;
        }

        /// <summary>
        /// Czy przycisk powinien być aktywny
        /// </summary>
        [Category("Control Buttons")]
        [Description("Czy przycisk powinien być aktywny")]
        [DefaultValue(true)]
        public bool EnableNextButton
        {
            get => daltedorButtonNext.Enabled;
            set => daltedorButtonNext.Enabled = value;
        }

        /// <summary>
        /// Czy przycisk powinien być aktywny
        /// </summary>
        [Category("Control Buttons")]
        [Description("Czy przycisk powinien być aktywny")]
        [DefaultValue(true)]
        public bool EnableBackButton
        {
            get => daltedorButtonBack.Enabled;
            set => daltedorButtonBack.Enabled = value;
        }

        /// <summary>
        /// Czy przycisk powinien być aktywny
        /// </summary>
        [Category("Control Buttons")]
        [Description("Czy przycisk powinien być aktywny")]
        [DefaultValue(true)]
        public bool EnableCancelButton
        {
            get => daltedorButtonCancel.Enabled;
            set => daltedorButtonCancel.Enabled = value;
        }

        /// <summary>
        /// Czy przycisk powinien być widoczny
        /// </summary>
        [Category("Control Buttons")]
        [Description("Czy przycisk powinien być widoczny")]
        [DefaultValue(true)]
        public bool VisibleButtonNext
        {
            get => daltedorButtonNext.Visible;
            set {
                daltedorButtonNext.Visible = value;
                // Each visibility change re-flows the remaining buttons to the right edge.
                ReloadButtonsLocations();
            }
        }

        /// <summary>
        /// Czy przycisk powinien być widoczny
        /// </summary>
        [Category("Control Buttons")]
        [Description("Czy przycisk powinien być widoczny")]
        [DefaultValue(true)]
        public bool VisibleButtonBack
        {
            get => daltedorButtonBack.Visible;
            set {
                daltedorButtonBack.Visible = value;
                ReloadButtonsLocations();
            }
        }

        /// <summary>
        /// Czy przycisk powinien być widoczny
        /// </summary>
        [Category("Control Buttons")]
        [Description("Czy przycisk powinien być widoczny")]
        [DefaultValue(true)]
        public bool VisibleButtonCancel
        {
            get => daltedorButtonCancel.Visible;
            set {
                daltedorButtonCancel.Visible = value;
                ReloadButtonsLocations();
            }
        }

        /// <summary>
        /// Kolor tekstu tytułowego
        /// </summary>
        [Category("Wizard")]
        [Description("Kolor tekstu tytułowego")]
        public Color TitleColor
        {
            get => titleColor;
            set {
                titleColor = value;
                daltedorTitlePanel.Invalidate();
            }
        }

        /// <summary>
        /// Czcionka tekstu tytułowego
        /// </summary>
        [Category("Wizard")]
        [Description("Czcionka tekstu tytułowego")]
        public Font TitleFont
        {
            get => titleFont;
            set {
                titleFont = value;
                daltedorTitlePanel.Invalidate();
            }
        }

        public float TitlePanelHeight
        {
            // Row 0 of the table layout is the title row, created with an absolute height of 75 px
            // in InitializeComponent.
            get => daltedorTableLayoutPanel.RowStyles[0].Height;
            set => daltedorTableLayoutPanel.RowStyles[0].Height = value;
        }

        /// <summary>
        /// Kolor tekstu opisującego stronę
        /// </summary>
        [Category("Wizard")]
        [Description("Kolor tekstu opisującego stronę")]
        public Color SubTitleColor 
        { 
            get => subTitleColor; 
            set {
                subTitleColor = value;
                daltedorTitlePanel.Invalidate();
            }
        }

        /// <summary>
        /// Czcionka tekstu opisującego stronę
        /// </summary>
        [Category("Wizard")]
        [Description("Czcionka tekstu opisującego stronę")]
        public Font SubTitleFont
        {
            get => subTitleFont;
            set {
                subTitleFont = value;
                daltedorTitlePanel.Invalidate();
            }
        }

        /// <summary>
        /// Determine is a default button should be auto-assigned
        /// </summary>
        [Category("Wizard")]
        [Description("Determine is a default button should be auto-assigned")]
        [DefaultValue(false)]
        public bool AssignDefaultButton 
        { 
            get => assignDefault;
            set {
                // Reassigns the form's AcceptButton only when the flag actually changes.
                if (assignDefault != value)
                {
                    assignDefault = value;
                    AutoAssignDefaultButton();
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised before moving forward; setting Cancel keeps the current page. It is not raised on
        /// the last page, where FinishClick is raised instead.
        /// </summary>
        public event CancelEventHandler NextClick;
        /// <summary>
        /// Raised when Next is clicked while the last page is selected.
        /// </summary>
        public event EventHandler FinishClick;
        /// <summary>
        /// Raised before moving back; setting Cancel keeps the current page.
        /// </summary>
        public event CancelEventHandler BackClick;
        public event EventHandler CancelClick;
        /// <summary>
        /// Raised after a non-null page becomes selected, with the page selected before it.
        /// </summary>
        public event DaltedorWizardPageHandler SelectedPageChanged;
        #endregion

        #region Constructor
        /// <summary>
        /// Konstruktor kontrolki
        /// </summary>
        public DaltedorWizardControl()
		{
            // Child controls must exist before anything below touches the buttons or panels.
            InitializeComponent();

            // A no-op, because selectedPage is already null; the setter therefore never reaches
            // Pages, which is not created yet.
            SelectedPage = null;
            Pages = new DaltedorWizardPageCollection();
            Pages.Inserted += OnInsertedPage;
            Pages.Cleared += OnClearedPages;
            Pages.Removed += OnRemovedPage;

            daltedorTitlePanel.Resize += OnRepaintTitlePanel;
            daltedorTitlePanel.Paint += OnPaintTitlePanel;
            daltedorBottomPanel.Resize += OnRepaintBottomPanel;
            daltedorBottomPanel.Paint += OnPaintBottomPanel;

            daltedorButtonNext.Click += OnButtonNextClick;
            daltedorButtonBack.Click += OnButtonBackClick;
            daltedorButtonCancel.Click += OnButtonCancelClick;

			// Title and subtitle both start in the control's foreground colour, with bold 10 pt
			// and regular 8 pt Tahoma fonts.
			titleColor = subTitleColor = ForeColor;
            titleFont = new Font("Tahoma", 10, FontStyle.Bold);
            subTitleFont = new Font("Tahoma", 8, FontStyle.Regular);

            // Written to the field directly, bypassing the Picture setter, so the title background
            // is not sampled from the default image.
            picture = StandardPicture;
            // Set on the field directly, so the AssignDefaultButton setter's change check and its
            // AcceptButton update are skipped; the call at the end of the constructor applies it
            // instead.
            assignDefault = true;

            ReloadButtonsLocations();

            // At construction the control normally has no parent form, so FindForm returns null
            // and no AcceptButton is changed.
            AutoAssignDefaultButton();
        }
        #endregion

        #region Static Constructor
        static DaltedorWizardControl()
        {
            // In the designer the resource image is not loaded, leaving the default picture null.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                StandardPicture = ControlsResources.WizardImage;
            }
        }
        #endregion

		#region Methods

        #region Private Methods
        /// <summary>
        /// Wywołanie po wstawieniu obiektu strony do kolekcji
        /// </summary>
        private void OnInsertedPage(int index, object value)
        {
            // Only inserts at positions 0 and 1 matter: a new first page may need selecting, and a
            // new second page means the first is no longer the last, so Next/Finish text must be
            // refreshed.
            if (index == 0)
            {
                IDaltedorWizardPage page;
                page = value as IDaltedorWizardPage;
                if (page != null)
                {
                    // Forces the page control to fill the middle panel even before it is shown.
                    if (page.Control.Dock != DockStyle.Fill)
                    {
                        page.Control.Dock = DockStyle.Fill;
                    }

                    // Only selects the inserted page when nothing is selected yet; inserting
                    // before an existing selection keeps the current page.
                    if (SelectedPage == null)
                    {
                        SelectedPage = page;
                        daltedorMainPanel.Controls.Add(SelectedPage.Control);
                    }
                }
            }
            else if (index == 1)
            {
                ReloadButtonsLocations();
            }
        }

        /// <summary>
        /// Wywołane po wyczyszczeniu kolekcji
        /// </summary>
        private void OnClearedPages()
        {
            // Setting null empties the middle panel; the button layout is then recomputed for an
            // empty collection.
            SelectedPage = null;
            ReloadButtonsLocations();
        }

        /// <summary>
        /// Wywołane po usunięciu obiektu z kolekcji
        /// </summary>
        private void OnRemovedPage(object value)
        {
            // If the removed page was the selected one, selection falls back to the first
            // remaining page; when the collection is now empty, the selection is not changed here.
            if (SelectedPage.Equals(value))
            {
                if (Pages.Count > 0)
                {
                    SelectedPage = Pages[0];
                }
            }
            ReloadButtonsLocations();
        }

        /// <summary>
        /// Metoda prerysowująca panel u góry kontrolki
        /// </summary>
        protected void OnRepaintTitlePanel(object sender, EventArgs e)
        {
            // Wired to the title panel's Resize so the text and image are redrawn at the new size.
            daltedorTitlePanel.Invalidate();
        }

        /// <summary>
        /// Metoda prerysowująca panel u dołu kontrolki
        /// </summary>
        protected void OnRepaintBottomPanel(object sender, EventArgs e)
        {
            daltedorBottomPanel.Invalidate();
        }

        /// <summary>
        /// Metoda wywoływana podczas odrysowywania panelu tytułowego
        /// </summary>
        protected void OnPaintTitlePanel(object sender, PaintEventArgs pe)
        {
            // Rozmiar panelu tytułowego 
            int panelWidth = daltedorTitlePanel.Width;
 
            // Jeśli obraz jest ustawiony powoduje przesunięcie tytułu o 
            if (picture != null)
            {
				// Half the vertical difference between panel and image. For example, a panel 69 px
				// high and an image 60 px high give (69-60)/2 = 4 after integer division.
				int pictureHeight = (daltedorTitlePanel.Height - picture.Height) / 2;
                // The image is drawn at the top-right corner at its own size.
                pe.Graphics.DrawImage(picture, daltedorTitlePanel.Width - picture.Width,
                    0, picture.Width, picture.Height);

                // Continuing the example with a 513 px panel: 513 - (60 + 4 + 10) = 439 px remain
                // for text, and the title rectangle below gets 439 - 10 = 429 px.
                panelWidth -= picture.Width + pictureHeight + panelGap; // + lewa krawędź obrazu
            }

            // Title row starts 10 px in from the left and top and is one title-font line high.
            RectangleF layout = new Rectangle(panelGap, panelGap, panelWidth - panelGap, titleFont.Height);

            // Single line, vertically centred, cut with an ellipsis when it does not fit.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.FormatFlags = (StringFormatFlags.NoWrap | StringFormatFlags.NoClip);

            // Obsługa tytułu strony
            using (SolidBrush brush = new SolidBrush(TitleColor))
            {
                // Formats the step caption from the resource pattern with the selected page's
                // 1-based position and the page count.
                pe.Graphics.DrawString(string.Format(ControlsResources.StepOfSteps, 
                    Pages.IndexOf(selectedPage) + 1, Pages.Count), titleFont, brush, layout, format);
            }

            // Nazwa bieżącej strony
            if (SelectedPage != null)
            {
                // The subtitle box starts 5 px below the title, is indented a further 10 px, and
                // runs to 5 px above the panel bottom.
                layout.Y = layout.Bottom + 5;
                layout.X += panelGap;
                layout.Width -= panelGap;
                layout.Height = daltedorTitlePanel.Height - layout.Y - 5;

                format.LineAlignment = StringAlignment.Near;
                // Clears NoWrap so the subtitle may wrap over several lines.
                format.FormatFlags = StringFormatFlags.NoClip;
                
                using (SolidBrush brush = new SolidBrush(SubTitleColor))
                {
                    pe.Graphics.DrawString(SelectedPage.SubTitle,
                        subTitleFont, brush, layout, format);
                }
            }

            // Rysowanie ramki wokół panelu
            using (Pen whitePen = new Pen(daltedorTitlePanel.BackColor))
            using (Pen grayPen = new Pen(ControlPaint.Light(ControlPaint.Dark(BackColor))))
            {
                // A grey line two pixels above the bottom, then a line in the panel's own
                // background colour on the last row, draw the separator under the title.
                pe.Graphics.DrawLine(grayPen, 0, daltedorTitlePanel.Height - 2,
                   daltedorTitlePanel.Width, daltedorTitlePanel.Height - 2);
                pe.Graphics.DrawLine(whitePen, 0, daltedorTitlePanel.Height - 1,
                   daltedorTitlePanel.Width, daltedorTitlePanel.Height - 1);
            }
        }

        /// <summary>
        /// Metoda wywoływana podczas odrysowywania panelu dolnego
        /// </summary>
        protected void OnPaintBottomPanel(object sender, PaintEventArgs pe)
        {
            using (Pen whitePen = new Pen(ControlPaint.Light(BackColor)))
            using (Pen grayPen = new Pen(ControlPaint.Light(ControlPaint.Dark(BackColor))))
            {
                // An etched separator along the top of the button panel: a grey line at y = 0 and
                // a lighter one at y = 1.
                pe.Graphics.DrawLine(grayPen, 0, 0, daltedorBottomPanel.Width, 0);
                pe.Graphics.DrawLine(whitePen, 0, 1, daltedorBottomPanel.Width, 1);
            }
        }

        /// <summary>
        /// Metoda wywołana po kliknięciu przycisku "Dalej" / "Zakończ"
        /// </summary>
        private void OnButtonNextClick(object sender, EventArgs e)
        {
            // On the last page Next acts as Finish: it raises FinishClick and returns without
            // moving or refocusing.
            if (Pages.IsLastPage(selectedPage))
            {
                OnFinishClick(e);
                return;
            }
            else 
            {
                CancelEventArgs args = new CancelEventArgs(false);
                OnNextClick(args);
                // The last-page check is repeated after the handlers have run, so the wizard
                // advances only if a next page still exists at that point.
                if (!args.Cancel && !Pages.IsLastPage(SelectedPage))
                {
                    SelectedPage = Pages.GetNextPage(SelectedPage);
                } 
            }
            // Focus returns to the Next button after each step.
            ActiveControl = daltedorButtonNext;
        }

        /// <summary>
        /// Metoda wywoływana przed zmianą na następną stronę
        /// </summary>
        public virtual void OnNextClick(CancelEventArgs e)
        {
            // Handlers receive this control as sender and can set Cancel to block the move.
            if (NextClick != null)
            {
                NextClick(this, e);
            }
        }

        /// <summary>
        /// Powodowane przyciśnięciem przycisku Zakończ
        /// </summary>
        public virtual void OnFinishClick(EventArgs e)
        {
            if (FinishClick != null)
            {
                FinishClick(this, e);
            }
        }

        /// <summary>
        /// Metoda wywołana po kliknięciu przycisku "Wstecz"
        /// </summary>
        private void OnButtonBackClick(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs(false);
            OnBackClick(args);
            // Nothing moves on the first page or when a handler cancels.
            if (!args.Cancel && !Pages.IsFirstPage(SelectedPage))
            {
                SelectedPage = Pages.GetPrevPage(SelectedPage);
            }
            // Focus goes to Next, not Back, after stepping back.
            ActiveControl = daltedorButtonNext;
        }

        /// <summary>
        /// Metoda wywoływana przed cofnięciem się na poprzednią stronę
        /// </summary>
        public virtual void OnBackClick(CancelEventArgs e)
        {
            if (BackClick != null)
            {
                BackClick(this, e);
            }
        }

        /// <summary>
        /// Metoda wywoływana po kliknięciu przycisku Anuluj
        /// </summary>
        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            OnCancelClick(EventArgs.Empty);
        }

        /// <summary>
        /// Metoda wywoływana gdy przcisk anuluj
        /// </summary>
        public virtual void OnCancelClick(EventArgs e)
        {
            if (CancelClick != null)
            {
                CancelClick(this, e);
            }
        }

        /// <summary>
        /// Metoda wywoływana po zmianie aktualnej strony
        /// </summary>
        private void OnWizardSelectedPageChanged(IDaltedorWizardPage prevPage, DaltedorWizardControl wizardControl)
        {
            // Buttons are restored to their defaults before SelectedPageChanged fires, so handlers
            // may hide, disable or relabel them for the new page.
            ResetButtons();
            OnSelectedPageChanged(prevPage);
        }

        /// <summary>
        /// Metoda wywoływana po zmianie aktualnej strony
        /// </summary>
        public virtual void OnSelectedPageChanged(IDaltedorWizardPage prevPage)
        {
            if (SelectedPageChanged != null)
            {
                SelectedPageChanged(prevPage, this);
            }
        }

        /// <summary>
        /// Metoda wywoływana w celu ustawienia przycisków u dołu kontrolki
        /// </summary>
        private void ReloadButtonsLocations()
        {
            // Buttons are placed right to left from the control's width, skipping hidden ones.
            // With width 521 and 75 px buttons, Next is at 436, Back at 351 and Cancel at 266;
            // hiding Back moves Cancel to 351.
            int lastPoint = this.Width - buttonsGap;

            if (VisibleButtonNext)
            {
                lastPoint -= daltedorButtonNext.Width;
                daltedorButtonNext.Left = lastPoint;
                lastPoint -= buttonsGap;

                // The text is swapped only when it still equals the resource Next or Finish text,
                // so custom captions set by handlers are kept.
                if (ButtonNextText.Equals(ControlsResources.ButtonNextText) &&
                    Pages.IsLastPage(selectedPage))
                {
                    ButtonNextText = ControlsResources.ButtonFinishText;
                }
                else if (ButtonNextText.Equals(ControlsResources.ButtonFinishText) &&
                    !Pages.IsLastPage(selectedPage))
                {
                    ButtonNextText = ControlsResources.ButtonNextText;
                }
            }
            if (VisibleButtonBack)
            {
                lastPoint -= daltedorButtonBack.Width;
				daltedorButtonBack.Left = lastPoint;
                lastPoint -= buttonsGap;

                // Back is only ever disabled here, on the first page; re-enabling happens in
                // ResetButtons on the next page change.
                if (Pages.IsFirstPage(selectedPage))
                {
                    EnableBackButton = false;
                }
            }
            if (VisibleButtonCancel)
            {
                lastPoint -= daltedorButtonCancel.Width;
                daltedorButtonCancel.Left = lastPoint;
                lastPoint -= buttonsGap;
            }
            OnRepaintBottomPanel(null, EventArgs.Empty);
        }

        /// <summary>
        /// Metoda sprawdza czy możliwe jest ustawienie domyślnego przycisku kontrolki.
        /// </summary>
        protected void AutoAssignDefaultButton()
        {
            Form form = FindForm();

            if (form != null)
            {
                // Without a selected page, or with the flag off, the form's AcceptButton is
                // cleared, whatever button it held before.
                if (assignDefault && SelectedPage != null)
                {
                    form.AcceptButton = daltedorButtonNext;
                }
                else
                {
                    form.AcceptButton = null;
                }
            }
        }

        /// <summary>
        /// Metoda odświeża stan i nazewnictwo przycisków u dołu kontrolki
        /// </summary>
        private void ResetButtons()
        {
            // Each visibility setter also re-runs ReloadButtonsLocations.
            VisibleButtonBack = VisibleButtonCancel = VisibleButtonNext = true;
            EnableCancelButton = EnableBackButton = EnableNextButton = true;
            ButtonNextText = ControlsResources.ButtonNextText;
            ButtonBackText = ControlsResources.ButtonBackText;
            ButtonCancelText = ControlsResources.ButtonCancelText;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, then lets the base class
            // dispose the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds a single-column table with three rows: a 75 px title panel, a main panel taking
        /// the remaining height, and a 45 px bottom panel holding Cancel, Back and Next anchored
        /// top-right.
        /// </summary>
        private void InitializeComponent()
        {
            this.daltedorTableLayoutPanel = new DaltedorTableLayoutPanel();
            this.daltedorTitlePanel = new DaltedorPanel();
            this.daltedorBottomPanel = new DaltedorPanel();
            this.daltedorButtonCancel = new DaltedorButton();
            this.daltedorButtonBack = new DaltedorButton();
            this.daltedorButtonNext = new DaltedorButton();
            this.daltedorMainPanel = new DaltedorPanel();
            this.daltedorTableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.daltedorTitlePanel)).BeginInit();
            ((ISupportInitialize)(this.daltedorBottomPanel)).BeginInit();
            this.daltedorBottomPanel.SuspendLayout();
            ((ISupportInitialize)(this.daltedorMainPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // daltedorTableLayoutPanel
            // 
            this.daltedorTableLayoutPanel.BorderStyle = BorderStyle.FixedSingle;
            this.daltedorTableLayoutPanel.ColumnCount = 1;
            this.daltedorTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.daltedorTableLayoutPanel.Controls.Add(this.daltedorTitlePanel, 0, 0);
            this.daltedorTableLayoutPanel.Controls.Add(this.daltedorBottomPanel, 0, 2);
            this.daltedorTableLayoutPanel.Controls.Add(this.daltedorMainPanel, 0, 1);
            this.daltedorTableLayoutPanel.Dock = DockStyle.Fill;
            this.daltedorTableLayoutPanel.Location = new Point(0, 0);
            this.daltedorTableLayoutPanel.Name = "daltedorTableLayoutPanel";
            this.daltedorTableLayoutPanel.RowCount = 3;
            this.daltedorTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 75F));
            this.daltedorTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.daltedorTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            this.daltedorTableLayoutPanel.Size = new Size(521, 379);
            this.daltedorTableLayoutPanel.TabIndex = 0;
            // 
            // daltedorTitlePanel
            // 
            this.daltedorTitlePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.daltedorTitlePanel.Dock = DockStyle.Fill;
            this.daltedorTitlePanel.Location = new Point(3, 3);
            this.daltedorTitlePanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.daltedorTitlePanel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.daltedorTitlePanel.Name = "daltedorTitlePanel";
            this.daltedorTitlePanel.Size = new Size(513, 69);
            this.daltedorTitlePanel.TabIndex = 0;
            // 
            // daltedorBottomPanel
            // 
            this.daltedorBottomPanel.Controls.Add(this.daltedorButtonCancel);
            this.daltedorBottomPanel.Controls.Add(this.daltedorButtonBack);
            this.daltedorBottomPanel.Controls.Add(this.daltedorButtonNext);
            this.daltedorBottomPanel.Dock = DockStyle.Fill;
            this.daltedorBottomPanel.Location = new Point(3, 335);
            this.daltedorBottomPanel.Name = "daltedorBottomPanel";
            this.daltedorBottomPanel.Size = new Size(513, 39);
            this.daltedorBottomPanel.TabIndex = 2;
            // 
            // daltedorButtonCancel
            // 
            this.daltedorButtonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.daltedorButtonCancel.Location = new Point(263, 12);
            this.daltedorButtonCancel.Name = "daltedorButtonCancel";
            this.daltedorButtonCancel.Shortcut = Keys.None;
            this.daltedorButtonCancel.Size = new Size(75, 23);
            this.daltedorButtonCancel.TabIndex = 1;
            this.daltedorButtonCancel.Text = "Anuluj";
            // 
            // daltedorButtonBack
            // 
            this.daltedorButtonBack.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.daltedorButtonBack.Location = new Point(344, 12);
            this.daltedorButtonBack.Name = "daltedorButtonBack";
            this.daltedorButtonBack.Shortcut = Keys.None;
            this.daltedorButtonBack.Size = new Size(75, 23);
            this.daltedorButtonBack.TabIndex = 2;
            this.daltedorButtonBack.Text = "< Wstecz";
            // 
            // daltedorButtonNext
            // 
            this.daltedorButtonNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.daltedorButtonNext.Location = new Point(425, 12);
            this.daltedorButtonNext.Name = "daltedorButtonNext";
            this.daltedorButtonNext.Shortcut = Keys.None;
            this.daltedorButtonNext.Size = new Size(75, 23);
            this.daltedorButtonNext.TabIndex = 3;
            this.daltedorButtonNext.Text = "Dalej >";
            // 
            // daltedorMainPanel
            // 
            this.daltedorMainPanel.Dock = DockStyle.Fill;
            this.daltedorMainPanel.Location = new Point(3, 78);
            this.daltedorMainPanel.Name = "daltedorMainPanel";
            this.daltedorMainPanel.Size = new Size(513, 251);
            this.daltedorMainPanel.TabIndex = 0;
            // 
            // DaltedorWizardControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.daltedorTableLayoutPanel);
            this.Name = "DaltedorWizardControl";
            this.Size = new Size(521, 379);
            this.Controls.SetChildIndex(this.daltedorTableLayoutPanel, 0);
            this.daltedorTableLayoutPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.daltedorTitlePanel)).EndInit();
            ((ISupportInitialize)(this.daltedorBottomPanel)).EndInit();
            this.daltedorBottomPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.daltedorMainPanel)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
	}
}
