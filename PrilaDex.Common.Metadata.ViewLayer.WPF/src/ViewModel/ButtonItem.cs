/*
 * View-model for one clickable button: it carries the ICommand to run, plus its visibility, focus,
 * style, tooltip and test id, and it can belong to a MultiButtonItem group. Visibility changes
 * only through SetVisible, which raises the change notification and then asks the parent group to
 * recompute its current button. SetLastUsed forwards to the same parent so the group remembers
 * this button. Focus is kept on UIMetadata, which is created only when focus is first set to true.
 * ModifyAttribute accepts the names DisplayName, Description and Style and maps them onto
 * VisibleName, Description and Style.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class ButtonItem : UIItem
    {
        /// <summary>
        /// Starts visible; IsVisible has no setter, so SetVisible is the only way to change this.
        /// </summary>
        private bool isVisible = true;
        private string style;

        public ICommand Command { get; set; }

        public override bool IsVisible
        {
            get => this.isVisible;
        }

        public void SetVisible(bool isVisible)
        {
            // Setting the same value does nothing, so no notification is raised and the parent
            // group is not recomputed.
            if (this.isVisible != isVisible)
            {
                this.isVisible = isVisible;
                FirePropertyChanged(nameof(IsVisible));
                // The field is updated before this call, so the parent's CurrentButton query
                // already sees the new visibility.
                MultiButtonParent?.CurrentButtonChanged();
            }
        }

        public void SetLastUsed()
        {
            MultiButtonParent?.SetLastUsed(this);
        }

        public override bool IsFocused
        {
            get
            {
                return UIMetadata?.IsFocused ?? false;
            }

            set
            {
                // With no UIMetadata the getter already reports false, so a false value creates
                // nothing; the constructor's IsFocused = false therefore leaves a null UIMetadata
                // null.
                if (UIMetadata == null)
                {
                    if (value)
                    {
						UIMetadata = new UIMetadata { IsFocused = value };
						this.FirePropertyChangedWithAncestors(nameof(IsFocused));
					}
                }
                else if (UIMetadata.IsFocused != value)
                {
					UIMetadata.IsFocused = value;
					this.FirePropertyChangedWithAncestors(nameof(IsFocused));
				}
			}
        }

        public virtual bool IsDefault { get; set; }
        public virtual bool IsCancel { get; set; }
        public string Style
        {
            get => style;
            set
            {
                if (style != value)
                { 
                    style = value;
                    FirePropertyChanged(nameof(Style));
                }
            }
        }

        public override string Tooltip
        {
            get
            {
                // A two-character backslash-n sequence in Description becomes a real line break,
                // so "Save\nCtrl+S" typed that way shows on two lines; a null Description gives an
                // empty builder.
                var _tooltip = new StringBuilder(Description?.Replace("\\n", "\n") ?? string.Empty);
                return TooltipTextHelper.PrepareTooltipText(this, _tooltip, true);
            }
        }
        public UIDataOperation OperationDetails { get;  }

        /// <summary>
        /// The id is "Button:" followed by the result of joining XPath and Name.
        /// </summary>
        public override string TestId => $"Button:{XPathExtensions.JoinWithRoot(XPath, Name)}";

        public MultiButtonItem MultiButtonParent { get; set; }

        public ButtonItem(string name, string visibleName, ICommand command, UIDataOperation operationDetails = null, UIMetadata uiMetadata = null)
            :base(name, null, uiMetadata, null)
        {
            Command = command;
            VisibleName = visibleName;
            OperationDetails = operationDetails;
            Description = operationDetails?.Description;
            IsFocused = false;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The command reference is dropped after base disposal has run.
            Command = null;
        }

        /// <summary>
        /// Attribute names this button accepts in ModifyAttribute; matching is exact and
        /// case-sensitive.
        /// </summary>
        private static string[] ModifiableProperties = {
            nameof(UIDataOperation.DisplayName),
            nameof(UIDataOperation.Description),
            nameof(UIMetadata.Style)
        };
        private bool IsModifiableProperty(string attribute, Type type)
        {
            return ModifiableProperties.Contains(attribute);
        }
        /// <summary>
        /// Always true; attributes outside the list are rejected later by ModifyAttribute itself.
        /// </summary>
        public override bool CanModifyAttribute(Dictionary<string, object> parameters)
        {
            return true;
        }
        /// <summary>
        /// Returns false only for names not in the list; otherwise returns true, and a null value
        /// sets the target property to null.
        /// </summary>
        public override bool ModifyAttribute(string attribute, object value, Dictionary<string, object> parameters)
        {
            if (!IsModifiableProperty(attribute, value?.GetType()))
            {
                return false;
            }

            if (string.Equals(attribute, nameof(UIDataOperation.DisplayName)))
            {
                VisibleName = value?.ToString();
            }
            else if (string.Equals(attribute, nameof(UIDataOperation.Description)))
            {
                Description = value?.ToString();
            }
            else if (string.Equals(attribute, nameof(UIMetadata.Style)))
            {
                Style = value?.ToString();
            }

            return true;
        }
    }
}
