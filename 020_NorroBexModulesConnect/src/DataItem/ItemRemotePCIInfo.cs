/*
 * Holds the remote PCI connection settings for the online screen and copies each edited value into
 * the matching ItemAdaptInfo member, keeping the address, port, password, CPU, option CPU and
 * communication form in step. The series and communication-form setters enforce a pairing: a form
 * other than 0 resets the port to 12000 and forces series 0, while series 1 forces form 0 (port
 * 15000) and locks the form. Every series assignment is published as
 * RemotePCISeriesTypeChangeEvents through the aggregator resolved in the constructor.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

using NorroBex.Modules.Connect.Interfaces;
using static NorroBex.Modules.Connect.Events.OnlineEvents;

namespace NorroBex.Modules.Connect.DataItem
{
    /// <summary>
    /// OnlineのリモートPCI画面に関する情報を保持するクラス
    /// </summary>
    public class ItemRemotePCIInfo : ItemAdaptInfo
    {
        /// <summary>
        /// イベント取得用
        /// </summary>
        IEventAggregator _eventAggregator;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">UnityContainer</param>
        public ItemRemotePCIInfo(IUnityContainer container)
        {
            // イベント取得用
            _eventAggregator = container.Resolve<IEventAggregator>();
            // Field initializers bypass the property setters, so the default address, port and
            // password are copied into the base members here by hand.
            this.RemotePort = _RemotePCPort;
            this.DectIPAddress = _RemotePCIPAddress;
            this.RemotePassword = _RemotePCPassword;
        }

        /// <summary>
        /// TabIndex
        /// </summary>
        public int TabIndex { get; set; }

        /// <summary>
        /// 範囲探索チェックボックスの表示有無
        /// </summary>
        private Visibility _ChkSearchVisibility = Visibility.Hidden;
        /// <summary>
        /// Starts hidden; this class never changes it.
        /// </summary>
        public Visibility ChkSearchVisibility
        {
            get { return _ChkSearchVisibility; }
            set { SetProperty(ref _ChkSearchVisibility, value); }
        }

        /// <summary>
        /// Ping送信ボタンコマンド
        /// </summary>
        public ICommand BtnRemotePingCommand { get; set; }

        /// <summary>
        /// 一覧（シリーズ、CPU、オプションCPU、通信形式、通信ポート）
        /// </summary>
        public List<ConnectComboInfo> PCISeriesItems { get; } = new List<ConnectComboInfo>();
        /// <summary>
        /// The list references are get-only and fixed; only their contents can change.
        /// </summary>
        public List<ConnectComboInfo> RemoteCPUNoItems { get; } = new List<ConnectComboInfo>();
        public List<ConnectComboInfo> RemoteOptionCPUItems { get; } = new List<ConnectComboInfo>();
        public List<ConnectComboInfo> RemoteCommunicationformItems { get; } = new List<ConnectComboInfo>();
        public List<ConnectComboInfo> RemoteCommunicationPortItems { get; } = new List<ConnectComboInfo>();

        /// <summary>
        /// リモートPCのIPアドレス
        /// </summary>
        private string _RemotePCIPAddress = "192.168.1.200";
        public string RemotePCIPAddress
        {
            get { return _RemotePCIPAddress; }
            set
            {
                // Every setter below stores its value first and then mirrors it, so the base
                // member and this property hold the same value.
                SetProperty(ref _RemotePCIPAddress, value);
                this.DectIPAddress = _RemotePCIPAddress;
            }
        }

        /// <summary>
        /// リモートPCのポート番号（通信形式0は15000、それ以外は12000が既定）
        /// </summary>
        private int _RemotePCPort = 15000;
        public int RemotePCPort
        {
            get { return _RemotePCPort; }
            set
            {
                SetProperty(ref _RemotePCPort, value);
                this.RemotePort = _RemotePCPort;
            }
        }

        /// <summary>
        /// リモートPCのパスワード
        /// </summary>
        private string _RemotePCPassword = string.Empty;
        public string RemotePCPassword
        {
            get { return _RemotePCPassword; }
            set
            {
                SetProperty(ref _RemotePCPassword, value);
                this.RemotePassword = _RemotePCPassword;
            }
        }

        /// <summary>
        /// CPU番号（一覧のindex、0～3で1～4を表す）
        /// </summary>
        private int _SelectedRemoteCPUNo = 0;
        public int SelectedRemoteCPUNo
        {
            get { return _SelectedRemoteCPUNo; }
            set
            {
                SetProperty(ref _SelectedRemoteCPUNo, value);
                // The list index is passed to DectCPU unchanged, with no offset added.
                this.DectCPU = _SelectedRemoteCPUNo;
            }
        }

        /// <summary>
        /// オプションCPU
        /// </summary>
        private int _SelectedRemoteOptionCPU = 0;
        public int SelectedRemoteOptionCPU
        {
            get { return _SelectedRemoteOptionCPU; }
            set
            {
                SetProperty(ref _SelectedRemoteOptionCPU, value);
                this.DectOptionCPU = _SelectedRemoteOptionCPU;
            }
        }

        /// <summary>
        /// 通信形式。変更のたびにポートを形式の既定値に戻し、形式1はシリーズ0に固定する。
        /// </summary>
        private int _SelectedRemoteCommunicationform = 0;
        public int SelectedRemoteCommunicationform
        {
            get { return _SelectedRemoteCommunicationform; }
            set
            {
                SetProperty(ref _SelectedRemoteCommunicationform, value);
                // The code after SetProperty runs on every assignment, even an unchanged value, so
                // reassigning the same form still resets the port to its default.
                this.RemoteCommunicationform = _SelectedRemoteCommunicationform;
                if (_SelectedRemoteCommunicationform == 0)
                {
                    this.RemotePCPort = 15000;
                    // Returning to form 0 re-enables the series selection only while communication
                    // is enabled, so an overall disable is not overridden.
                    if (this.RemoteCommunicationEnable)
                    {
                        this.RemotePCISeriesEnable = true;
                    }
                }
                else
                {
                    // Example: choosing form 1 sets the port to 12000, then series 0 (which
                    // re-enables the form combo and publishes 0), then locks the series combo.
                    this.RemotePCPort = 12000;
                    this.SelectedRemotePCISeries = 0;
                    this.RemotePCISeriesEnable = false;
                }
            }
        }

        /// <summary>
        /// 通信ポート
        /// </summary>
        private int _SelectedRemoteCommunicationPort = 9;
        public int SelectedRemoteCommunicationPort
        {
            get { return _SelectedRemoteCommunicationPort; }
            set { SetProperty(ref _SelectedRemoteCommunicationPort, value); }
        }

        /// <summary>
        /// シリーズ（0:PCI、1:PCI Express）。1は通信形式0に固定する。
        /// </summary>
        private int _SelectedRemotePCISeries = 0;
        public int SelectedRemotePCISeries
        {
            get { return _SelectedRemotePCISeries; }
            set
            {
                SetProperty(ref _SelectedRemotePCISeries, value);
                // Values other than 0 and 1 change no enable flag but are still published.
                if (_SelectedRemotePCISeries == 0)
                {
                    this.RemoteCommunicationFormEnable = true;
                }
                else if (_SelectedRemotePCISeries == 1)
                {
                    // This cannot recurse back: form 0 never assigns the series, just as series 0
                    // never assigns the form, so series 1 resets the port to 15000 and then locks
                    // the form.
                    this.SelectedRemoteCommunicationform = 0;
                    this.RemoteCommunicationFormEnable = false;
                }
                _eventAggregator.GetEvent<RemotePCISeriesTypeChangeEvents>().Publish(_SelectedRemotePCISeries);
            }
        }

        /// <summary>
        /// 操作可否
        /// </summary>
        private bool _RemoteCPUNoEnable = true;
        /// <summary>
        /// These flags only store values; within this class only RemoteCommunicationFormEnable and
        /// RemotePCISeriesEnable are written, by the series and form setters, and
        /// RemoteCommunicationEnable is only read there.
        /// </summary>
        public bool RemoteCPUNoEnable
        {
            get { return _RemoteCPUNoEnable; }
            set { SetProperty(ref _RemoteCPUNoEnable, value); }
        }

        private bool _RemoteOptionCPUEnable = true;
        public bool RemoteOptionCPUEnable
        {
            get { return _RemoteOptionCPUEnable; }
            set { SetProperty(ref _RemoteOptionCPUEnable, value); }
        }

        private bool _RemoteCommunicationEnable = true;
        public bool RemoteCommunicationEnable
        {
            get { return _RemoteCommunicationEnable; }
            set { SetProperty(ref _RemoteCommunicationEnable, value); }
        }

        private bool _RemoteCommunicationFormEnable = true;
        public bool RemoteCommunicationFormEnable
        {
            get { return _RemoteCommunicationFormEnable; }
            set { SetProperty(ref _RemoteCommunicationFormEnable, value); }
        }

        private bool _RemoteCommunicationPortEnable = true;
        public bool RemoteCommunicationPortEnable
        {
            get { return _RemoteCommunicationPortEnable; }
            set { SetProperty(ref _RemoteCommunicationPortEnable, value); }
        }

        private bool _RemotePCISeriesEnable = true;
        public bool RemotePCISeriesEnable
        {
            get { return _RemotePCISeriesEnable; }
            set { SetProperty(ref _RemotePCISeriesEnable, value); }
        }

        private bool _RemotePingEnable = true;
        public bool RemotePingEnable
        {
            get { return _RemotePingEnable; }
            set { SetProperty(ref _RemotePingEnable, value); }
        }

        /// <summary>
        /// Pingの応答結果
        /// </summary>
        private string _RemotePingResult;
        /// <summary>
        /// Null until a result is assigned.
        /// </summary>
        public string RemotePingResult
        {
            get { return _RemotePingResult; }
            set { SetProperty(ref _RemotePingResult, value); }
        }
    }
}
