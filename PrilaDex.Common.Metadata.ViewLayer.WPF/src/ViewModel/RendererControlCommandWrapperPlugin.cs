using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.Common.Application;
using PrilaDex.Common.Controls.Commands;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// A command plugin of a form's toolbar: its key gesture (the form runs it when the gesture is
    /// pressed), the menu it opens (a toolbar menu), a state for toggle buttons (with the caption
    /// HeaderInfo2 of the other state and the form parameter that keeps the state), its place on the
    /// toolbar and its test id.
    /// </summary>
    /// <typeparam name="T">The type of the view model the command belongs to.</typeparam>
    public class RendererControlCommandWrapperPlugin<T> : CommandWrapperPlugin<T>, IInputCommandPlugin, ICommandPluginWithMenu
    {
        private readonly CardIndexContextMenu contextMenu;
        private string headerInfo2;
        private bool? state;
        private bool hasState;
        private string stateParameterName;
        private HorizontalAlignment horizontalAlignment;
        private string testId;

        public RendererControlCommandWrapperPlugin(ICommand command, KeyGesture keyGesture)
            : this(command, null, null, null, keyGesture)
        {
        }

        public RendererControlCommandWrapperPlugin(ICommand command, string headerInfo, string imageSourceName,
            CardIndexContextMenu contextMenu, KeyGesture keyGesture)
            : base(command)
        {
            HeaderInfo = headerInfo;
            ImageSourceName = imageSourceName;
            this.contextMenu = contextMenu;
            if (keyGesture != null)
                InputBindings.Add(new KeyBinding(this, keyGesture));
        }

        /// <summary>
        /// The items of the menu the command opens; empty for a command without a menu.
        /// </summary>
        public IList<CardIndexMenuOperation> MenuItems
        {
            get { return contextMenu?.GetMenuItems() ?? new List<CardIndexMenuOperation>(); }
        }

        public bool HasMenu
        {
            get { return contextMenu != null; }
        }

        public string HeaderInfo2
        {
            get { return headerInfo2; }
            set { SetProperty(ref headerInfo2, value); }
        }

        public bool? State
        {
            get { return state; }
            set { SetProperty(ref state, value); }
        }

        public bool HasState
        {
            get { return hasState; }
            set { SetProperty(ref hasState, value); }
        }

        public string StateParameterName
        {
            get { return stateParameterName; }
            set { SetProperty(ref stateParameterName, value); }
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get { return horizontalAlignment; }
            set { SetProperty(ref horizontalAlignment, value); }
        }

        public string TestId
        {
            get { return testId; }
            set { SetProperty(ref testId, value); }
        }
    }
}
