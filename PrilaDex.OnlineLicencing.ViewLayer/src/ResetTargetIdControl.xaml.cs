/*
 * Hosts the target-ID reset screen for IResetTargetIdControl callers. Unlike some sibling
 * controls, it assigns the ResetTargetIdViewModel as DataContext after InitializeComponent, so
 * XAML bindings pick it up only when it is assigned.
 */
using System.Windows.Controls;
using DevExpress.Mvvm;
using PrilaDex.OnlineLicencing.Interfaces.UI;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Events;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;

namespace PrilaDex.OnlineLicencing.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for ResetTargetIdControl.xaml
    /// </summary>
    public partial class ResetTargetIdControl : UserControl, IResetTargetIdControl
    {
        public ResetTargetIdControl(ResetTargetIdViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
