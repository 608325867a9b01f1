/*
 * Extends the shared adapter state for the PLC screen. It adds the target IP, ping controls and
 * reply, the line number, the MECHATROLINK type list and selection, and the axis search range.
 * Each bound property copies its value into the matching base PLC* or DectIPAddress property
 * whenever it is read or written. Setting MechatroLinkType applies the axis limits for that type,
 * publishes them as hexadecimal text through MinAxisNo and MaxAxisNo, and clamps the chosen start
 * and end axes to those limits.
 */
using System.Windows;
using System.Windows.Input;

using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

using System.Collections.Generic;

using NorroBex.Modules.Connect.Interfaces;

namespace NorroBex.Modules.Connect.DataItem
{
    /// <summary>
    /// OnlineのPLC画面に関する情報を保持するクラス
    /// </summary>
    public class ItemPLCInfo : ItemAdaptInfo
    {
        /// <summary>
        /// イベント取得用
        /// </summary>
        IEventAggregator _eventAggregator;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">UnityContainer</param>
        public ItemPLCInfo(IUnityContainer container)
        {
            // イベント取得用
            _eventAggregator = container.Resolve<IEventAggregator>();
        }

        /// <summary>
        /// TabIndex
        /// </summary>
        public int TabIndex
        {
            // Stored without change notification.
            get;
            set;
        }

        /// <summary>
        /// 範囲探索チェックボックスの表示有無
        /// </summary>
        private Visibility _ChkSearchVisibility = Visibility.Hidden;
        /// <summary>
        /// 範囲探索チェックボックスの表示有無
        /// </summary>
        public Visibility ChkSearchVisibility
        {
            get
            {
                return _ChkSearchVisibility;
            }
            set
            {
                SetProperty(ref _ChkSearchVisibility, value);
            }
        }

        /// <summary>
        /// Ping送信ボタンコマンド
        /// </summary>
        public ICommand BtnPLCPingCommand
        {
            // Plain auto-property, assigned by the owner.
            get;
            set;
        }

        /// <summary>
        /// MECHATROLINK一覧
        /// </summary>
        private List<ConnectComboInfo> _MECHATROLINKItems = new List<ConnectComboInfo>();
        /// <summary>
        /// MECHATROLINK一覧
        /// </summary>
        public List<ConnectComboInfo> MECHATROLINKItems
        {
            // Exposes the list instance with no setter, and a List raises no change events.
            get
            {
                return _MECHATROLINKItems;
            }
        }

        /// <summary>
        /// PLC IP
        /// </summary>
        private string _PLCIPAddress = "...";

        /// <summary>
        /// PLC IP
        /// </summary>
        public string PLCIPAddress
        {
            get
            {
                // Reading also writes DectIPAddress, so the base value follows this field from the
                // view's first read.
                this.DectIPAddress = this._PLCIPAddress;
                return this._PLCIPAddress;
            }
            set
            {
                this.SetProperty(ref _PLCIPAddress, value);
                this.DectIPAddress = this._PLCIPAddress;
            }
        }

        /// <summary>
        /// PLC IP Address変更ボタンの操作可否
        /// </summary>
        private bool _PLCPingEnable = true;

        /// <summary>
        /// PLC IP Address変更ボタンの操作可否
        /// </summary>
        public bool PLCPingEnable
        {
            // This flag is separate from the base PingEnable.
            get { return _PLCPingEnable; }
            set { SetProperty(ref _PLCPingEnable, value); }
        }

        /// <summary>
        /// Ping応答結果
        /// </summary>
        private string _PLCPingResult;

        /// <summary>
        /// Ping応答結果
        /// </summary>
        public string PLCPingResult
        {
            get { return _PLCPingResult; }
            set { SetProperty(ref _PLCPingResult, value); }
        }

        /// <summary>
        /// 最大軸
        /// </summary>
        private int _axisRangeEnd = 3;

        /// <summary>
        /// 最大軸
        /// </summary>
        public int AxisRangeEnd
        {
            get
            {
                // Reads also refresh the base PLCAxisRangeEnd, so the initial 3 reaches the base
                // as soon as the view reads it.
                this.PLCAxisRangeEnd = this._axisRangeEnd;
                return this._axisRangeEnd;
            }
            set
            {
                this.SetProperty(ref _axisRangeEnd, value);
                this.PLCAxisRangeEnd = this._axisRangeEnd;
            }
        }

