/*
 * Button view-models that add an icon name to ButtonItem. ButtonWithIconAndTextItem handles
 * IconName itself in ModifyAttribute. It hands every other name to ButtonItem.ModifyAttribute, so
 * DisplayName, Description and Style still work there and any other name still returns false.
 * ButtonWithIconItem is the same button built with an empty visible name.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class ButtonWithIconAndTextItem : ButtonItem
    {
        string iconName;
        public string IconName
        {
            get => iconName;
            set
            {
                // A notification is raised only when the name actually changes.
                if (iconName != value)
                {
                    iconName = value;
                    FirePropertyChanged(nameof(IconName));
                }
            }
        }
        public ButtonWithIconAndTextItem(string name, string iconName, string visibleName, ICommand command, UIDataOperation operationDetails = null, UIMetadata uiMetadata = null)
            :base(name, visibleName, command, operationDetails, uiMetadata)
        {
            IconName = iconName;
            Description = operationDetails?.Description;
        }

        /// <summary>
        /// Each class checks against its own private list, so this one holds only the icon
        /// attribute.
        /// </summary>
        private static string[] ModifiableProperties = {
            nameof(UIMetadata.IconName)
        };
        private bool IsModifiableProperty(string attribute, Type type)
        {
            return ModifiableProperties.Contains(attribute);
        }

        /// <summary>
        /// This override handles IconName; DisplayName, Description and Style sent here
        /// are passed on to the base implementation.
        /// </summary>
        public override bool ModifyAttribute(string attribute, object value, Dictionary<string, object> parameters)
        {
            // Names not handled here fall through to the base list instead of failing at once.
            if (!IsModifiableProperty(attribute, value?.GetType()))
            {
                return base.ModifyAttribute(attribute, value, parameters);
            }

            if (string.Equals(attribute, nameof(UIMetadata.IconName)))
            {
                IconName = value?.ToString();
            }

            return true;
        }
    }

    public class ButtonWithIconItem : ButtonWithIconAndTextItem
    {
        public ButtonWithIconItem(string name, string iconName, ICommand command, UIDataOperation operationDetails = null, UIMetadata uiMetadata = null)
            :base(name, iconName, "", command, operationDetails, uiMetadata)
        {
        }
    }
}
