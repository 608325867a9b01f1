/*
 * Backs one row of the setup-support window, holding the value, range, default and unit as display
 * strings plus the visibility of the reflect button. Each setter stores the value and then raises
 * PropertyChanged through Prism's expression overload.
 */
using System.Windows;

namespace NorroBex.Modules.CDOMonitor.DataItem
{
    /// <summary>
    /// セットアップ支援ウィンドウアイテムクラス
    /// </summary>
    public class ItemSupplementWindow : Microsoft.Practices.Prism.Mvvm.BindableBase
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemSupplementWindow()
        {
        }
        #endregion

        #region プロパティー（プライベート）
        private string _settingVal;
        private string _settingVisible;
        private string _settingRangeVal;
        private string _defInitVal;
        private string _unit;
        /// <summary>
        /// Starts Collapsed, so the reflect button stays hidden until a value is assigned.
        /// </summary>
        private Visibility _autoReflectVisible = Visibility.Collapsed;
        #endregion

        #region プロパティー（パブリック）
        /// <summary>
        /// 設定値
        /// </summary>
        public string SettingVal
        {
            get { return _settingVal; }
            // The notification is raised even when the new value equals the old one, unlike
            // SetProperty, which skips unchanged values.
            set { _settingVal = value; OnPropertyChanged(() => SettingVal); }
        }
        /// <summary>
        /// 設定値OnOffフラグ
        /// </summary>
        public string SettingVisible
        {
            get { return _settingVisible; }
            // Unlike AutoReflectVisible, this flag is typed as a string, so a binding that treats
            // it as a visibility gets a string value.
            set { _settingVisible = value; OnPropertyChanged(() => SettingVisible); }
        }
        /// <summary>
        /// 設定値範囲
        /// </summary>
        public string SettingRangeVal
        {
            get { return _settingRangeVal; }
            set { _settingRangeVal = value; OnPropertyChanged(() => SettingRangeVal); }
        }
        /// <summary>
        /// デフォルト値・初期値
        /// </summary>
        public string DefInitVal
        {
            get { return _defInitVal; }
            set { _defInitVal = value; OnPropertyChanged(() => DefInitVal); }
        }
        /// <summary>
        /// 単位
        /// </summary>
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; OnPropertyChanged(() => Unit); }
        }
        /// <summary>
        /// 入力設定値に反映ボタンのON/OFF
        /// </summary>
        public Visibility AutoReflectVisible
        {
            get { return _autoReflectVisible; }
            set { _autoReflectVisible = value; OnPropertyChanged(() => AutoReflectVisible); }
        }
        #endregion
    }
}