        /// <summary>
        /// 開始軸
        /// </summary>
        private int _axisRangeStart = 3;

        /// <summary>
        /// 開始軸
        /// </summary>
        public int AxisRangeStart
        {
            get
            {
                // Reads also refresh the base PLCAxisRangeStart.
                this.PLCAxisRangeStart = this._axisRangeStart;
                return this._axisRangeStart;
            }
            set
            {
                this.SetProperty(ref _axisRangeStart, value);
                this.PLCAxisRangeStart = this._axisRangeStart;
            }
        }

        /// <summary>
        /// ラインナンバー
        /// </summary>
        private ushort _lineNumber = 1;

        /// <summary>
        /// ラインナンバー
        /// </summary>
        public ushort LineNumber
        {
            get
            {
                // Reads also refresh the base PLCLineNumber, which starts at 1.
                this.PLCLineNumber = this._lineNumber;
                return this._lineNumber;
            }
            set
            {
                this.SetProperty(ref _lineNumber, value);
                this.PLCLineNumber = this._lineNumber;
            }
        }

        /// <summary>
        /// 最大軸
        /// </summary>
        private int _maxAxisNo = 3;

        /// <summary>
        /// 最大軸
        /// </summary>
        public int MaxAxisNo
        {
            get { return _maxAxisNo; }
            private set
            {
                this.SetProperty(ref _maxAxisNo, value);
                // The display text is hexadecimal, so 239 gives EF and 95 gives 5F.
                this.MaximumAxisRange = _maxAxisNo.ToString("X");
            }
        }

        /// <summary>
        /// 最大軸文字
        /// </summary>
        private string _maximumAxisRange = string.Empty;

        /// <summary>
        /// 最大軸文字
        /// </summary>
        public string MaximumAxisRange
        {
            // Stays empty until MaxAxisNo is first set, even though the number itself starts at 3.
            get { return _maximumAxisRange; }
            private set { SetProperty(ref _maximumAxisRange, value); }
        }

        /// <summary>
        ///  MECHATROLINKタイプ
        /// </summary>
        private int _mechatroLinkType = 1;

        /// <summary>
        /// MECHATROLINKタイプ
        /// </summary>
        public int MechatroLinkType
        {
            get
            {
                this.PLCMechatroLinkType = this._mechatroLinkType;
                return this._mechatroLinkType;
            }
            set
            {
                this.SetProperty(ref _mechatroLinkType, value);
                // The limits are applied only when the setter runs. The initial field value alone
                // leaves them at 3 and 3 with empty texts. A type other than the two compared here
                // keeps the current limits, but the clamping below still runs.
                if (_mechatroLinkType == (int)MECHATROLINKTypes.M3)
                {
                    MinAxisNo = 3;
                    MaxAxisNo = 239;
                }
                else if (_mechatroLinkType == (int)MECHATROLINKTypes.M2)
                {
                    MinAxisNo = 65;
                    MaxAxisNo = 95;
                }
                // Only the side that breaks the new limits is changed. For example, switching to
                // the type with limits 65 to 95 while the range is 3 to 239 sets the end to 95 and
                // the start to 65.
                if (AxisRangeEnd > MaxAxisNo)
                {
                    // Setting through AxisRangeEnd also updates the base PLCAxisRangeEnd.
                    AxisRangeEnd = MaxAxisNo;
                }
                if (AxisRangeStart < MinAxisNo)
                {
                    AxisRangeStart = MinAxisNo;
                }
                // Mirrored last, after the limits and clamping are done.
                this.PLCMechatroLinkType = this._mechatroLinkType;
            }
        }

        /// <summary>
        /// 最小軸
        /// </summary>
        private int _minAxisNo = 3;

        /// <summary>
        /// 最小軸
        /// </summary>
        public int MinAxisNo
        {
            get { return _minAxisNo; }
            private set
            {
                this.SetProperty(ref _minAxisNo, value);
                // Hexadecimal text, so 3 gives 3 and 65 gives 41.
                this.MinimumAxisRange = _minAxisNo.ToString("X");
            }
        }

        /// <summary>
        /// 最小軸文字
        /// </summary>
        private string _minimumAxisRange = string.Empty;

        /// <summary>
        /// 最小軸文字
        /// </summary>
        public string MinimumAxisRange
        {
            // Stays empty until MinAxisNo is first set.
            get { return _minimumAxisRange; }
            private set { SetProperty(ref _minimumAxisRange, value); }
        }


    }
}
