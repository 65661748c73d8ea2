// Stand-in for the DevExpress WPF editor settings of the text and list editors (DevExpress.Xpf.Editors.Settings,
// DevExpress.Xpf.Grid.LookUp.LookUpEditSettings): the mask and list settings a grid column passes to its cell editors.
using System.Windows;

namespace DevExpress.Xpf.Editors.Settings
{
    public class TextEditSettings : BaseEditSettings
    {
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register("Mask", typeof(string), typeof(TextEditSettings), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty MaskTypeProperty = DependencyProperty.Register("MaskType", typeof(MaskType), typeof(TextEditSettings), new PropertyMetadata(MaskType.None));
        public static readonly DependencyProperty MaskUseAsDisplayFormatProperty = DependencyProperty.Register("MaskUseAsDisplayFormat", typeof(bool), typeof(TextEditSettings), new PropertyMetadata(false));

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        public MaskType MaskType
        {
            get { return (MaskType)GetValue(MaskTypeProperty); }
            set { SetValue(MaskTypeProperty, value); }
        }

        public bool MaskUseAsDisplayFormat
        {
            get { return (bool)GetValue(MaskUseAsDisplayFormatProperty); }
            set { SetValue(MaskUseAsDisplayFormatProperty, value); }
        }
    }

    public class ButtonEditSettings : TextEditSettings
    {
    }

    /// <summary>
    /// SpinEditSettings here has no Increment, MinValue or MaxValue, unlike DevExpress, whose
    /// SpinEditSettings carries them for the grid's spin editors.
    /// </summary>
    public class SpinEditSettings : ButtonEditSettings
    {
    }

    public class LookUpEditSettingsBase : ButtonEditSettings
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(LookUpEditSettingsBase), new PropertyMetadata(null));
        public static readonly DependencyProperty DisplayMemberProperty = DependencyProperty.Register("DisplayMember", typeof(string), typeof(LookUpEditSettingsBase), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty ValueMemberProperty = DependencyProperty.Register("ValueMember", typeof(string), typeof(LookUpEditSettingsBase), new PropertyMetadata(string.Empty));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string DisplayMember
        {
            get { return (string)GetValue(DisplayMemberProperty); }
            set { SetValue(DisplayMemberProperty, value); }
        }

        public string ValueMember
        {
            get { return (string)GetValue(ValueMemberProperty); }
            set { SetValue(ValueMemberProperty, value); }
        }
    }
}

namespace DevExpress.Xpf.Grid.LookUp
{
    public class LookUpEditSettings : DevExpress.Xpf.Editors.Settings.LookUpEditSettingsBase
    {
    }
}
