/*
 * Backs a dialog that picks a PC network adapter and sets it to automatic or fixed IP addressing.
 * The constructor loads the adapter list and the current setting through the connect service,
 * fills the bindable display and input properties, and preselects the stored adapter when it is
 * still listed. Choosing an adapter refreshes its read-only details and enables the set command
 * only when the selected tag is not blank. The set command validates the fixed-IP input, marks bad
 * fields red, hands a PCNetworkInfoData to the service and closes the view through ViewClose;
 * cancel just closes it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using System.Windows.Input;
using System.Windows.Media;
using NorroBex.Modules.Connect.Properties;

namespace NorroBex.Modules.Connect.ViewModels
{
    /// <summary>
    /// One entry of the adapter drop-down: Text is the shown label and Tag is the value bound to
    /// SelectAdapter, either a MAC address or an empty string, which leaves the set command
    /// disabled.
    /// </summary>
    public class AdapterInfo
    {
        public string Text { get; set; }

        public string Tag { get; set; }
    }

    /// <summary>
    /// The New* strings and the AutoIP/FixIP pair feed SetNetWorkAdapter, while the Disp* strings
    /// only mirror the selected adapter and are never sent.
    /// </summary>
    class SubOnlinePCNetworkViewModel : BindableBase
    {
        #region //-- Fileds

        private IFunctionConnect _functionConnect = null;

        private IResourceService _resourceService = null;

        private IMessageBoxService _messageBoxService = null;

        /// <summary>
        /// Adapters reported by the service, sorted; GetAdapterInfo looks selections up here by
        /// MAC, so it is filled in InitNetWorkAdapter before the first SelectAdapter assignment.
        /// </summary>
        private List<CMAP_NetworkAdapterInfo> netWorkAdapterInfoList = null;

        /// <summary>
        /// Current setting read once at construction; SetNetWorkAdapter builds its own object and
        /// does not touch this field.
        /// </summary>
        private PCNetworkInfoData networkInfo = null;

        /// <summary>
        /// Input field backgrounds: white for valid, red for a field CheckNewInfo rejects. They are
        /// created in InitControlView after the adapter list is built.
        /// </summary>
        private Brush ColorOK = null;

        private Brush ColorNG = null;

        /// <summary>
        /// Defaults put into the fixed-IP inputs before ShowNetworkInfo restores any stored values.
        /// </summary>
        private const string InitIPAddress = "192.168.1.100";

        private const string InitSubnetMask = "255.255.255.0";

        private const string InitDefaultGateway = "...";
        
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

        private string _windowTitle;
        //-- フィールド
        DelegateCommand btnPCNetworkSetCommand;
        private string _selectAdapter;		 //-- ”@SelectAdapter
        private bool _btnPCNetworkSetEnabled;		 //-- ”@BtnPCNetworkSetEnabled
        private string _dispAdapterName;		 //-- ”@DispAdapterName
        private string _dispDHCP;		 //-- ”@DispDHCP
        private string _dispIPAddress;		 //-- ”@DispIPAddress
        private string _dispSubnetMask;		 //-- ”@DispSubnetMask
        private string _dispDefaultGateway;		 //-- ”@DispDefaultGateway
        private string _newIPAddress;		 //-- ”@NewIPAddress
        private string _newSubnetMask;		 //-- ”@NewSubnetMask
        private string _newDefaultGateway;		 //-- ”@NewDefaultGateway
        private Brush _adapterBkColor;		 //-- ”@AdapterBkColor
        private Brush _newIPAddressBkColor;		 //-- ”@NewIPAddressBkColor
        private Brush _newSubnetMaskBkColor;		 //-- ”@NewSubnetMaskBkColor
        private Brush _newDefaultGatewayBkColor;		 //-- ”@NewDefaultGatewayBkColor
        private bool _BackupChk;		 //-- ”@BackupChk
        /// <summary>
        /// Automatic addressing is the starting mode; the setters keep the two flags from both
        /// being true.
        /// </summary>
        private bool _CheckedAutoIP = true;		 //-- ”@CheckedAutoIP
        private bool _CheckedFixIP;		 //-- ”@CheckedFixIP
        /// <summary>
        /// Mirrors the last value written to CheckedFixIP.
        /// </summary>
        private bool _settingEnabled;		 //-- ”@SettingEnabled


        #endregion

        #region //-- Construction and Dispose

        /// <summary>
        /// The services must be stored before InitControlView, which immediately reads the adapters
        /// and the current setting through them.
        /// </summary>
        public SubOnlinePCNetworkViewModel(IFunctionConnect funcConnect, IResourceService resourceService, IMessageBoxService messageBoxService)
        {
            _functionConnect = funcConnect;
            _resourceService = resourceService;
            _messageBoxService = messageBoxService;
            InitControlView();
        }

        #endregion

        #region Interface

        /// <summary>
        /// View close action
        /// </summary>
        public Action ViewClose { get; set; }

        /// <summary>
        /// Window Title
        /// </summary>
        public string WindowTitle
        {
            get { return _windowTitle; }
            set
            {
                _windowTitle = value;
                OnPropertyChanged(() => WindowTitle);
            }
        }

        #endregion

        #region //-- コマンド

        /// <summary>
        /// Created on first access; CanPCNetworkSet reads the flag that BtnPCNetworkSetEnabled
        /// keeps, so the button follows the selected adapter.
        /// </summary>
        public ICommand BtnPCNetworkSetCommand
        {
            get
            {
                if (null == btnPCNetworkSetCommand)
                {
                    btnPCNetworkSetCommand = new DelegateCommand(PCNetworkSet, CanPCNetworkSet);
                }
                return btnPCNetworkSetCommand;
            }
        }

        public ObservableCollection<AdapterInfo> AdapterList { get; set; }
        
        /// <summary>
        /// Ignores repeats, then refreshes the detail fields and enables the set command only for a
        /// non-blank tag. The first assignment of an empty string still runs, because the backing
        /// field starts null.
        /// </summary>
        public string SelectAdapter
        {
            get { return _selectAdapter; }
            set
            {
                if (_selectAdapter == value)
                    return;

                _selectAdapter = value;
                DispAdapterInfo(_selectAdapter);
                if (string.IsNullOrWhiteSpace(_selectAdapter))
                {
                    BtnPCNetworkSetEnabled = false;
                }
                else
                {
                    BtnPCNetworkSetEnabled = true;
                }
                OnPropertyChanged("SelectAdapter");
            }
        }
        //-- プロパティ
        public bool BtnPCNetworkSetEnabled
        {
            get { return _btnPCNetworkSetEnabled; }
            set
            {
                // No PropertyChanged is raised; the change reaches the view only through the
                // command's CanExecuteChanged.
                _btnPCNetworkSetEnabled = value;
                ((DelegateCommand)BtnPCNetworkSetCommand).RaiseCanExecuteChanged();
            }
        }

        //-- 使用可能判定
        private bool CanPCNetworkSet()
        {
            return _btnPCNetworkSetEnabled;
        }

        //-- 設定ボタン押下時処理
        private void PCNetworkSet()
        {
            // Execute 
            if (SetNetWorkAdapter())
            {
                //Close
                if (null != ViewClose)
                {
                    // Reached only after SetNetWorkAdapter accepted the input; on failure the
                    // dialog stays open with the red fields and the error message.
                    ViewClose();
                }
            }
        }




        public string DispAdapterName
        {
            get { return _dispAdapterName; }
            // The Disp* properties are rewritten by DispAdapterInfo on every selection change.
            set { SetProperty(ref _dispAdapterName, value); }
        }
        public string DispDHCP
        {
            get { return _dispDHCP; }
            set { SetProperty(ref _dispDHCP, value); }
        }
        public string DispIPAddress
        {
            get { return _dispIPAddress; }
            set { SetProperty(ref _dispIPAddress, value); }
        }
        public string DispSubnetMask
        {
            get { return _dispSubnetMask; }
            set { SetProperty(ref _dispSubnetMask, value); }
        }
        public string DispDefaultGateway
        {
            get { return _dispDefaultGateway; }
            set { SetProperty(ref _dispDefaultGateway, value); }
        }

        /// <summary>
        /// The New* inputs may be rewritten by SuppressBlank during validation, and they are sent
        /// to the service only in fixed mode.
        /// </summary>
        public string NewIPAddress
        {
            get { return _newIPAddress; }
            set { SetProperty(ref _newIPAddress, value); }
        }
        public string NewSubnetMask
        {
            get { return _newSubnetMask; }
            set { SetProperty(ref _newSubnetMask, value); }
        }
        public string NewDefaultGateway
        {
            get { return _newDefaultGateway; }
            set { SetProperty(ref _newDefaultGateway, value); }
        }
        public Brush AdapterBkColor
        {
            get { return _adapterBkColor; }
            set
            {
                // Unlike the SetProperty setters around it, this raises PropertyChanged even when
                // the same brush is assigned again.
                _adapterBkColor = value;
                OnPropertyChanged("AdapterBkColor");
            }
        }
        public Brush NewIPAddressBkColor
        {
            get { return _newIPAddressBkColor; }
            set { SetProperty(ref _newIPAddressBkColor, value); }
        }
        public Brush NewSubnetMaskBkColor
        {
            get { return _newSubnetMaskBkColor; }
            set { SetProperty(ref _newSubnetMaskBkColor, value); }
        }
        public Brush NewDefaultGatewayBkColor
        {
            get { return _newDefaultGatewayBkColor; }
            set { SetProperty(ref _newDefaultGatewayBkColor, value); }
        }
        public bool BackupChk
        {
            get { return _BackupChk; }
            set
            {
                if (_BackupChk == value)
                    return;

                // Copied into PCNetworkInfoData.backup when the setting is sent.
                _BackupChk = value;
                OnPropertyChanged("BackupChk");
            }
        }
        public bool CheckedAutoIP
        {
            get { return _CheckedAutoIP; }
            set
            {
                // Setting true clears CheckedFixIP, whose setter also turns SettingEnabled off.
                // Setting false changes nothing else, so both flags can end up false.
                SetProperty(ref _CheckedAutoIP, value);
                if (value)
                {
                    CheckedFixIP = false;
                }
            }
        }
        public bool CheckedFixIP
        {
            get { return _CheckedFixIP; }
            set
            {
                // Setting true clears CheckedAutoIP; that nested call passes false, so the two
                // setters stop after one round.
                SetProperty(ref _CheckedFixIP, value);
                if (value)
                {
                    CheckedAutoIP = false;
                }
                SettingEnabled = value;
            }
        }
        public bool SettingEnabled
        {
            get { return _settingEnabled; }
            set { SetProperty(ref _settingEnabled, value); }
        }


        DelegateCommand btnPCNetworkCancelCommand;
        public ICommand BtnPCNetworkCancelCommand
        {
            get
            {
                if (null == btnPCNetworkCancelCommand)
                {
                    // Cancel has no can-execute check and sends nothing to the service.
                    btnPCNetworkCancelCommand = new DelegateCommand(PCNetworkCancel);
                }
                return btnPCNetworkCancelCommand;
            }
        }

        void PCNetworkCancel()
        {
            if (null != ViewClose)
            {
                ViewClose();
            }
        }

        #endregion//-- コマンド

        #region //-- Private Function
        private void InitControlView()
        {
            // Order matters: AdapterList must exist before InitNetWorkAdapter fills it, and the
            // adapters must be loaded before ShowNetworkInfo searches them for the stored one.
            WindowTitle = _resourceService.GetResourceString(strResouceName, "OnlinePCNetwork_Title");
            AdapterList = new ObservableCollection<AdapterInfo>();
            InitNetWorkAdapter();
            ColorOK = new SolidColorBrush(Colors.White);
            ColorNG = new SolidColorBrush(Colors.Red);

            networkInfo = new PCNetworkInfoData();
            // The service fills networkInfo in place through the ref argument.
            _functionConnect.GetPCNetwork(ref networkInfo);
            if (networkInfo.temporary.IPInfo.DefaultGateway == "0.0.0.0")
            {
                networkInfo.temporary.IPInfo.DefaultGateway = InitDefaultGateway;
            }
            ShowNetworkInfo(networkInfo);
        }



        /// <summary>
        /// Rebuilds the drop-down: an undefined entry with an empty tag first, then one entry per
        /// adapter.
        /// </summary>
        private void InitNetWorkAdapter()
        {
            this.netWorkAdapterInfoList = new List<CMAP_NetworkAdapterInfo>();

            AdapterInfo info = null;
            AdapterList.Clear();
            info = new AdapterInfo();
            info.Text = _resourceService.GetResourceString(strResouceName, "OnlinePCNetwork_Undefine");
            info.Tag = "";
            AdapterList.Add(info);

            // A failed call and a null list both fall back to an empty list, leaving only the
            // undefined entry.
            if (MAPErrorCode.MAP_SUCCESS != this._functionConnect.GetNetWorkAdapterList(ref netWorkAdapterInfoList) || null == netWorkAdapterInfoList)
            {
                netWorkAdapterInfoList = new List<CMAP_NetworkAdapterInfo>();
            }
            // Sorted with the element type's own ordering, which sets the drop-down order after
            // the undefined entry.
            netWorkAdapterInfoList.Sort();

            foreach (CMAP_NetworkAdapterInfo netInfo in netWorkAdapterInfoList)
            {
                info = new AdapterInfo();
                info.Text = GetNetWorkAdapterString(netInfo, false);
                // Adapters whose IP info is not valid get an empty tag, so selecting them disables
                // the set command and GetAdapterInfo never resolves them.
                if (netInfo.IPInfo.IsValid)
                {
                    info.Tag = netInfo.MacAddress;
                }
                else
                {
                    info.Tag = "";
                }
                AdapterList.Add(info);
            }

            if (AdapterList.Count > 0)
            {
                // The undefined entry is always present here, so this selects it and clears the
                // detail fields.
                SelectAdapter = AdapterList[0].Tag;
            }
        }

        private string GetNetWorkAdapterString(CMAP_NetworkAdapterInfo in_NetWorkAdapterInfo, bool in_bFullString = true)
        {
            // The short form labels the drop-down entries and the full form fills the detail name.
            return ConnectModuleCommon.GetNetWorkAdapterString(in_NetWorkAdapterInfo, in_bFullString);
        }

        /// <summary>
        /// Resets the inputs to defaults, then restores the stored mode and addresses and reselects
        /// the stored adapter when the list still holds an entry with the same label and MAC.
        /// </summary>
        private void ShowNetworkInfo(PCNetworkInfoData in_networkInfo)
        {
            // VXの場合は、強制的に...になっているので、入力可能な最小値を入れておく。
            if (AdapterList.Count > 0)
            {
                SelectAdapter = AdapterList[0].Tag;
            }
            NewIPAddress = InitIPAddress;
            NewSubnetMask = InitSubnetMask;
            NewDefaultGateway = InitDefaultGateway;

            BackupChk = in_networkInfo.backup;

            CMAP_NetworkAdapterInfo targetInfo = in_networkInfo.target.Clone();
            CMAP_NetworkAdapterInfo tempInfo = in_networkInfo.temporary.Clone();
            // With no stored adapter MAC the method stops here, leaving the mode flags unchanged
            // and the undefined entry selected.
            if (string.IsNullOrWhiteSpace(targetInfo.MacAddress))
            {
                NewIPAddress = InitDefaultGateway;
                NewSubnetMask = InitDefaultGateway;
                return;
            }
            // Only fixed mode copies the stored addresses into the inputs; automatic mode keeps
            // the defaults set above.
            if (in_networkInfo.autoip)
            {
                CheckedAutoIP = true;
            }
            else
            {
                CheckedFixIP = true;
                NewIPAddress = tempInfo.IPInfo.IPAddress;
                NewSubnetMask = tempInfo.IPInfo.SubnetMask;
                NewDefaultGateway = tempInfo.IPInfo.DefaultGateway;
            }

            AdapterInfo info = new AdapterInfo();
            info.Text = GetNetWorkAdapterString(targetInfo, false);
            info.Tag = targetInfo.MacAddress;

            // Matching needs both label and tag, so a listed adapter with the same MAC but a
            // different label stays unselected.
            bool bFind = false;
            for (int index = 0; index < AdapterList.Count; index++)
            {
                if ((0 == string.Compare(AdapterList[index].Text, info.Text))
                    && (0 == string.Compare(AdapterList[index].Tag, info.Tag)))
                {
                    bFind = true;
                    break;
                }
            }
            if (bFind)
            {
                SelectAdapter = info.Tag;
            }
        }

        /// <summary>
        /// Returns true once the setting has been handed to the service; validation runs only in
        /// fixed mode. In automatic mode the temporary entry is a clone of the target with no
        /// address field overwritten.
        /// </summary>
        private bool SetNetWorkAdapter()
        {
            bool bExec = false;

            if (CheckedAutoIP || CheckNewInfo())
            {
                // This local hides the networkInfo field.
                PCNetworkInfoData networkInfo = new PCNetworkInfoData();
                CMAP_NetworkAdapterInfo info = GetAdapterInfo(this.SelectAdapter);
                networkInfo.target = info.Clone();
                if (CheckedFixIP)
                {
                    networkInfo.autoip = false;
                    networkInfo.temporary = networkInfo.target.Clone();
                    // Fixed mode turns DHCP off in the temporary entry and writes the three input
                    // strings into it, while the target entry keeps the adapter as listed.
                    networkInfo.temporary.IPInfo.IsDHCP = false;
                    networkInfo.temporary.IPInfo.IPAddress = NewIPAddress;
                    networkInfo.temporary.IPInfo.SubnetMask = NewSubnetMask;
                    networkInfo.temporary.IPInfo.DefaultGateway = NewDefaultGateway;
                }
                else
                {
                    networkInfo.autoip = true;
                    networkInfo.temporary = networkInfo.target.Clone();
                }
                networkInfo.backup = this.BackupChk;

                this._functionConnect.SetPCNetwork(networkInfo);
                bExec = true;
            }

            return bExec;
        }

        /// <summary>
        /// Returns true when every field passes. Each check sets bRslt for its own bad field, so
        /// all failing fields turn red together under one message, and fields that pass are reset
        /// to white.
        /// </summary>
        private bool CheckNewInfo()
        {
            bool bRslt = false;

            Brush adapterBkColor = ColorOK;
            Brush newIPAddressBkColor = ColorOK;
            Brush newSubnetMaskBkColor = ColorOK;
            Brush newDefaultGatewayBkColor = ColorOK;

            try
            {
                // An empty tag means no usable adapter is selected.
                if (string.IsNullOrWhiteSpace(this._selectAdapter))
                {
                    adapterBkColor = ColorNG;
                    bRslt = true;
                }

                //-- 半角スペースの補正
                SuppressBlank();

                //-- IPアドレスのチェック
                if (CheckValue_PC_IPAddress())
                {
                    newIPAddressBkColor = ColorNG;
                    bRslt = true;
                }

                //-- サブネットマスクのチェック
                if (CheckValue_PC_SubnetMask())
                {
                    newSubnetMaskBkColor = ColorNG;
                    bRslt = true;
                }

                //-- デフォルトゲートウェイのチェック
                if (CheckValue_PC_DefaultGateway())
                {
                    newDefaultGatewayBkColor = ColorNG;
                    bRslt = true;
                }
            }
            catch
            {
            }
            finally
            {
                // Runs even after a swallowed exception, applying whatever colors and result had
                // been reached.
                AdapterBkColor = adapterBkColor;
                NewIPAddressBkColor = newIPAddressBkColor;
                NewSubnetMaskBkColor = newSubnetMaskBkColor;
                NewDefaultGatewayBkColor = newDefaultGatewayBkColor;

                if (bRslt)
                {
                    string message = _resourceService.GetResourceString(strResouceName, "OnlinePCNetwork_ErrorMessage1");
                    _messageBoxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }

            return !bRslt;
        }

        /// <summary>
        /// Resolves the tag to an adapter and shows it; an empty or unknown tag gives null, which
        /// clears every detail field.
        /// </summary>
        private void DispAdapterInfo(string in_selectedAdapterTag)
        {
            // 選んだアダプタの情報を入手
            CMAP_NetworkAdapterInfo info = new CMAP_NetworkAdapterInfo();
            info = GetAdapterInfo(in_selectedAdapterTag);

            // 詳細な情報を表示
            DispAdapterInfo(info);
        }

        private void DispAdapterInfo(CMAP_NetworkAdapterInfo in_info)
        {
            // Cleared first so values from the previous adapter never linger, including the
            // addresses when the new one uses DHCP.
            DispAdapterName = "";
            DispDHCP = "";
            DispIPAddress = "";
            DispSubnetMask = "";
            DispDefaultGateway = "";

            if (null != in_info)
            {
                DispAdapterName = GetNetWorkAdapterString(in_info, true);
                // For DHCP adapters only the mode text is shown; the address fields stay empty.
                if (in_info.IPInfo.IsDHCP)
                {
                    DispDHCP = _resourceService.GetResourceString(strResouceName, "OnlinePCNetwork_DHCPAuto");
                }
                else
                {
                    DispDHCP = _resourceService.GetResourceString(strResouceName, "OnlinePCNetwork_DHCPManual");
                    DispIPAddress = in_info.IPInfo.IPAddress;
                    DispSubnetMask = in_info.IPInfo.SubnetMask;
                    DispDefaultGateway = in_info.IPInfo.DefaultGateway;
                }
            }
        }

        /// <summary>
        /// Linear search by MAC address; returns the first match, or null for a blank tag or one
        /// not in the list.
        /// </summary>
        private CMAP_NetworkAdapterInfo GetAdapterInfo(string in_selectedAdapterTag)
        {
            CMAP_NetworkAdapterInfo adapterInfo = null;
            string strmac = in_selectedAdapterTag;
            if (!string.IsNullOrWhiteSpace(strmac))
            {
                for (int index = 0; index < this.netWorkAdapterInfoList.Count; index++)
                {
                    if (strmac == this.netWorkAdapterInfoList[index].MacAddress)
                    {
                        adapterInfo = this.netWorkAdapterInfoList[index];
                        break;
                    }
                }
            }
            return adapterInfo;
        }

        //-- Private Function
        private void SuppressBlank()
        {
            // Normalizes the three inputs before validation, writing back only the values that
            // changed.
            string strRet = null;
            try
            {
                strRet = SuppressBlank(this._newIPAddress);
                if (strRet != this._newIPAddress)
                {
                    // A null input comes back as an empty string, because the overload below
                    // returns empty when it fails.
                    NewIPAddress = strRet;
                }
                strRet = SuppressBlank(this._newSubnetMask);
                if (strRet != this._newSubnetMask)
                {
                    NewSubnetMask = strRet;
                }
                strRet = SuppressBlank(this._newDefaultGateway);
                if (strRet != this._newDefaultGateway)
                {
                    NewDefaultGateway = strRet;
                }
            }
            catch 
            { 
            }
        }

        //-- Private Function
        private string SuppressBlank(string in_value)
        {
            string strRet = "";
            string strRet1 = "";
            try
            {
                string[] strValues = in_value.Split(new char[] { '.' });
                for (int i = 0; i < strValues.Length; i++)
                {
                    if (string.IsNullOrWhiteSpace(strValues[i]))
                    {
                        strRet1 = strRet1 + "0";
                    }
                    else
                    {
                        strRet1 = strRet1 + strValues[i];
                    }

                    strRet1 = strRet1 + ".";
                }
                // Drops the trailing dot added after the last part.
                strRet = strRet1.Substring(0, strRet1.Length - 1);
            }
            catch 
            {
            }
            return strRet;
        }

        //-- Private Function
        private bool IsHaveBlank(string in_value)
        {
            // Reports whether any of the first four parts is blank. Fewer than four parts makes
            // the indexing throw, which the subnet check treats as an invalid mask.
            bool bRslt = false;

            string[] strValue = in_value.Split(new char[] { '.' });
            for (int nIndex = 0; nIndex < 4; nIndex++)
            {
                if (string.IsNullOrWhiteSpace(strValue[nIndex]))
                {
                    bRslt = true;
                    break;
                }
            }

            return bRslt;
        }

        //-- Private Function
        private bool CheckValue_PC_IPAddress()
        {
            // Returns true when the address is invalid, judged against the current subnet mask
            // input.
            bool bRslt = false;
            string strTarget = this._newIPAddress;

            try
            {
                if (!IsValidIPAddress(false, strTarget, this._newSubnetMask))
                {
                    bRslt = true;
                }
            }
            catch 
            {
            }

            return bRslt;
        }

        //-- Private Function
        private bool CheckValue_PC_SubnetMask()
        {
            // Returns true when the mask is invalid: all zeros, all ones, a blank or non-numeric
            // part, a part outside 0 to 255, or ones that are not contiguous.
            bool bRslt = false;
            string strTarget = this._newSubnetMask;

            try
            {
                if (strTarget == "0.0.0.0" || strTarget == "255.255.255.255")
                {
                    bRslt = true;
                }
                else if (this.IsHaveBlank(strTarget))
                {
                    bRslt = true;
                }
                else
                {
                    string[] strValues = strTarget.Split(new char[] { '.' });
                    string strTempIPAddress = "";
                    string strbiValue = "";
                    long lnValue = 0;

                    for (int nIndex = 0; nIndex < 4; nIndex++)
                    {
                        lnValue = 0;
                        if (!long.TryParse(strValues[nIndex], out lnValue) || lnValue < 0 || lnValue > 255)
                        {
                            bRslt = true;
                            break;
                        }

                        // Left-pads with zeros and keeps the last 8 binary digits. 5 becomes
                        // 00000101.
                        strbiValue = "00000000";
                        strbiValue += Convert.ToString(lnValue, 2);
                        strTempIPAddress += strbiValue.Substring(strbiValue.Length - 8);
                    }

                    if (!bRslt)
                    {
                        bool bNetworkAddress = false;
                        for (int nIndex = 0; nIndex < strTempIPAddress.Length; nIndex++)
                        {
                            if ('0' == strTempIPAddress[nIndex])
                            {
                                bNetworkAddress = true;
                            }
                            else if ('1' == strTempIPAddress[nIndex])
                            {
                                if (bNetworkAddress)
                                {
                                    bRslt = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception, such as fewer than four parts, counts as an invalid mask.
                bRslt = true;
            }

            return bRslt;
        }

        //-- Private Function
        private bool CheckValue_PC_DefaultGateway()
        {
            bool bRslt = false;
            string strTarget = this._newDefaultGateway;

            try
            {
                if (strTarget != InitDefaultGateway)
                {
                    if (!IsValidIPAddress(true, strTarget, this._newSubnetMask))
                    {
                        bRslt = true;
                    }
                }
            }
            catch 
            {
            }

            return bRslt;
        }

        //-- Private Function
        private bool IsValidIPAddress(bool in_IsDefaultGateway, string in_Target, string in_SubnetMask)
        {
            bool bRslt = true;

            try
            {
                if (!in_IsDefaultGateway || (in_Target != "0.0.0.0"))
                {
                    if (in_Target == "0.0.0.0" || in_Target == "255.255.255.255")
                    {
                        bRslt = false;
                    }
                    else
                    {
                        string[] strValues = in_Target.Split(new char[] { '.' });
                        if (strValues[0] == "127")
                        {
                            bRslt = false;
                        }
                        else
                        {
                            string[] strMasks = in_SubnetMask.Split(new char[] { '.' });
                            byte[] mask = new byte[4];
                            byte[] address = new byte[4];

                            // A mask part that is not a number from 0 to 255 parses as 0, because
                            // TryParse sets its out value to 0 when it fails. Such an address part
                            // makes the address invalid.
                            for (int nIndex = 0; nIndex < 4; nIndex++)
                            {
                                mask[nIndex] = 0;
                                byte.TryParse(strMasks[nIndex], out mask[nIndex]);
                                address[nIndex] = 0;
                                if (!byte.TryParse(strValues[nIndex], out address[nIndex]))
                                {
                                    bRslt = false;
                                }
                            }


                            uint uimask = ~BitConverter.ToUInt32(mask.Reverse().ToArray(), 0);
                            uint uiaddress = BitConverter.ToUInt32(address.Reverse().ToArray(), 0);
                            if (((uiaddress & uimask) == 0) || (uimask == (uiaddress & uimask)))
                            {
                                bRslt = false;
                            }
                        }
                    }
                }
            }
            catch 
            {
                // Fewer than four address or mask parts make the indexing throw, which ends here
                // as invalid.
                bRslt = false;
            }
            return bRslt;
        }

        #endregion
    }
}
