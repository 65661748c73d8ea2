/*
 * Switches the labels of visible horizontal command buttons on or off as the group's width
 * changes. The first width change after the items source changes records the labelled width of
 * those buttons, the toggle buttons' width, and a fallback MinWidth. Later width changes compare
 * the width left after the toggle buttons with that labelled width. Labels are hidden once it no
 * longer fits and shown again once it does.
 */
namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using PrilaDex.Common.Controls;
    using PrilaDex.Common.Controls.Helpers;

    public class AdaptiveCommandButtonsGroup : CardIndexCommandButtonsGroup
    {
        /// <summary>
        /// Sum of the horizontal buttons' labelled widths plus left and right padding, recorded on
        /// first load; null until then.
        /// </summary>
        private double? horizontalButtonsWithLaberlRenderSizeOnStart;

        /// <summary>
        /// Width of the visible toggle buttons on first load. It is subtracted from every width
        /// before comparing, and it is 0 until then.
        /// </summary>
        private double toggleButtonsRenderSizeOnStart;

        /// <summary>
        /// False until SetButtonsState takes its measurements. Resetting it makes the next width
        /// change measure again.
        /// </summary>
        private bool buttonsFirstTimeLoaded;

        private bool? horizontalButtonsLabelIsHiddenByDefinition;

        /// <summary>
        /// Null until the first measured width change, so that change can never be skipped as a
        /// no-op.
        /// </summary>
        private bool? horizontalButtonsShowsButtonLabel;

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);

            if (this.ListControl != null)
            {
                // Forces new measurements for the new items on the next width change.
                this.buttonsFirstTimeLoaded = false;
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            var newSize = this.MeasureAvalibleWidth(sizeInfo.NewSize.Width);
            var previousSize = this.MeasureAvalibleWidth(sizeInfo.PreviousSize.Width);

            // Skips the work when labels are hidden by definition. It also skips growing while
            // labels already show and shrinking while they are already hidden, because neither
            // could change anything.
            bool buttonCanChange = this.horizontalButtonsLabelIsHiddenByDefinition != true
                && !((this.horizontalButtonsShowsButtonLabel == true && newSize > previousSize)
                || this.horizontalButtonsShowsButtonLabel == false && newSize < previousSize);

            if (!buttonCanChange)
            {
                base.OnRenderSizeChanged(sizeInfo);
                return;
            }

            var allChildButtons = this.GetChildButtons();
            var horizontalButtons = this.GetHorizontalButtons(allChildButtons);
            
            if (sizeInfo.WidthChanged
                && this.Items.Count > 0
                && horizontalButtons.Any())
            {
                var toggleButtons = this.GetChildToggleButtons();

                this.SetButtonsState(horizontalButtons, toggleButtons, allChildButtons);
                
                // Example: labelled width 300, toggles 80. A width of 350 leaves 270, which is at
                // most 300, so labels are hidden. A width of 400 leaves 320, so they are shown
                // again.
                if (this.horizontalButtonsWithLaberlRenderSizeOnStart >= newSize
                    && this.horizontalButtonsShowsButtonLabel == true)
                {
                    this.ChangeHorizontalButtonsLabelVisibilityState(horizontalButtons, false);
                }
                else if (this.horizontalButtonsWithLaberlRenderSizeOnStart < newSize
                    && this.horizontalButtonsShowsButtonLabel == false)
                {
                    this.ChangeHorizontalButtonsLabelVisibilityState(horizontalButtons, true);
                }
            }

            base.OnRenderSizeChanged(sizeInfo);
        }

        /// <summary>
        /// Also records the new state, which the next width change reads in its skip check.
        /// </summary>
        private void ChangeHorizontalButtonsLabelVisibilityState(IEnumerable<CommandButton> horizontalButtons, bool isVisibleNewState)
        {
            if (horizontalButtons != null)
            {
                horizontalButtons.ForEach(x => x.ShowButtonLabel = isVisibleNewState);
            }

            this.horizontalButtonsShowsButtonLabel = isVisibleNewState;
        }

        /// <summary>
        /// Returns only buttons that are horizontal and visible, or an empty sequence when there
        /// are none.
        /// </summary>
        private IEnumerable<CommandButton> GetHorizontalButtons(IEnumerable<CommandButton> buttons = null)
        {
            buttons = buttons ?? this.GetChildButtons();

            if (buttons != null && buttons.Any())
            {
                var horizontalButtons = buttons?
                    .Where(x => x.Orientation == System.Windows.Controls.Orientation.Horizontal && x.Visibility == Visibility.Visible);

                return horizontalButtons.Any()
                    ? horizontalButtons
                    : Enumerable.Empty<CommandButton>();
            }

            return Enumerable.Empty<CommandButton>();
        }

        private void SetButtonsState(
            IEnumerable<CommandButton> horizontalButtons, 
            IEnumerable<CommandToggleButton> toggleButtons, 
            IEnumerable<CommandButton> allCommandButtons)
        {
            // Re-reads the current label state on every call, since the first button stands for
            // all of them.
            this.horizontalButtonsShowsButtonLabel = horizontalButtons.First().ShowButtonLabel;

            if (this.buttonsFirstTimeLoaded == false)
            {
                this.horizontalButtonsWithLaberlRenderSizeOnStart = this.MeasureButtonsWithLabels(horizontalButtons) + this.Padding.Left + this.Padding.Right;
                this.horizontalButtonsLabelIsHiddenByDefinition = horizontalButtons.First().IsLabelHiddeenByDefinition;
                // Only visible toggle buttons count; a null sequence gives 0.
                this.toggleButtonsRenderSizeOnStart = toggleButtons?.Where(x => x.IsVisible).Sum(x => x.MeasureToggleButtonsWithLabels()) ?? 0;

                // Keeps an existing nonzero MinWidth and computes one only when it is 0.
                this.SetValue(
                    FrameworkElement.MinWidthProperty, 
                    this.MinWidth == 0 ? this.MeasureMinWidth(allCommandButtons) : this.MinWidth);

                this.buttonsFirstTimeLoaded = true;
            }
        }

        private double MeasureButtonsWithLabels(IEnumerable<CommandButton> horizontalButtons)
        {
            if (horizontalButtons == null)
            {
                return 0;
            }

            return horizontalButtons.Sum(x => x.MeasureButtonsWithLabels());
        }

        private double MeasureMinWidth(IEnumerable<CommandButton> buttons = null)
        {
            buttons = buttons ?? this.GetChildButtons();

            // When there are no buttons, the null result falls back to the toggle width alone.
            return buttons?.Where(x => x.Visibility == Visibility.Visible).Sum(x => x.MeasureMinWidth()) + this.toggleButtonsRenderSizeOnStart ?? this.toggleButtonsRenderSizeOnStart;
        }

        /// <summary>
        /// Before first load this returns the width unchanged, because the toggle width is still 0.
        /// </summary>
        private double MeasureAvalibleWidth(double actulaWidth)
        {
            return actulaWidth - this.toggleButtonsRenderSizeOnStart;
        }

        private IEnumerable<CommandButton> GetChildButtons()
        {
            return VisualTreeHelpers.FindVisualChildren<CommandButton>(this);
        }

        private IEnumerable<CommandToggleButton> GetChildToggleButtons()
        {
            return VisualTreeHelpers.FindVisualChildren<CommandToggleButton>(this);
        }
    }
}
