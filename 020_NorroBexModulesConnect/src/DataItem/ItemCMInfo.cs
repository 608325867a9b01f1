/*
 * Extends the shared adapter state for the CM direct-connection screen. It adds the target IP, the
 * option card selection and its list, the ping result text, and enable flags for the search, ping
 * and IP controls. Reading or writing IPAddressMP and MPSelectedOptionCPU copies their values into
 * the base DectIPAddress and DectOptionCPU, which the base range-list code reads. SearchIPResult,
 * declared alongside, is the row type for range-search results, and its CheckState and ResultIP
 * decide which addresses GetSearchIPList returns.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Connect.Interfaces;
using System.Windows;
namespace NorroBex.Modules.Connect.DataItem
{
    /// <summary>
    /// OnlineConnectのCM直結画面に関する情報を保持するクラス
    /// </summary>
    public class ItemCMInfo : ItemAdaptInfo
    {
        /// <summary>
        /// イベント取得用
        /// </summary>
        IEventAggregator _eventAggregator;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">IProjectModuleManager.cs　AddGlobalService()内で作成したUnityContainer</param>
        public ItemCMInfo(IUnityContainer container)
        {
            // イベント取得用
            _eventAggregator = container.Resolve<IEventAggregator>();
        }

        /// <summary>
        /// 範囲探索ボタンコマンド
        /// </summary>
        public ICommand BtnMPSearchCommand
        {
            // Plain auto-property, assigned by the owner. Replacing it after binding raises no
            // change notification.
            get;
            set;
        }

        /// <summary>
        /// Ping送信ボタンコマンド
        /// </summary>
        public ICommand BtnMPPingCommand
        {
            get;
            set;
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
            // The initial value Hidden still reserves layout space in WPF, unlike Collapsed.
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
            get { return _MPSearchEnable; }
            set { SetProperty(ref _MPSearchEnable, value); }
        }

        /// <summary>
        /// IP Addressコンボの操作可否
        /// </summary>
        private bool _IPAddressMPEnable = true;
        /// <summary>
        /// IP Addressコンボの操作可否
        /// </summary>
        public bool IPAddressMPEnable
        {
            get
            {
                return _IPAddressMPEnable;
            }
            set
            {
                SetProperty(ref _IPAddressMPEnable, value);
            }
        }

        /// <summary>
        /// CPUオプション一覧
        /// </summary>
        private List<ConnectComboInfo> _MPOptionCPUItems = new List<ConnectComboInfo>();

        /// <summary>
        /// CPUオプション一覧
        /// </summary>
        public List<ConnectComboInfo> MPOptionCPUItems
        {
            // Only the list instance itself is exposed, with no setter, and a List raises no
            // collection-change events. Items added after the view binds are therefore not
            // announced.
            get
            {
                return _MPOptionCPUItems;
            }
        }

        /// <summary>
        /// 選択しているオプションカード値
        /// </summary>
        private int _MPSelectedOptionCPU = 0;

        /// <summary>
        /// 選択しているオプションカード値
        /// </summary>
        public int MPSelectedOptionCPU
        {
            get
            {
                // Even a read pushes the value into the base DectOptionCPU, so the view's first
                // read sets it to 0 before any selection is made.
                this.DectOptionCPU = this._MPSelectedOptionCPU;
                return this._MPSelectedOptionCPU;
            }
            set
            {
                this.SetProperty(ref _MPSelectedOptionCPU, value);
                // The copy happens after SetProperty, so the base value is refreshed even when the
                // selection did not change.
                this.DectOptionCPU = this._MPSelectedOptionCPU;
            }
        }

        /// <summary>
        ///  オプションCPU操作可否
        /// </summary>
        private bool _MPOptionCPUEnable = true;
        /// <summary>
        ///  オプションCPU操作可否
        /// </summary>
        public bool MPOptionCPUEnable
        {
            get
            {
                return _MPOptionCPUEnable;
            }
            set
            {
                SetProperty(ref _MPOptionCPUEnable, value);
            }
        }

        /// <summary>
        /// Ping送信ボタンの操作可否
        /// </summary>
        private bool _MPPingEnable = true;

        /// <summary>
        /// Ping送信ボタンの操作可否
        /// </summary>
        public bool MPPingEnable
        {
            // This flag is separate from the base PingEnable, which the ToIP setter recalculates.
            // Changing one does not affect the other.
            get
            {
                return _MPPingEnable;
            }
            set
            {
                SetProperty(ref _MPPingEnable, value);
            }
        }

        /// <summary>
        /// CM直結IP
        /// </summary>
        private string _IPAddressMP = "192.168.1.1";
        /// <summary>
        /// CM直結IP
        /// </summary>
        public string IPAddressMP
        {
            get
            {
                // Reading also writes DectIPAddress, so the base value matches the CM address,
                // including the initial default, as soon as the view first reads it.
                this.DectIPAddress = this._IPAddressMP;
                return this._IPAddressMP;
            }
            set
            {
                SetProperty(ref _IPAddressMP, value);
                // Clears the previous ping reply on every assignment, changed or not, so a stale
                // result never sits next to a new address.
                PingResult = string.Empty;
                this.DectIPAddress = this._IPAddressMP;
            }
        }

        /// <summary>
        /// Pingの応答結果
        /// </summary>
        private string _PingResult;

        /// <summary>
        /// Pingの応答結果
        /// </summary>
        public string PingResult
        {
            get { return _PingResult; }
            set { SetProperty(ref _PingResult, value); }
        }
    }

    /// <summary>
    /// Online範囲探索Viewのバインディング情報
    /// </summary>
    public class SearchIPResult
    {
        /// <summary>
        /// チェックの有無
        /// </summary>
        public bool CheckState
        {
            // GetSearchIPList uses only the rows where this is true.
            get;
            set;
        }

        /// <summary>
        /// Checkボタンの表示有無
        /// </summary>
        public bool CheckEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string ResultIP
        {
            // Kept as text. GetSearchIPList skips rows whose text does not parse as an IP address.
            get;
            set;
        }

        /// <summary>
        /// PING応答値
        /// </summary>
        public string ResultValue
        {
            // Reply text shown for this row.
            get;
            set;
        }
    }
}
