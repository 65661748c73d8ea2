namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// An action the form view is asked to do (by the name of the task, e.g. SetFocusToElementTask)
    /// with its argument (e.g. the XPath of the item to focus).
    /// </summary>
    public class ActionTaskInfo
    {
        public ActionTaskInfo(string actionName, object parameter)
        {
            ActionName = actionName;
            Parameter = parameter;
        }

        public string ActionName { get; }

        public object Parameter { get; }
    }
}
