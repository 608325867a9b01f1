/*
 * Code-behind for the edit grid user control: the constructor loads the XAML, and
 * ParaEditViewModel reads and writes the DataContext as ICDOMonitorEditGridViewModel. The getter
 * returns null through the as cast when the DataContext is unset or of another type. The setter
 * swaps the object that the XAML bindings resolve against.
 */
using C1.WPF.FlexGrid;
using NorroBex.Modules.CDOMonitor.Interface;
using NorroBex.Modules.CDOMonitor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using static NorroBex.Modules.CDOMonitor.CDOMonitorCommon;

namespace NorroBex.Modules.CDOMonitor.Views
{
    /// <summary>
    /// CDOMonitorの編集ビューの編集クラス
    /// </summary>
    public partial class CDOMonitorEditGridView : UserControl
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタクラスを初期化します
        /// </summary>
        public CDOMonitorEditGridView()
        {
            InitializeComponent();

        }
        #endregion

        /// <summary>
        /// 編集グリッドビューモデルの取得、設定
        /// </summary>
        /// <returns>編集グリッドビューモデル</returns>
        public ICDOMonitorEditGridViewModel ParaEditViewModel
        {
            get
            {
                return DataContext as ICDOMonitorEditGridViewModel;
            }
            set
            {
                DataContext = value;
            }
        }
    }
}
