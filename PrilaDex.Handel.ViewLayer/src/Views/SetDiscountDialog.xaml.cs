/*
 * Dialog that sets a discount on document positions either as a percentage or as an amount, backed
 * by ISetDocumentDiscountViewModel. Init reads the maximum discount, currency and current discount
 * from the view model. The two Checked handlers switch the input mask and convert the current
 * Discount between percent and amount relative to MaxDiscount. OK asks the view model to verify
 * the value, and only then applies it and reports true; otherwise a message is shown and the
 * dialog stays open.
 */
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.BusinessLayer.Entities.Documents;
using PrilaDex.Handel.Interfaces.ViewModels.Documents;
using Unity;

namespace PrilaDex.Handel.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for SetDiscountDialog.xaml
    /// </summary>
    public partial class SetDiscountDialog : DialogBaseControl
    {
        private decimal discount;

        /// <summary>
        /// Set by Init; Button_Ok uses it without a null check, so Init must run before OK is
        /// pressed.
        /// </summary>
        private ISetDocumentDiscountViewModel discountViewModel;

        /// <summary>
        /// Filled by Unity property injection and used to show the verification message.
        /// </summary>
        [Dependency] public IShowMessage ShowMessageService { get; set; }

        public decimal Discount {
            get { return discount; }
            set
            {
                // PropertyChanged is raised only when the value actually changes.
                if (discount != value)
                {
                    discount = value;
                    OnPropertyChanged("Discount");
                }
                discount = value;
            }
        }

        public decimal MaxDiscount { get; set; }

        public bool IsPercentageDiscount { get; set; }

        public string Currency { get; set; }

        public SetDiscountDialog()
        {
            InitializeComponent();
        }

        public void Init(ISetDocumentDiscountViewModel viewModel)
        {
            discountViewModel = viewModel;
            discountViewModel.GetPositionsDiscountParam(out decimal maxDiscount, out string docCurrency, out decimal discount);
            MaxDiscount = maxDiscount;
            Currency = docCurrency;
            Discount = discount;
        }

        private void SetDiscountDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Assumes the control is hosted in a Window, since GetWindow returns null otherwise.
            var parentWindow = Window.GetWindow(this);
            parentWindow.Topmost = true;
            parentWindow.SizeToContent = SizeToContent.WidthAndHeight;
            parentWindow.ResizeMode = ResizeMode.NoResize;

            DiscountValue.Focusable = true;
            Keyboard.Focus(DiscountValue);
        }

        private void DiscountPercent_OnChecked(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable, so both null and false leave the input untouched.
            if (DiscountPercent.IsChecked != null)
                if (DiscountPercent.IsChecked.Value)
                {
                    // Clears the text and switches to a percent mask with two decimals.
                    DiscountValue.Text = "";
                    DiscountValue.Mask = "#0.00";
                    DiscountValue.Focusable = true;
                    Keyboard.Focus(DiscountValue);

                    IsPercentageDiscount = true;

                    // The guard prevents division by zero, and with no positive maximum the field
                    // stays empty. For example, Discount 25 with MaxDiscount 200 gives (25 / 200)
                    // * 100 = 12.5 percent.
                    if (MaxDiscount > 0)
                    {
                        var v = (Discount / MaxDiscount) * 100;
                        DiscountValue.EditValue = v;
                    }
                }
        }

        private void DiscountAmount_OnChecked(object sender, RoutedEventArgs e)
        {
            if (DiscountAmount.IsChecked != null)
                if (DiscountAmount.IsChecked.Value)
                {
                    // Clears the text and switches to a wider amount mask with two decimals.
                    DiscountValue.Text = "";
                    DiscountValue.Mask = "###########0.00";
                    DiscountValue.Focusable = true;
                    Keyboard.Focus(DiscountValue);

                    IsPercentageDiscount = false;

                    // Converts a percentage into an amount. For example, Discount 10 with
                    // MaxDiscount 200 gives (10 / 100) * 200 = 20.
                    if (MaxDiscount > 0)
                    {
                        var v = (Discount / 100) * MaxDiscount;
                        DiscountValue.EditValue = v;
                    }
                }
        }

        private void Button_Cancel(object sender, RoutedEventArgs e)
        {
            CloseWindow(false);
        }

        private void Button_Ok(object sender, RoutedEventArgs e)
        {
            // On failure, msgContent carries the reason and is shown over the parent window. The
            // dialog stays open so the value can be corrected.
            if (discountViewModel.VerifyDiscountValue(Discount, IsPercentageDiscount, out string msgContent))
            {
                discountViewModel.SetPositionsDiscount(Discount, IsPercentageDiscount);
                CloseWindow(true);
            }
            else
                ShowMessageService.ShowMessage(msgContent, Window.GetWindow(this));
        }

        public void CloseWindow(bool result)
        {
            // Both buttons go through here, passing the result to DialogResult.
            this.DialogResult = result;
        }
    }
}
