/*
 * Picks the cell template for a DevExpress grid cell from the metadata attached to its column,
 * returning a DataTemplate resource found by a fixed key. The cell data yields a column
 * descriptor. Its value type, icon flag, single-choice flag, drop-down definition, hyperlink kind
 * and multiline flag are tested in a fixed order, and the first match decides the resource key.
 * The key is resolved with TryFindResource from the container upward, so the templates must be
 * defined in a resource dictionary the grid can see. If any step fails, null is returned and no
 * template is chosen.
 */
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using static PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel.GridUIItem;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public class ColumnTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only GridCellData items are handled. Any other item, a column with no descriptor, a
            // container that is not a FrameworkElement, or a descriptor without a Type all end in
            // null.
            if (item is GridCellData itemWithData)
            {
                var elementUI = itemWithData.GridColumn();
                if (elementUI != null)
                {
                    if (container is FrameworkElement element)
                    {
                        var type = elementUI.Type;
                        if (type != null)
                        {
                            var basetype = type.GetBaseType();
                           
                            object obj;

                            // Order matters here. An icon wins over every other setting, and the
                            // single-choice test comes before the drop-down and plain boolean
                            // branches, so a single-choice bool gets radio buttons rather than a
                            // check box.
                            if (elementUI.HasIcon)
                            {
                                obj = element.TryFindResource("IconColumn");
                            }
                            else if (elementUI.IsSingle && basetype == typeof(bool))
                            {
                                obj = element.TryFindResource("RadioButtonColumn");
                            }
                            else if (elementUI.DropDown != null)
                            {
                                // The drop-down kind is chosen by the runtime type name of the
                                // DropDown object, and prefixes are tested before suffixes. For
                                // example, a type named RefreshableServerModeLookUpEditColumn gets
                                // the refreshable template, not the server-mode or plain lookup
                                // one.
                                var type2 = elementUI.DropDown.GetType();
                                var dropDownCtype = type2.Name;
                                if (dropDownCtype.StartsWith("Refreshable"))
                                {
                                    obj = element.TryFindResource("RefreshableServerModeLookUpEditColumn");
                                }
                                else if (dropDownCtype.StartsWith("ServerMode"))
                                {
                                    obj = element.TryFindResource("ServerModeLookUpEditColumn");
                                }
                                else if (dropDownCtype.EndsWith("LookUpEditColumn"))
                                {
                                    obj = element.TryFindResource("LookUpEditColumn");
                                }
                                else if (dropDownCtype.EndsWith("CheckedComboBoxEditColumn"))
                                {
                                    obj = element.TryFindResource("CheckedComboBoxColumn");
                                }
                                else if (!String.IsNullOrEmpty(elementUI.DropDown.ItemTemplate))
                                {
                                    obj = element.TryFindResource("ComboBoxWithTemplateColumn");
                                }
                                else
                                {
                                    obj = element.TryFindResource("ComboBoxColumn");
                                }
                            }
                            else if (basetype.IsNumeric())
                            {
                                obj = element.TryFindResource("NumericColumn");
                            }
                            else if (basetype == typeof(bool))
                            {
                                obj = element.TryFindResource("CheckBoxColumn");
                            }
                            else if (basetype == typeof(DateTime))
                            {
                                obj = element.TryFindResource("DateTimeColumn");
                            }
                            else if (elementUI.HyperlinkType != HyperlinkType.None)
                            {
                                obj = element.TryFindResource("HyperlinkColumn");
                            }
                            else
                            {
                                obj = element.TryFindResource(elementUI.IsMultiline ? "MultilineTextColumn" : "TextColumn");
                            }

                            // A missing resource, or a resource of another type, yields null
                            // rather than an exception.
                            if (obj is DataTemplate template)
                                return template;
                        }
                    }
                }
            }
            return null;
        }
    }
}
