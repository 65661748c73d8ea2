/*
 * Wraps a command that comes either from a command plugin or from a card index menu operation,
 * together with the UIDataOperation that describes it, so that its header, icon and description
 * can be changed at run time. Each constructor sets exactly one of CommandPlugin and MenuItem.
 * ModifyAttribute writes the new value to Operation first and then copies it onto whichever source
 * is present, so the operation and the shown header or icon stay in step. CanModifyAttribute
 * reports whether an operation and a source exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class CommandItem : UIItem
    {
        private ICommandPlugin CommandPlugin { get; set; }
        private CardIndexMenuOperation MenuItem { get; set; }
        private UIDataOperation Operation { get; }
        public ICommand Command { get; set; }

        public CommandItem(ICommandPlugin commandPlugin, UIDataOperation operation, UIMetadata uiMetadata) : base(null, uiMetadata, null)
        {
            CommandPlugin = commandPlugin;
            Operation = operation;
            // The as-cast gives null for any other plugin type, and Command is then null.
            Command = (commandPlugin as CommandWrapperPlugin<RendererControlViewModel>)?.WrappedCommand;
        }

        public CommandItem(CardIndexMenuOperation menuItem, UIDataOperation operation, UIMetadata uiMetadata) : base(null, uiMetadata, null)
        {
            MenuItem = menuItem;
            Operation = operation;
            // menuItem is dereferenced here, so a null argument throws a NullReferenceException.
            Command = menuItem.Command;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Command = null;
            // References are cleared only after base disposal has run.
            CommandPlugin = null;
            MenuItem = null;
        }

        private static string[] ModifiableProperties = {
            nameof(UIDataOperation.DisplayName),
            nameof(UIDataOperation.DisplayName2),
            nameof(UIDataOperation.IconName),
            nameof(UIDataOperation.Description)
        };
        private bool IsModifiableProperty(string attribute, Type type)
        {
            return ModifiableProperties.Contains(attribute);
        }

        public override bool CanModifyAttribute(Dictionary<string, object> parameters)
        {
            // True only when both an operation and at least one command source are present.
            return Operation != null && (CommandPlugin != null || MenuItem != null);
        }

        /// <summary>
        /// These helpers use Operation without a null check; CanModifyAttribute is what reports
        /// whether Operation is set.
        /// </summary>
        private void ModifyAttribute_DisplayName(object value)
        {
            Operation.DisplayName = value?.ToString();
            if (CommandPlugin != null)
            {
                CommandPlugin.HeaderInfo = Operation.DisplayName;
            }
            if (MenuItem != null)
            {
                MenuItem.HeaderInfo = Operation.DisplayName;
            }
        }
        private void ModifyAttribute_DisplayName2(object value)
        {
            // DisplayName2 is stored only for a wrapper plugin; otherwise neither Operation nor
            // any header changes. The wrapper's HeaderInfo, the same property DisplayName writes,
            // receives the DisplayName2 value.
            if (CommandPlugin is CommandWrapperPlugin<RendererControlViewModel> commandWrapper)
            {
                commandWrapper.HeaderInfo = Operation.DisplayName2 = value?.ToString();
            }
        }
        private void ModifyAttribute_IconName(object value)
        {
            Operation.IconName = value?.ToString();
            if (CommandPlugin != null)
            {
                CommandPlugin.ImageSourceName = Operation.IconName;
            }
            if (MenuItem != null)
            {
                MenuItem.ImageSourceName = Operation.IconName;
            }
        }
        private void ModifyAttribute_Description(object value)
        {
            Operation.Description = value?.ToString();
            // After a description change the command's RaiseCanExecuteChanged is called; this is
            // skipped when Command is null.
            Command?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Returns true for every listed name, even for DisplayName2 when no wrapper plugin exists
        /// and nothing was written.
        /// </summary>
        public override bool ModifyAttribute(string attribute, object value, Dictionary<string, object> parameters)
        {
            if (!IsModifiableProperty(attribute, value?.GetType()))
            {
                return false;
            }

            // nameof on the instance property yields the same plain name, "DisplayName", as the
            // entry in ModifiableProperties.
            if (string.Equals(attribute, nameof(Operation.DisplayName)))
            {
                ModifyAttribute_DisplayName(value);
            }
            else if (string.Equals(attribute, nameof(Operation.DisplayName2)))
            {
                ModifyAttribute_DisplayName2(value);
            }
            else if (string.Equals(attribute, nameof(Operation.IconName)))
            {
                ModifyAttribute_IconName(value);
            }
            else if (string.Equals(attribute, nameof(Operation.Description)))
            {
                ModifyAttribute_Description(value);
            }

            return true;
        }
    }
}
