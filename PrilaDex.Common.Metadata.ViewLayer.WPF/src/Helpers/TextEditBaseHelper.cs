/*
 * Adds an AutoTooltip attached property for DevExpress text editors. It trims text with an
 * ellipsis and shows the full text as a tooltip only while the text does not fit. Turning it on
 * hooks SizeChanged, so the check runs again on every resize.
 */
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public class TextEditBaseHelper
    {
        public static readonly DependencyProperty AutoTooltipProperty =
            DependencyProperty.RegisterAttached("AutoTooltip",
                                                typeof(bool),
                                                typeof(TextEditBaseHelper),
                                                new PropertyMetadata(false, OnAutoTooltipPropertyChanged));
        public static bool GetAutoTooltip(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoTooltipProperty);
        }

        public static void SetAutoTooltip(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoTooltipProperty, value);
        }

        private static void OnAutoTooltipPropertyChanged(DependencyObject d,
                                                DependencyPropertyChangedEventArgs e)
        {
            // Elements other than TextEditBase ignore the property.
            var textEditBase = d as TextEditBase;
            if (textEditBase == null)
            {
                return;
            }

            // The callback fires only on a real change, so setting true twice does not subscribe
            // twice. Turning it off unhooks resizing but leaves the trimming and the last tooltip
            // in place.
            if (e.NewValue.Equals(true))
            {
                textEditBase.TextTrimming = TextTrimming.WordEllipsis;
                ComputeAutoTooltip(textEditBase);
                textEditBase.SizeChanged += TextBlock_SizeChanged;
            }
            else
            {
                textEditBase.SizeChanged -= TextBlock_SizeChanged;
            }
        }

        private static void TextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ComputeAutoTooltip(sender as TextEditBase);
        }

        private static void ComputeAutoTooltip(TextEditBase txt)
        {
            // Measuring with unlimited space gives the text's natural width. For example, a
            // natural width of 180 with an ActualWidth of 120 sets the tooltip. A natural width of
            // 100 against 120 clears it, replacing any tooltip set elsewhere.
            txt.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            var desiredSize = txt.DesiredSize;
            if (txt.ActualWidth < desiredSize.Width)
            {
                ToolTipService.SetToolTip(txt, txt.Text);
            }
            else
            {
                ToolTipService.SetToolTip(txt, null);
            }
        }
    }
}
