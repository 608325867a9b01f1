using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System;
using System.Windows;
using System.Windows.Input;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Connect.ViewModels
{
    /// <summary>
    /// View model for the dialog that sets a PC adapter's current address beside its saved backup.
    /// OK runs the PC-side backup only when DoBackup is true, then closes. Cancel clears CanExit,
    /// then closes.
    /// </summary>
    class PCNetworkBackupViewModel : BindableBase
    {
        /// <summary>Message box service</summary>
        private readonly IMessageBoxService _messageBoxService;
        /// <summary>Resource service</summary>
        private readonly IResourceService _resourceService;
        /// <summary>Connect module function</summary>
        private readonly IFunctionConnect _functionConnect;

        /// <summary>String is NorroBex.Modules.Connect.Properties.Resources</summary>
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

        /// <summary>PC network backup OK button</summary>
        private DelegateCommand btnPCNetworkBackCommand;
        /// <summary>PC network backup cancel button</summary>
        private DelegateCommand btnPCNetworkCancelCommand;

        /// <summary>Display adapter name</summary>
        private string _dispAdapterName;
        /// <summary>Current IP address</summary>
        private string _currentIPAddress;
        /// <summary>Current subnet mask</summary>
        private string _currentSubnetMask;
        /// <summary>Current default gateway</summary>
        private string _currentDefaultGateway;
        /// <summary>Backup DHCP</summary>
        private string _backupDHCP;
        /// <summary>Backup IP address</summary>
        private string _backupIPAddress;
        /// <summary>Backup subnet mask</summary>
        private string _backupSubnetMask;
        /// <summary>Backup default gateway</summary>
        private string _backupDefaultGateway;

        /// <summary>Backup information visible</summary>
        private Visibility _backupInfoVisible;
        /// <summary>Backup DHCP visible</summary>
        private Visibility _backupDHCPVisible;

        /// <summary>Backup do flag</summary>
        private bool _doBackup;
        

        /// <summary>
        /// This procedure is constructor.
        /// </summary>
        /// <param name="container">container</param>
        /// <param name="networkInfo">original PC visual network information</param>
        /// <param name="networkBackInfo">backup PC visual network information</param>
        public PCNetworkBackupViewModel(IUnityContainer container, CMAP_NetworkAdapterInfo networkInfo, CMAP_NetworkAdapterInfo networkBackInfo)
        {
            // MEF, Unityの解決
            this._functionConnect = container.Resolve<IFunctionConnect>();
            this._resourceService = container.Resolve<IResourceService>();
            
            this._messageBoxService = container.Resolve<IMessageBoxService>();

            // Exitボタンを押せる状態
            this.CanExit = true;

            // Display backup information
            this.ShowBackupInfo(networkInfo, networkBackInfo);

        }

        /// <summary>
        /// Action that closes the view.
        /// </summary>
        public Action ViewClose { get; set; }
        
        /// <summary>
        /// true：The connection can exit, false：The connection can not exit
        /// </summary>
        public bool CanExit { get; set; }

        /// <summary>
        /// OK button instance
        /// </summary>
        public ICommand BtnPCNetworkBackCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same command
                // instance.
                if (this.btnPCNetworkBackCommand == null)
                {
                    this.btnPCNetworkBackCommand = new DelegateCommand(this.PCNetworkBackupOK);
                }

                return this.btnPCNetworkBackCommand;
            }
        }

        /// <summary>
        /// Cancel button instance
        /// </summary>
        public ICommand BtnPCNetworkCancelCommand
        {
            get
            {
                if (this.btnPCNetworkCancelCommand == null)
                {
                    this.btnPCNetworkCancelCommand = new DelegateCommand(this.PCNetworkBackupCancel);
                }

                return this.btnPCNetworkCancelCommand;
            }
        }

        /// <summary>
        /// Display adapter name
        /// </summary>
        public string DispAdapterName
        {
            get
            {
                return this._dispAdapterName;
            }
            set
            {
                // SetProperty raises PropertyChanged only when the new value differs from the
                // stored one.
                this.SetProperty(ref this._dispAdapterName, value);
            }
        }

        /// <summary>
        /// Current IP address
        /// </summary>
        public string CurrentIPAddress
        {
            get
            {
                return this._currentIPAddress;
            }
            set
            {
                this.SetProperty(ref this._currentIPAddress, value);
            }
        }

        /// <summary>
        /// Current subnet mask
        /// </summary>
        public string CurrentSubnetMask
        {
            get
            {
                return this._currentSubnetMask;
            }
            set
            {
                this.SetProperty(ref this._currentSubnetMask, value);
            }
        }

        /// <summary>
        /// Current default gateway
        /// </summary>
        public string CurrentDefaultGateway
        {
            get
            {
                return this._currentDefaultGateway;
            }
            set
            {
                this.SetProperty(ref this._currentDefaultGateway, value);
            }
        }

        /// <summary>
        /// Backup DHCP
        /// </summary>
        public string BackupDHCP
        {
            get
            {
                return this._backupDHCP;
            }
            set
            {
                this.SetProperty(ref this._backupDHCP, value);
            }
        }
                /// <summary>
        /// Backup IP address
        /// </summary>
        public string BackupIPAddress
        {
            get
            {
                return this._backupIPAddress;
            }
            set
            {
                this.SetProperty(ref this._backupIPAddress, value);
            }
        }

        /// <summary>
        /// Backup subnet mask
        /// </summary>
        public string BackupSubnetMask
        {
            get
            {
                return this._backupSubnetMask;
            }
            set
            {
                this.SetProperty(ref this._backupSubnetMask, value);
            }
        }

        /// <summary>
        /// Backup default gateway
        /// </summary>
        public string BackupDefaultGateway
        {
            get
            {
                return this._backupDefaultGateway;
            }
            set
            {
                this.SetProperty(ref this._backupDefaultGateway, value);
            }
        }

        /// <summary>
        /// Backup information visible
        /// </summary>
        public Visibility BackupInfoVisible
        {
            get
            {
                return this._backupInfoVisible;
            }
            set
            {
                this.SetProperty(ref this._backupInfoVisible, value);
            }
        }

        /// <summary>
        /// BackupDHCP visible
        /// </summary>
        public Visibility BackupDHCPVisible
        {
            get
            {
                return this._backupDHCPVisible;
            }
            set
            {
                this.SetProperty(ref this._backupDHCPVisible, value);
            }
        }

        /// <summary>
        /// Backup do flag
        /// </summary>
        public bool DoBackup
        {
            get
            {
                return this._doBackup;
            }
            set
            {
                this.SetProperty(ref this._doBackup, value);
            }
        }


        #region Application Function


        #region Setting

        /// <summary>
        /// PC network backup OK
        /// </summary>
        private void PCNetworkBackupOK()
        {
            // ShowBackupInfo sets this true only when both infos are present and the backup
            // MacAddress is not blank. The public setter lets a binding change it afterwards.
            if (this.DoBackup)
            {
                // BackupPCSideIP runs on the UI thread, so the wait cursor is the only sign of
                // progress until it returns.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                try
                {
                    // Backup PC side IP address
                    this._functionConnect.BackupPCSideIP();
                }
                finally
                {
                    // Runs in finally so the cursor is restored even when the backup throws. The
                    // exception still propagates, which skips the close below.
                    Mouse.OverrideCursor = null;
                }
            }

            // Closing dialog
            if (this.ViewClose != null)
            {
                // Reached only when the backup returned normally or was not requested. If
                // ViewClose is unassigned, the dialog is not closed from here.
                this.ViewClose();
            }
        }

        /// <summary>
        /// PC network backup Cancel
        /// </summary>
        private void PCNetworkBackupCancel()
        {
            // False tells the caller the dialog was cancelled. The OK path leaves the true value
            // set in the constructor.
            this.CanExit = false;
            // Closing dialog
            if (this.ViewClose != null)
            {
                this.ViewClose();
            }
        }

        #endregion

        /// <summary>
        /// This procedure is display backup information.
        /// </summary>
        /// <param name="in_networkInfo">original PC visual network information</param>
        /// <param name="in_networkBackInfo">backup PC visual network information</param>
        private void ShowBackupInfo(CMAP_NetworkAdapterInfo in_networkInfo
                                  , CMAP_NetworkAdapterInfo in_networkBackInfo)
        {
            // Backup DHCP flag
            bool isDHCP = false;
            // Backup do flag
            bool doFlag = false;

            // Current IP address
            string currentIP = "";
            // Current subnet
            string currentSubnet = "";
            // Current default gateway
            string currentDefaultGateway = "";

            // Backup IP
            string backupIP = "";
            // Backup subnet
            string backupSubnet = "";
            // Backup default gateway
            string backupDefaultGateway = "";
            // Display adapter name
            string dispAdapterName = "";

            // Check back up corresponding adapter information
            if (in_networkBackInfo != null &&
                in_networkInfo != null && !String.IsNullOrWhiteSpace(in_networkBackInfo.MacAddress))
            {
                // Set display adapter name
                dispAdapterName = ConnectModuleCommon.GetNetWorkAdapterString(in_networkBackInfo, true);

                // Set current IP
                currentIP = in_networkInfo.IPInfo.IPAddress;
                // Set current Subnet
                currentSubnet = in_networkInfo.IPInfo.SubnetMask;
                // Set current default gateway
                currentDefaultGateway = in_networkInfo.IPInfo.DefaultGateway;
                if (currentDefaultGateway == "0.0.0.0") 
                {
                    currentDefaultGateway = "";
                }
                // Set backup IP
                backupIP = in_networkBackInfo.IPInfo.IPAddress;
                // Set backup subnet
                backupSubnet = in_networkBackInfo.IPInfo.SubnetMask;
                // Set backup default gateway
                backupDefaultGateway = in_networkBackInfo.IPInfo.DefaultGateway;
                // Same blanking as the current gateway, so both columns show an unset gateway the
                // same way.
                if (backupDefaultGateway == "0.0.0.0")
                {
                    backupDefaultGateway = "";
                }
                // Set backup do flag to true
                doFlag = true;
                // Set backup DHCP flag
                isDHCP = in_networkBackInfo.IPInfo.IsDHCP;
            }

            // If either info is null or the backup MacAddress is blank, isDHCP stays false. The
            // static-address panel then shows with empty fields and DoBackup ends false. Hidden
            // keeps the other panel's layout space, so the dialog does not resize when switching
            // between the DHCP and static views.
            if (isDHCP == true)
            {
                // BackupIP information hidden
                this.BackupInfoVisible = Visibility.Hidden;
                // BackupDHCP visible
                this.BackupDHCPVisible = Visibility.Visible;

            }
            else
            {
                // BackupIP information visible
                this.BackupInfoVisible = Visibility.Visible;
                // BackupDHCP hidden
                this.BackupDHCPVisible = Visibility.Hidden;
            }

            // Set Display adapter name
            this.DispAdapterName = dispAdapterName;

            // Set current IP
            this.CurrentIPAddress = currentIP;
            // Set current Subnet
            this.CurrentSubnetMask = currentSubnet;
            // Set current default gateway
            this.CurrentDefaultGateway = currentDefaultGateway;

            // Set backup IP
            this.BackupIPAddress = backupIP;
            // Set backup subnet
            this.BackupSubnetMask = backupSubnet;
            // Set backup default gateway
            this.BackupDefaultGateway = backupDefaultGateway;

            // Set backup do flag
            this.DoBackup = doFlag;
        }


        #endregion
    }
}
