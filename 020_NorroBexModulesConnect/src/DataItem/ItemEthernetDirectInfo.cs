/*
 * Extends the shared adapter state for the Ethernet-direct screen, where the user chooses a
 * connection type, enters a target IP and can search a host range. EthernetTypeSelected is the
 * central property. On a real change it runs ChangeEthernetTypeSelected with TabIndex. On every
 * assignment it updates SVDVisibility (which flips DirectSearchVisibility), publishes
 * EthernetTypeChangeEvents through the event aggregator resolved in the constructor, and
 * recomputes PingEnable. Setting a changed, parseable EthernetIPAddress clears results and sets
 * FromIP and ToIP from its last part. Reading SearchIPChecked derives SegmentIP and FromIP and
 * shows or clears the results area.
 */
using NorroBex.Modules.Connect.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.Connect.DataItem
{
    /// <summary>
    /// OnlineConnectのイーサネット直接画面に関する情報を保持するクラス
    /// </summary>
    public class ItemEthernetDirectInfo : ItemAdaptInfo
    {
        /// <summary>
        /// イベント取得用
        /// </summary>
        IEventAggregator _eventAggregator;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">UnityContainer</param>
        public ItemEthernetDirectInfo(IUnityContainer container)
        {
            // イベント取得用
            _eventAggregator = container.Resolve<IEventAggregator>();
        }

        /// <summary>
        /// 範囲探索ボタンコマンド
        /// </summary>
        public ICommand BtnMPSearchEthernetCommand
        {
            // Plain auto-property, assigned by the owner, with no change notification.
            get;
            set;
        }

        /// <summary>
        /// Ping送信ボタンコマンド
        /// </summary>
        public ICommand BtnEthernetPingCommand
        {
            get;
            set;
        }

        /// <summary>
        /// TabIndex
        /// </summary>
        public int TabIndex
        {
            // Passed as the parameter when ChangeEthernetTypeSelected runs.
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
            // Starts Hidden, which keeps its layout space in WPF.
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
        /// 範囲探索ボタンの操作可否
        /// </summary>
        private bool _MPSearchEnable = true;

        /// <summary>
        /// 範囲探索ボタンの操作可否
        /// </summary>
        public bool MPSearchEnable
        {
            // Separate from DirectSearchVisibility, which SVDVisibility controls.
            get { return _MPSearchEnable; }
            set { SetProperty(ref _MPSearchEnable, value); }
        }

        /// <summary>
        /// イーサネット直接選択可否
        /// </summary>
        private bool _EthernetTypeEnable = true;
        /// <summary>
        /// イーサネット直接選択可否
        /// </summary>
        public bool EthernetTypeEnable
        {
            get
            {
                return _EthernetTypeEnable;
            }
            set
            {
                SetProperty(ref _EthernetTypeEnable, value);
            }
        }

        /// <summary>
        /// イーサネット直接PCI選択一覧
        /// </summary>
        private List<ConnectComboInfo> _EthernetTypeItems = new List<ConnectComboInfo>();

        /// <summary>
        /// イーサネット直接PCI選択一覧
        /// </summary>
        public List<ConnectComboInfo> EthernetTypeItems
        {
            // Exposes the list instance with no setter. A List raises no change events, so later
            // additions are not announced to the view.
            get
            {
                return _EthernetTypeItems;
            }
        }

        /// <summary>
        /// イーサネット直接・PCI選択
        /// </summary>
        private int _EthernetTypeSelected = 0;

        /// <summary>
        /// イーサネット直接・PCI選択
        /// </summary>
        public int EthernetTypeSelected
        {
            get
            {
                // Reads also refresh the base EthernetOrPCIType. ChangeDispEthernetType reads
                // through this getter as well.
                this.EthernetOrPCIType = this._EthernetTypeSelected;
                return this._EthernetTypeSelected;
            }
            set
            {
                // Must be computed before SetProperty overwrites the field. It is 1 only for a
                // different value, so the command below runs only on a real change.
                int beforeValue = _EthernetTypeSelected == value ? 0 : 1;
                this.SetProperty(ref _EthernetTypeSelected, value);
                this.EthernetOrPCIType = this._EthernetTypeSelected;

                // The command is invoked only when one has been assigned, and it receives TabIndex
                // as its parameter.
                if (beforeValue != 0 && this.ChangeEthernetTypeSelected != null)
                {
                    //GUI値更新
                    this.ChangeEthernetTypeSelected.Execute(this.TabIndex);
                }
                // Runs on every assignment, changed or not, so the visibility update and the event
                // publication happen even when the value is unchanged.
                ChangeDispEthernetType();
                //ToIP≠FromIPならPing無効
                if (_EthernetTypeSelected == 0 && ToIP != FromIP)
                {
                    // Only type value 0 takes the range into account. With that type and a
                    // multi-host range, such as FromIP 10 with ToIP 12, ping is disabled. For any
                    // other type, or a single host, ping follows the adapter's IP validity.
                    PingEnable = false;
                }
                else
                {
                    PingEnable = NetworkAdapterInfo.IPInfo.IsValid;
                }
            }
        }

        /// <summary>
        /// EthernetType変更
        /// </summary>
        public ICommand ChangeEthernetTypeSelected
        {
            // Optional. When set, EthernetTypeSelected executes it with TabIndex each time the
            // value actually changes.
            get;
            set;
        }

        /// <summary>
        /// PCIライブラリ選択一覧
        /// </summary>
        private List<ConnectComboInfo> _EthernetOptionCPUItems = new List<ConnectComboInfo>();
        /// <summary>
        /// PCIライブラリ選択一覧
        /// </summary>
        public List<ConnectComboInfo> EthernetOptionCPUItems
        {
            get
            {
                return _EthernetOptionCPUItems;
            }
        }

        /// <summary>
        /// PCIライブラリ選択
        /// </summary>
        private int _EthernetSelectedOptionCPU = 0;

        /// <summary>
        /// PCIライブラリ選択
        /// </summary>
        public int EthernetSelectedOptionCPU
        {
            get
            {
                // Each read or write mirrors the selection into the base DectOptionCPU, as the CM
                // screen's option selection does.
                this.DectOptionCPU = this._EthernetSelectedOptionCPU;
                return this._EthernetSelectedOptionCPU;
            }
            set
            {
                this.SetProperty(ref _EthernetSelectedOptionCPU, value);
                this.DectOptionCPU = this._EthernetSelectedOptionCPU;
            }
        }

        /// <summary>
        /// SVD表示可否
        /// </summary>
        private Visibility _SVDVisibility = Visibility.Collapsed;

        /// <summary>
        /// SVD表示可否
        /// </summary>
        public Visibility SVDVisibility
        {
            get { return _SVDVisibility; }
            set
            {
                SetProperty(ref _SVDVisibility, value);
                // The SVD area and the direct search area exclude each other. Visible here
                // collapses DirectSearchVisibility, and Collapsed or Hidden shows it.
                if (_SVDVisibility.Equals(Visibility.Visible))
                {
                    this.DirectSearchVisibility = Visibility.Collapsed;
                }
                else
                {
                    this.DirectSearchVisibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Ping送信ボタンの操作可否
        /// </summary>
        private bool _EthernetPingEnable = true;

        /// <summary>
        /// Ping送信ボタンの操作可否
        /// </summary>
        public bool EthernetPingEnable
        {
            get { return _EthernetPingEnable; }
            set
            {
                SetProperty(ref _EthernetPingEnable, value);
                // Also overwrites the base PingEnable, replacing whatever the range or type logic
                // last computed there.
                PingEnable = value;
            }
        }

        /// <summary>
        /// 　Ethernet直結IP
        /// </summary>
        private string _EthernetIPAddress = "...";
        /// <summary>
        /// 　Ethernet直結IP
        /// </summary>
        public string EthernetIPAddress
        {
            get
            {
                // Reading also writes DectIPAddress, so the base value follows this field from the
                // view's first read.
                this.DectIPAddress = this._EthernetIPAddress;
                return this._EthernetIPAddress;
            }
            set
            {
                // The comparison must run before SetProperty changes the field. It limits the
                // reset below to a changed value.
                int beforeValue = _EthernetIPAddress.Equals(value) ? 0 : 1;
                this.SetProperty(ref _EthernetIPAddress, value);
                // The ping reply and DectIPAddress are updated on every assignment, even for
                // unchanged or unparsable input.
                EthernetPingResult = string.Empty;
                this.DectIPAddress = this._EthernetIPAddress;

                // The results area is reset only when the value changed and the text parses as an
                // IP address.
                IPAddress ipAddress;
                //IP Addressとして入力が有効か
                if (beforeValue != 0 && IPAddress.TryParse(this._EthernetIPAddress, out ipAddress))
                {
                    //探索結果をクリアする
                    SearchIPResults = new ObservableCollection<SearchIPResult>();
                    //探索結果エリア非表示
                    SearchIPResultVisibility = Visibility.Collapsed;

                    int fromValue = 0;
                    //'.'切断したとき、最後の割合が4になること、数値になることを確認する
                    string[] ipAry = this._EthernetIPAddress.Split('.');
                    // IPAddress.TryParse also accepts text that is not four dotted parts, such as
                    // IPv6, so the four-part numeric check is made separately.
                    bool convertResult = ipAry.Length == 4 && int.TryParse(ipAry[3], out fromValue);
                    // When the check fails, the results have already been cleared, but the range
                    // and ping state are left as they were.
                    if (convertResult)
                    {
                        //0～255までなら入力値を範囲探索初期IPに設定する
                        this.ToIP = fromValue;
                        // ToIP is set first, and its setter compares against the old FromIP and
                        // may disable ping. For example, with last part 25 and FromIP 10, ToIP
                        // becomes 25 and ping goes off, then FromIP becomes 25 and the next line
                        // enables ping again for the single host.
                        this.FromIP = fromValue;

                        // With both ends equal, ping depends only on the adapter's IP validity.
                        PingEnable = NetworkAdapterInfo.IPInfo.IsValid;
                    }

                }
            }
        }

        /// <summary>
        /// PING応答値
        /// </summary>
        private string _EthernetPingResult;

        /// <summary>
        /// PING応答値
        /// </summary>
        public string EthernetPingResult
        {
            get { return _EthernetPingResult; }
            set { SetProperty(ref _EthernetPingResult, value); }
        }

        /// <summary>
        /// 表示しているタイプの名称
        /// </summary>
        private void ChangeDispEthernetType()
        {
            // A type other than the two compared here leaves SVDVisibility as it was.
            if (this.EthernetTypeSelected.Equals((int)EthernetTypes.EthernetDirect))
            {
                SVDVisibility = Visibility.Collapsed;
            }
            else if (this.EthernetTypeSelected.Equals((int)EthernetTypes.ThroughSVD))
            {
                SVDVisibility = Visibility.Visible;
            }
            // Subscribers hear about every assignment of EthernetTypeSelected, including unchanged
            // ones.
            _eventAggregator.GetEvent<Events.OnlineEvents.EthernetTypeChangeEvents>().Publish(EthernetTypeSelected);
        }

        /// <summary>
        /// 範囲探索ボタン表示切り替え
        /// </summary>
        public Visibility DirectSearchVisibility
        {
            // Starts at the enum default, Visible, until SVDVisibility is first assigned.
            get
            {
                return _DirectSearchVisibility;
            }
            set
            {
                SetProperty(ref _DirectSearchVisibility, value);
            }
        }
        private Visibility _DirectSearchVisibility;

        /// <summary>
        /// IPアドレス最終IPチェック
        /// </summary>
        public bool SearchIPChecked
        {
            get
            {
                IPAddress ipAddress;
                // This getter has side effects. Each read recomputes the flag from the current
                // type and IP, may rewrite SegmentIP and FromIP, and shows or clears the results
                // area. A value stored through the setter therefore lasts only until the next
                // read.
                if (this.EthernetTypeSelected.Equals((int)EthernetTypes.EthernetDirect) && IPAddress.TryParse(this.EthernetIPAddress, out ipAddress))
                {
                    //IP AddressをString型に変更する
                    string ipString = ipAddress.ToString();

                    // The prefix comes from the normalised address text and keeps the trailing
                    // dot. For an address whose last part is 20, the prefix is the first three
                    // parts plus the dot, and 20 remains to be parsed.
                    this.SegmentIP = ipString.Substring(0, ipString.LastIndexOf('.') + 1);
                    int fromNumber;
                    // Replace strips the prefix, leaving the host number text.
                    if (int.TryParse(ipString.Replace(this.SegmentIP, string.Empty), out fromNumber))
                    {
                        // Search is enabled only when the typed host differs from ToIP. For
                        // example, typed 20 with ToIP 20 is a single host and gives no search.
                        // Typed 20 with ToIP 30 sets FromIP to 20 and enables search.
                        if (fromNumber == this.ToIP)
                        {
                            //現在入力IPが終了IPと一緒の場合、探索機能は無効
                            this._SearchIPChecked = false;
                        }
                        else
                        {
                            //TextBox.Text値が開始IPとして見なし探索機能は有効
                            this.FromIP = fromNumber;
                            this._SearchIPChecked = true;
                        }
                    }
                    else
                    {
                        //'.'切断後、最後の値が割合に入らないと探索機能は無効
                        this._SearchIPChecked = false;
                    }
                }
                else
                {
                    //'.'切断後、最後の値が割合に入らないと探索機能は無効
                    this._SearchIPChecked = false;
                }


                // When search is off, the results become an empty collection, so GetSearchIPList
                // falls back to the typed range.
                if (_SearchIPChecked)
                {
                    //探索可能条件まで入りIPは探索結果エリアを表示
                    SearchIPResultVisibility = Visibility.Visible;
                }
                else
                {
                    //探索結果エリアを非表示にして探索結果を初期化
                    SearchIPResultVisibility = Visibility.Collapsed;
                    SearchIPResults = new ObservableCollection<SearchIPResult>();
                }

                return this._SearchIPChecked;
            }
            set
            {
                // Raises a notification, but the getter recomputes the value on its next read.
                SetProperty(ref _SearchIPChecked, value);
            }
        }

        /// <summary>
        /// 探索IPチェックボックス変数
        /// </summary>
        private bool _SearchIPChecked = false;
    }
}
