/*
 * Code-behind for a user control whose only behaviour is to load its XAML-defined content through
 * InitializeComponent in the constructor; it holds no state and takes no dependencies.
 */
namespace NorroBex.Modules.Connect.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// SubOnlineUSBView.xaml の相互作用ロジック
    /// </summary>
    public partial class SubOnlineUSBView : UserControl
    {
        //----------------------------------------------------------------------
        // 処理名   ：コンストラクタ
        // 
        // 機能概要 ：初期化
        // 
        // 備考     ：
        //----------------------------------------------------------------------
        public SubOnlineUSBView()
        {
            InitializeComponent();
        }
    }
}
