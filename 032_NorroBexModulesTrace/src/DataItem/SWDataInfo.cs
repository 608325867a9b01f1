/*
 * View-model for one chart series: a show/hide flag that drives the series' Visibility, a display
 * name, an axis name, a key and a measurement number. It keeps a reference to the SWXYDataSeries
 * it controls, so unchecking it in the UI collapses that series directly.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// データ情報クラス
    /// </summary>
    public class SWDataInfo : BindableBase
    {
        #region フィールド
        /// <summary>
        /// データ表示/非表示
        /// </summary>
        private bool _IsShow = true;

        /// <summary>
        /// データ名称
        /// </summary>
        private string _DataNm = string.Empty;
        private string _AxisNm = string.Empty;
        #endregion

        #region パブリックメンバ
        /// <summary>
        /// 操作対象データ
        /// </summary>
        public SWXYDataSeries TargetData;

        /// <summary>
        /// データ表示/非表示フラグ
        /// </summary>
        public bool IsShow
        {
            get { return _IsShow; }
            // The Visibility update runs after SetProperty on every set, even when the value is
            // unchanged; false uses Collapsed rather than Hidden.
            set { SetProperty(ref _IsShow, value);
                if(_IsShow){TargetData.Visibility = Visibility.Visible;}
                else       {TargetData.Visibility = Visibility.Collapsed; }
            }
        }

        /// <summary>
        /// データ名称アクセサ
        /// </summary>
        public string DataNm
        {
            get { return _DataNm; }
            set { SetProperty(ref _DataNm, value); }
        }
        /// <summary>
        /// 軸名称アクセサ
        /// </summary>
        public string AxisNm
        {
            get { return _AxisNm; }
            set { SetProperty(ref _AxisNm, value); }
        }

        /// <summary>
        /// データ色
        /// </summary>
        public uint Key { get; set; }
        /// <summary>
        /// Waveグラフ用の計測データNo 
        /// 0-15:CH1軸の16個, 16-31:CH2軸の16個, 32-47:CH3軸の16個, 48-63:CH4軸の16個
        /// </summary>
        public UInt16 DataNo { get; set; }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="data"></param>
        public SWDataInfo(SWXYDataSeries data)
        {
            // Only the series is stored; IsShow starts true, but its setter has not run, so the
            // series keeps whatever Visibility it already had.
            this.TargetData = data;
        }
        #endregion
    }
}
