/*
 * Hosts an attachment list selection inside a dialog window. When it loads it restores the window
 * size from layout settings, and when the window closes it saves the actual size. The selection
 * column's width and header checkbox follow the view model's GroupSelection flag. Confirm, Cancel,
 * Enter and Escape all end the dialog by setting DialogResult.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Navigation.Interfaces;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Key = System.Windows.Input.Key;

namespace PrilaDex.Handel.ViewLayer.Views;

/// <summary>
///   Interaction logic for AttachmentListSelectorView.xaml
/// </summary>
public partial class AttachmentListSelectorView
{
    private readonly ILayoutSettingsService _layoutSettingsService;
    private readonly AttachmentListViewModel _viewModel;

    public AttachmentListSelectorView(AttachmentListViewModel viewModel, ILayoutSettingsService layoutSettingsService)
    {
        DataContext = viewModel;
        _viewModel = viewModel;
        _layoutSettingsService = layoutSettingsService;
        InitializeComponent();

        Loaded += OnLoaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        LoadLayoutSettings();
        MainGridControl.Focus();

        // Group selection widens the column to 19 and shows a select-all checkbox in its header;
        // otherwise the column is 10 wide with no header checkbox.
        if (_viewModel.GroupSelection)
        {
            SelectionColumn.Width = 19;
            SelectionColumn.ShowCheckBoxInHeader = true;
        }
        else
        {
            SelectionColumn.Width = 10;
            SelectionColumn.ShowCheckBoxInHeader = false;
        }
    }

    private void LoadLayoutSettings()
    {
        // Runs from Loaded, when the control already sits inside its window, so GetWindow can find
        // it.
        var window = Window.GetWindow(this);

        // The key is the full type name plus ".Frame", the same key OnClosing writes, so the size
        // saved at close is the one read here on the next load.
        var frameParams = _layoutSettingsService.GetLayoutSettings<FrameParams>(GetType().ToString() + ".Frame", "");

        // Without saved settings the window keeps its own size; the 400 by 700 minimums apply in
        // both branches.
        if (frameParams is not null)
        {
            window.Height = frameParams.Size.Height;
            window.Width = frameParams.Size.Width;
            window.MinHeight = 400;
            window.MinWidth = 700;
        }
        else
        {
            window.MinHeight = 400;
            window.MinWidth = 700;
        }

        window.Closing += OnClosing;
    }

    private void OnClosing(object sender, CancelEventArgs e)
    {
        // Only the actual width and height carry values; the first two arguments are always zero.
        var currentParams = new FrameParams(0, 0, (sender as Window).ActualWidth, (sender as Window).ActualHeight);
        _layoutSettingsService.SaveLayoutSettings(GetType().ToString() + ".Frame", "", currentParams);
    }

    /// <summary>
    /// Setting DialogResult on a window opened with ShowDialog closes it and hands the value back
    /// to the caller.
    /// </summary>
    private void CloseWindow(bool result)
    {
        Window.GetWindow(this).DialogResult = result;
    }

    private void ConfirmButton_Click(object sender, RoutedEventArgs e)
    {
        CloseWindow(true);
    }

    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
        CloseWindow(false);
    }

    private void UserControl_PreviewKeyUp(object sender, KeyEventArgs e)
    {
        // Reacts on key up: Return confirms and stops here, Escape cancels, and every other key is
        // ignored.
        if (e.Key == Key.Return)
        {
            CloseWindow(true);
            return;
        }

        if (e.Key == Key.Escape)
        {
            CloseWindow(false);
        }
    }

    private void TextEdit_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        // An empty or whitespace-only value is replaced by "120", so the field is never left
        // blank.
        if (sender is DevExpress.Xpf.Editors.TextEdit textBox && string.IsNullOrWhiteSpace(textBox.Text))
        {
            textBox.Text = "120";
        }
    }
}
