/*
 * Displays related documents in a grid. Once the control has loaded, it takes its view model from
 * the DataContext and expands every group in the grid. Dispose releases the bindings, the view
 * model, the grid's columns and the format conditions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Printing.Native;
using PrilaDex.Common.Controls.Helpers;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.ApplicationLayer.ViewModels;

namespace PrilaDex.Handel.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for RelatedDocumentsView.xaml
    /// </summary>
    public partial class RelatedDocumentsView : UserControl, IDisposable
    {
        private RelatedDocumentsViewModel viewModel;
        private bool disposedValue;

        public RelatedDocumentsView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // If the DataContext is not a RelatedDocumentsViewModel when the control loads, this
            // is null, and Dispose then skips disposing it.
            viewModel = DataContext as RelatedDocumentsViewModel;
            RelatedDocumentsGrid.ExpandAllGroups();
        }
        protected virtual void Dispose(bool disposing)
        {
            // The disposedValue guard makes repeated calls do nothing. Clearing the style and
            // template runs even when disposing is false.
            if (!disposedValue)
            {
                if (disposing)
                {
                    InputBindings.ClearInputBindings();
                    this.ClearBindings();
                    // The view model captured in OnLoaded is disposed together with the view.
                    viewModel?.Dispose();
                    RelatedDocumentsGrid?.Columns?.Clear();
                    RelatedDocumentsGrid?.OnDispose();
                    RelatedDocumentsGridView?.FormatConditions.Clear();
                    RelatedDocumentsGridView?.OnDispose();
                    this.OnDispose();
                }
                viewModel = null;
                this.Style = null;
                this.Template = null;
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
