/*
 * Holds the bindable state that the online-connect adapter screens share: the chosen network
 * adapter, values mirrored from each screen's inputs, and the IP range-search settings and
 * results. The subclasses shown here write the Dect* and PLC* values through their protected
 * setters whenever their own bound properties are read or written, so these base values follow the
 * last input touched on that instance. SetProperty from Prism's BindableBase raises the change
 * notifications for the view. GetSearchIPInfo turns either the checked search results or the
 * FromIP to ToIP range into the list of addresses to connect to. Changing ToIP discards earlier
 * results and recomputes whether a single ping is allowed.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Windows;
using System.Net;

using System.Collections.ObjectModel;
using System.Windows.Input;

using System.Collections.Generic;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.Interfaces;
using System;
using Microsoft.Practices.Prism.PubSubEvents;

namespace NorroBex.Modules.Connect.DataItem
{
    /// <summary>
    /// OnlineConnectの各アダプタの共通情報を保持するクラス
    /// </summary>
    public class ItemAdaptInfo : BindableBase
    {
        /// <summary>
        /// PC設定ボタンコマンド
        /// </summary>
        public ICommand BtnPCSettingCommand
        {
            // Plain auto-property with no change notification, so assigning a new command after
            // the view has bound to it is not announced.
            get;
            set;
        }

        /// <summary>
        /// PC設定ボタンの操作可否
        /// </summary>
        private bool _PCSettingEnable = true;

        /// <summary>
        /// ネットワークアダプタ情報
        /// </summary>
        public CMAP_NetworkAdapterInfo NetworkAdapterInfo
        {
            // MacAddress, AdapterFullName, PCIPAddress and IsValid are all computed from this
            // object. Neither this setter nor those getters raise notifications, so replacing the
            // adapter does not by itself refresh them in the view.
            get;
            set;
        }

        /// <summary>
        /// MACアドレス
        /// </summary>
        public string MacAddress
        {
            get
            {
                // Gives an empty string instead of failing when no adapter has been assigned.
                string adapterName = string.Empty;
                if (NetworkAdapterInfo != null)
                {
                    adapterName = this.NetworkAdapterInfo.MacAddress;
                }
                return adapterName;
            }
        }

        /// <summary>
        /// アダプタ名（表示用）
        /// </summary>
        private string _AdapterName;
        /// <summary>
        /// アダプタ名（表示用）
        /// </summary>
        public string AdapterName
        {
            get { return _AdapterName; }
            set { SetProperty(ref _AdapterName, value); }
        }

        /// <summary>
        /// アダプタ名
        /// </summary>
        public string AdapterFullName
        {
            get
            {
                string adapterName = string.Empty;
                if (NetworkAdapterInfo != null)
                {
                    // Formatting is delegated to ConnectModuleCommon. The result stays empty while
                    // no adapter is selected.
                    adapterName = ConnectModuleCommon.GetNetWorkAdapterString(NetworkAdapterInfo, true);
                }
                return adapterName;
            }
        }

        /// <summary>
        /// PCのIP設定値
        /// </summary>
        public string PCIPAddress
        {
            get
            {
                string pcIPAddr = string.Empty;
                if (NetworkAdapterInfo != null)
                {
                    // This is the address configured on the PC's adapter, not the target device
                    // address that the subclasses keep in DectIPAddress.
                    pcIPAddr = NetworkAdapterInfo.IPInfo.IPAddress;

                }
                return pcIPAddr;
            }
        }

        /// <summary>
        /// 入力IP値が正則値か
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Defaults to false while no adapter is chosen, so an unselected adapter reads as
                // invalid.
                bool isValid = false;
                if (NetworkAdapterInfo != null)
                {
                    isValid = NetworkAdapterInfo.IPInfo.IsValid;
                }
                return isValid;
            }
        }

        /// <summary>
        /// PC設定ボタンの操作可否
        /// </summary>
        public bool PCSettingEnable
        {
            get { return _PCSettingEnable; }
            set { SetProperty(ref _PCSettingEnable, value); }
        }

        /// <summary>
        /// 範囲探索チェックボックスのチェック有無
        /// </summary>
        private bool _IsChkSearch = false;

        /// <summary>
        /// 範囲探索チェックボックスの操作可否
        /// </summary>
        public bool IsChkSearch
        {
            get { return _IsChkSearch; }
            set
            {
                SetProperty(ref _IsChkSearch, value);
            }
        }

        /// <summary>
        /// 現在の設定IPアドレス
        /// </summary>
        private string _DispPCIPAddress = string.Empty;
        /// <summary>
        /// 現在の設定IPアドレス
        /// </summary>
        public string DispPCIPAddress
        {
            get
            {
                return _DispPCIPAddress;
            }
            set
            {
                SetProperty(ref _DispPCIPAddress, value);
            }
        }

        /// <summary>
        /// 入力されたIPアドレス
        /// </summary>
        public string DectIPAddress
        {
            // Only subclasses write this, each time their own IP property is read or set.
            // GetSearchIPList splits it to find the first host number of the range.
            get;
            protected set;
        }

        /// <summary>
        /// 入力されたオプション有無
        /// </summary>
        public int DectOptionCPU
        {
            // Mirrored from MPSelectedOptionCPU or EthernetSelectedOptionCPU on every read or
            // write of those properties.
            get;
            protected set;
        }

        /// <summary>
        /// 入力されたCPUカード有無
        /// </summary>
        public int DectCPU
        {
            get;
            protected set;
        }

        /// <summary>
        /// イーサネット直接か、PCI（ハードターゲットタイプ）か
        /// </summary>
        public int EthernetOrPCIType
        {
            // Mirrored from EthernetTypeSelected on every read or write.
            get;
            protected set;
        }

        /// <summary>
        /// リモートチェック
        /// Remote.cs　bool CheckRemote(int nPortNo)に渡す値。
        /// </summary>
        public int RemoteCommunicationform { get; protected set; }

        /// <summary>
        /// リモート用パスワード
        /// </summary>
        public string RemotePassword { get; protected set; }

        /// <summary>
        /// リモート用ポート番号
        /// </summary>
        public int RemotePort { get; protected set; }

        /// <summary>
        /// PLCのMECHATROLINKタイプが存在するときのみ有効
        /// 0:M2、1:M3
        /// </summary>
        public int PLCMechatroLinkType { get; protected set; }

        /// <summary>
        /// 開始軸
        /// </summary>
        public int PLCAxisRangeStart { get; protected set; }

        /// <summary>
        /// 最大軸
        /// </summary>
        public int PLCAxisRangeEnd { get; protected set; }

        /// <summary>
        /// PLCのラインナンバー
        /// </summary>
        public ushort PLCLineNumber { get; protected set; }

        /// <summary>
        /// 範囲探索結果
        /// </summary>
        private ObservableCollection<SearchIPResult> _SearchIPResults = new ObservableCollection<SearchIPResult>();
        /// <summary>
        /// 範囲探索結果
        /// </summary>
        public ObservableCollection<SearchIPResult> SearchIPResults
        {
            get
            {
                return _SearchIPResults;
            }
            set
            {
                // ToIP, EthernetIPAddress and SearchIPChecked replace the collection instead of
                // clearing it, and SetProperty announces the new instance. While it is empty,
                // GetSearchIPList builds addresses from the typed range instead.
                SetProperty(ref _SearchIPResults, value);
            }
        }

        /// <summary>
        /// 範囲探索開始IPのセグメント
        /// </summary>
        private string _SegmentIP = "...";
        /// <summary>
        /// 範囲探索開始IPのセグメント
        /// </summary>
        public string SegmentIP
        {
            get
            {
                return _SegmentIP;
            }
            set
            {
                // SearchIPChecked sets this to the address text up to and including the last dot.
                // GetSearchIPList appends each host number to it to form candidate addresses.
                SetProperty(ref _SegmentIP, value);
            }
        }

        /// <summary>
        ///　範囲探索FromIP
        /// </summary>
        private int _FromIP = 1;
        /// <summary>
        /// 範囲探索FromIP
        /// </summary>
        public int FromIP
        {
            get { return _FromIP; }
            // Unlike ToIP, setting FromIP does not reset the results or the ping state.
            set { SetProperty(ref _FromIP, value); }
        }

        /// <summary>
        /// 範囲探索ToIP
        /// </summary>
        private int _ToIP = 1;
        /// <summary>
        /// 範囲探索ToIP
        /// </summary>
        public int ToIP
        {
            get { return _ToIP; }
            set
            {
                // SetProperty does nothing when the value is unchanged, but the resets below still
                // run on every assignment.
                SetProperty(ref _ToIP, value);
                // Any change to the end of the range hides and discards the previous results, so
                // GetSearchIPList cannot use a list that belongs to a different range.
                SearchIPResultVisibility = Visibility.Collapsed;
                SearchIPResults = new ObservableCollection<SearchIPResult>();
                //ToIP≠FromIPならPing無効
                if (_ToIP != FromIP)
                {
                    // A ping targets one address, so it is allowed only for a single-host range.
                    // For example, FromIP 10 with ToIP 10 allows it, and FromIP 10 with ToIP 12
                    // disables it.
                    PingEnable = false;
                }
                else
                {
                    // For a single host, ping availability follows the validity of the adapter's
                    // own IP setting.
                    PingEnable = NetworkAdapterInfo.IPInfo.IsValid;
                }
            }
        }

        /// <summary>
        /// Ping送信ボタンの操作可否
        /// </summary>
        public bool PingEnable
        {
            get { return _PingEnable; }
            set { SetProperty(ref _PingEnable, value); }
        }

        /// <summary>
        /// Ping送信ボタンの操作可否
        /// </summary>
        private bool _PingEnable = true;

        /// <summary>
        /// 範囲探索結果エリアの表示可否
        /// </summary>
        public Visibility SearchIPResultVisibility
        {
            get { return _SearchIPResultVisibility; }
            set { SetProperty(ref _SearchIPResultVisibility, value); }
        }

        /// <summary>
        /// 範囲探索結果エリアの表示可否
        /// </summary>
        private Visibility _SearchIPResultVisibility = Visibility.Collapsed;

        /// <summary>
        /// サーチIP情報の生成、返却
        /// </summary>
        /// <returns>サーチIP情報</returns>
        public SearchIPInfo GetSearchIPInfo()
        {
            //サーチIP情報生成
            SearchIPInfo info = new SearchIPInfo
            {
                SearchIPList = this.GetSearchIPList(),
            };
            // A new list is built on every call, and nothing is cached between calls.
            return info;
        }

        /// <summary>
        /// 接続IP一覧返却
        /// </summary>
        /// <returns>接続IP一覧</returns>
        private List<string> GetSearchIPList()
        {
            //接続IPをリストにする
            List<string> searchIPList = new List<string>();
            // Existing results take precedence over the typed range. Once any result rows exist,
            // only the checked rows are used, so a result list with nothing checked produces an
            // empty list.
            if (SearchIPResults.Count > 0)
            {
                //検索結果が生成されている場合は、チェックの入っているIPを取得する
                foreach (var result in SearchIPResults)
                {
                    System.Net.IPAddress ip;
                    if (result.CheckState)
                    {
                        //チェックが入っている場合は、PingIPを追加する
                        if (IPAddress.TryParse(result.ResultIP, out ip))
                        {
                            // Rows whose ResultIP text does not parse are skipped.
                            // IPAddress.ToString stores the parsed address in its normalised text
                            // form.
                            searchIPList.Add(ip.ToString());
                        }
                    }
                }
            }
            else
            {
                //SearchIPが見つからない場合、接続IPリストに初期IPを設定する
                //EthernetIPをTo-Fromに接続する
                string[] ipAry = this.DectIPAddress.Split('.');

                // DectIPAddress must split into exactly four parts with a numeric last part.
                // Otherwise the raw DectIPAddress text is added as the single entry without being
                // parsed.
                int fromNumber;
                //'.'切断したとき、最後の割合が4になること、数値になることを確認する
                if (ipAry.Length == 4 && int.TryParse(ipAry[3], out fromNumber))
                {
                    // FromIP is overwritten with the last part of the input. For example, an input
                    // ending in 10 sets FromIP to 10 before the loop runs.
                    this.FromIP = fromNumber;

                    int startNumber = this.FromIP;
                    int endNumber = this.ToIP;
                    // Swapping the bounds lets a reversed range still count upward. For example,
                    // FromIP 10 with ToIP 5 covers 5 to 10, which is six candidates.
                    if (endNumber < startNumber)
                    {
                        startNumber = this.ToIP;
                        endNumber = this.FromIP;
                    }

                    for (int loop = startNumber; loop <= endNumber; loop++)
                    {
                        System.Net.IPAddress ip;
                        // Each candidate is SegmentIP followed by the host number. Candidates that
                        // do not parse, for instance while SegmentIP has not yet been set to a
                        // real prefix, are dropped without notice.
                        if (IPAddress.TryParse(this.SegmentIP + loop.ToString(), out ip))
                        {
                            searchIPList.Add(ip.ToString());
                        }
                    }
                }
                else
                {
                    //数値になることが違うときは、現状の設定IPを登録する
                    searchIPList.Add(DectIPAddress);
                }
            }
            return searchIPList;
        }
    }
}
