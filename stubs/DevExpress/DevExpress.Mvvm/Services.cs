// Stand-in for the DevExpress MVVM service interfaces (DevExpress.Mvvm): replaces ISupportServices,
// ISupportParentViewModel, ISupportParameter, IServiceContainer and the services the view models ask for
// (message box, dialog, wizard). The services themselves are supplied by views; none is registered here.
using System.ComponentModel;

namespace DevExpress.Mvvm
{
    public interface ISupportServices
    {
        IServiceContainer ServiceContainer { get; }
    }

    public interface ISupportParentViewModel
    {
        object ParentViewModel { get; set; }
    }

    public interface ISupportParameter
    {
        object Parameter { get; set; }
    }

    public interface IServiceContainer
    {
        void RegisterService(object service);
        T GetService<T>() where T : class;
    }

    public enum MessageButton { OK, OKCancel, YesNoCancel, YesNo }

    public enum MessageIcon { None, Error, Question, Warning, Information }

    public enum MessageResult { None, OK, Cancel, Yes, No }

    public interface IMessageBoxService
    {
        /// <summary>Shows the message; returns the button pressed.</summary>
        MessageResult ShowMessage(string messageBoxText, string caption, MessageButton button, MessageIcon icon);
    }

    public interface IDialogService
    {
        /// <summary>Shows the dialog's view with the view model given and the buttons asked for; returns the button pressed.</summary>
        MessageResult ShowDialog(MessageButton dialogButtons, string title, object viewModel);
    }

    public interface IWizardService
    {
        /// <summary>Shows the page named, with the view model given (or the one its view creates when null).</summary>
        void Navigate(string viewType, object viewModel, object param, object parentViewModel);

        /// <summary>Shows the page named; its view creates the view model.</summary>
        void Navigate(string viewType, object param, object parentViewModel);
    }

    public interface ISupportWizardNextCommand
    {
        bool CanGoForward { get; }
        void OnGoForward(CancelEventArgs e);
    }

    public interface ISupportWizardBackCommand
    {
        bool CanGoBack { get; }
        void OnGoBack(CancelEventArgs e);
    }

    public interface ISupportWizardFinishCommand
    {
        bool CanFinish { get; }
        void OnFinish(CancelEventArgs e);
    }

    public interface ISupportWizardCancelCommand
    {
        bool CanCancel { get; }
        void OnCancel(CancelEventArgs e);
    }
}
