/*
 * Carries the header for one monitored component: servo and component IDs, the column index it is
 * bound to, its display names and a visibility flag. The name and visibility setters notify
 * through Prism's BindableBase on every set. ObservableMonitorModel changes VisibleFlg when a
 * component is connected, disconnected or removed.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Linq.Expressions;
using System.Windows.Threading;

namespace NorroBex.Modules.Monitor.DataItem
{
    /// <summary>
    /// モニタ軸情報
    /// </summary>
    public class ItemMonitorHeader : BindableBase
    {
        // サーボ名
        private String _servoNm;
        // 軸名
        private String _axisNm;

        // 外部表示状態
        private Boolean _visibleFlg;
        // モニタ周期収集タイマー
        private DispatcherTimer _timer;

        /// <summary>
        /// 軸情報
        /// </summary>
        public ItemMonitorHeader()
        {
        }

        // コンポーネント情報
        // サーボIDはFSBでも使用

        // サーボID
        public UInt32 ServoId { get; set; }

        // コンポーネントID
        public UInt32 CompornentId { get; set; }

        // 軸情報と関連付け情報
        public Int16 AxisIndex { get; set; }

        /// <summary>
        /// サーボ名
        /// </summary>
        public String ServoNm
        {
            get
            {
                return _servoNm;
            }
            set
            {
                _servoNm = value;
                OnPropertyChanged(() => ServoNm);
            }
        }
        // 軸名
        public String AxisNm
        {
            get
            {
                return _axisNm;
            }
            set
            {
                _axisNm = value;
                OnPropertyChanged(() => AxisNm);
            }
        }

        // 画面表示
        public Boolean VisibleFlg
        {
            get
            {
                return _visibleFlg;
            }
            set
            {
                // There is no equality check, so setting the same value still raises
                // PropertyChanged.
                _visibleFlg = value;
                OnPropertyChanged(() => VisibleFlg);
            }
        }

        // ポーリング用
        public DispatcherTimer Timer
        {
            get
            {
                return _timer;
            }
            set
            {
                // The timer is only held here, with no change notification; creating, starting and
                // stopping it is left to whoever assigns it.
                _timer = value;
            }
        }
    }
}
