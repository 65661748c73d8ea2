using System.Windows.Controls;

namespace Lorvomex.Authorization.Presentation.Controls;

/// <summary>
/// 简化的WebView控件，封装WebView2。
/// </summary>
public partial class SimpleWebView : UserControl
{
    /// <summary>
    /// 初始化简化WebView控件。
    /// </summary>
    public SimpleWebView()
    {
        InitializeComponent();
    }
}
