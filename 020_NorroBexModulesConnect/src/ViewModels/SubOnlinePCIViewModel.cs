/*
 * Backs the PCI connection sub-view with three combo lists (PCI series, CPU number, option CPU),
 * their selected indexes and their enabled flags. The constructor resolves its services from the
 * Unity container, builds the lists, then looks up a saved PCI or PCI Express setting and passes
 * it to RestoreOnlineSetting. RestoreOnlineSetting and FixOnlineSetting both unpack the stored CPU
 * word into combo indexes, and FixOnlineSetting also locks the combos. Each set through
 * SelectedPCISeries publishes PCISeriesTypeChangeEvents, so restoring a setting also notifies
 * subscribers. The host reads the choices back through GetNoAdaptInfo, while GetAdaptInfo yields
 * null.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Modules.Connect.Events.OnlineEvents;
using NorroBex.Modules.Connect.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using static NorroBex.Infrastructure.Interfaces.ComponentInfo;

namespace NorroBex.Modules.Connect.ViewModels
{
    public class SubOnlinePCIViewModel : BindableBase, ISubViewInfo
    {
        #region field-method

        /// <summary>
        /// Set only in the constructor. SetComb reads _resourceService and the restore path reads
        /// _functionConnect, so both are resolved before those calls run.
        /// </summary>
        private IUnityContainer _container = null;
        private IEventAggregator _eventAggregator = null;
        private IFunctionConnect _functionConnect = null;
        private IResourceService _resourceService = null;
        private IMessageBoxService _messageBoxService = null;
        private IComponentService _componentService = null;
        /// <summary>
        /// Resource set name passed to every GetResourceString call for the combo texts.
        /// </summary>
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";
        #endregion

        #region プロパティ

        /// <summary>
        /// ビュー
        /// </summary>
        public UserControl View { get; set; }

        /// <summary>
        /// Filled once by SetComb. The getter raises no change notification, so the list has to be
        /// complete before the view binds, which the constructor ensures.
        /// </summary>
        private List<ConnectComboInfo> _PCISeriesItems = null;
        /// <summary>
        /// コンボ（PCIシリーズ種類）アイテム
        /// </summary>
        public List<ConnectComboInfo> PCISeriesItems => _PCISeriesItems;

        /// <summary>
        /// Starts at index 1, the second series entry, when no saved setting replaces it. This
        /// initializer does not publish the change event.
        /// </summary>
        private int _SelectedPCISeries = 1;
        /// <summary>
        /// コンボ（PCIシリーズ種類）選択index
        /// </summary>
        public int SelectedPCISeries
        {
            get { return _SelectedPCISeries; }
            set
            {
                SetProperty(ref _SelectedPCISeries, value);
                // Runs on every set, even when SetProperty finds the value unchanged and raises no
                // PropertyChanged, so subscribers also hear restores that re-apply the same
                // series.
                ChangePCISeriesType();
            }
        }

        private bool _PCISeriesEnable = true;
        /// <summary>
        /// コンボ（PCISeries）使用可
        /// </summary>
        public bool PCISeriesEnable
        {
            get { return _PCISeriesEnable; }
            set { SetProperty(ref _PCISeriesEnable, value); }
        }

        /// <summary>
        /// Index i shows the number i + 1, so index 0 is CPU number 1; the restore methods subtract
        /// 1 from the stored number to match.
        /// </summary>
        private List<ConnectComboInfo> _CPUNoItems = null;
        /// <summary>
        /// コンボ（CPU No 種類）アイテム
        /// </summary>
        public List<ConnectComboInfo> CPUNoItems => _CPUNoItems;

        private int _SelectedCPUNo = 0;
        /// <summary>
        /// コンボ（CPU No 種類）選択index
        /// </summary>
        public int SelectedCPUNo
        {
            get { return _SelectedCPUNo; }
            set { SetProperty(ref _SelectedCPUNo, value); }
        }

        private bool _CPUNoEnable = true;
        /// <summary>
        /// コンボ（CPUNo）使用可
        /// </summary>
        public bool CPUNoEnable
        {
            get { return _CPUNoEnable; }
            set { SetProperty(ref _CPUNoEnable, value); }
        }

        private List<ConnectComboInfo> _OptionCPUItems = null;
        /// <summary>
        /// コンボ（オプションCPU 種類）アイテム
        /// </summary>
        public List<ConnectComboInfo> OptionCPUItems => _OptionCPUItems;

        private int _SelectedOptionCPU = 0;
        /// <summary>
        /// コンボ（オプションCPU 種類）選択index
        /// </summary>
        public int SelectedOptionCPU
        {
            get { return _SelectedOptionCPU; }
            set { SetProperty(ref _SelectedOptionCPU, value); }
        }

        private bool _OptionCPUEnable = true;
        /// <summary>
        /// コンボ（OptionCPU）使用可
        /// </summary>
        public bool OptionCPUEnable
        {
            get { return _OptionCPUEnable; }
            set { SetProperty(ref _OptionCPUEnable, value); }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">unityコンテナ</param>
        /// <param name="uc">ビュー</param>
        /// <param name="onlineCommunication">選択した通信方法</param>
        /// <param name="selectCommunication">前回選択した通信方法</param>
        public SubOnlinePCIViewModel(IUnityContainer container, UserControl uc, SelectType onlineCommunication, SelectType selectCommunication)
        {
            _container = container;
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _functionConnect = _container.Resolve<IFunctionConnect>();
            _resourceService = _container.Resolve<IResourceService>();
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _componentService = _container.Resolve<IComponentService>();

            View = uc;
            // The lists must exist before RestoreOnlineSetting below writes indexes into them.
            SetComb();

            ComponentInfo componentInfo = null;

            // When no method is chosen, or the previous choice was neither PCI nor PCI Express,
            // the saved settings are searched: PCI first, and PCI Express only if no PCI entry
            // exists.
            if ((onlineCommunication == SelectType.none) || ((selectCommunication != SelectType.communicationPCI) && (selectCommunication != SelectType.communicationPCIExpress)))
            {
                // 呼び出し時に前回の編集のみ行なう（保存しない）設定情報がなければ、前回の保存情報より対応したものを表示
                componentInfo = _functionConnect.GetComSettingInfo(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_PCI);
                if (componentInfo == null)
                {
                    componentInfo = _functionConnect.GetComSettingInfo(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_PCI_EX);
                }
            }
            else
            {
                // Otherwise only the saved entry that matches the previous selection is read.
                // componentInfo stays null when none is stored, which leaves the default indexes.
                if (selectCommunication == SelectType.communicationPCI)
                {
                    componentInfo = _functionConnect.GetComSettingInfo(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_PCI);
                }
                else if (selectCommunication == SelectType.communicationPCIExpress)
                {
                    componentInfo = _functionConnect.GetComSettingInfo(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_PCI_EX);
                }
            }
            if (componentInfo != null)
            {
                // 呼び出しの前回保存データが存在する場合
                RestoreOnlineSetting(componentInfo);
            }
        }

        /// <summary>
        /// コンボボックス作成
        /// </summary>
        private void SetComb()
        {
            string strName = string.Empty;

            // PCIシリーズ種類
            _PCISeriesItems = new List<ConnectComboInfo>();
            // The two series entries have ids 0 and 1, the only values the restore methods assign
            // to SelectedPCISeries.
            _PCISeriesItems.Add(new ConnectComboInfo { id = 0, Name = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PCISeriesType_MP2000") });
            _PCISeriesItems.Add(new ConnectComboInfo { id = 1, Name = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PCISeriesType_MP3000") });

            // CPU No コンボ
            _CPUNoItems = new List<ConnectComboInfo>();
            // Four CPU entries, ids 0 to 3, showing 1 to 4.
            for (int i = 0; i < 4; i++)
            {
                _CPUNoItems.Add(new ConnectComboInfo { id = i, Name = (i + 1).ToString() });
            }

            // オプションCPU No コンボ
            _OptionCPUItems = new List<ConnectComboInfo>();
            strName = _resourceService.GetResourceString(strResouceName, "OnlineMPView_OptioinCPUCombo0");

            // Entry 0 formats its own resource text with one argument, and entries 1 to 16 pass the
            // number twice to theirs. The list index equals the option CPU number.
            _OptionCPUItems.Add(new ConnectComboInfo { id = 0, Name = string.Format(strName, 0) });
            strName = _resourceService.GetResourceString(strResouceName, "OnlineMPView_OptioinCPUCombo1");
            for (int i = 1; i <= 16; i++)
            {
                _OptionCPUItems.Add(new ConnectComboInfo { id = i, Name = string.Format(strName, i, i) });
            }
        }

        /// <summary>
        /// PCIシリーズ種類が変更される時の処理
        /// </summary>
        private void ChangePCISeriesType()
        {
            // Sends the current index (0 or 1 for the entries built in SetComb) to the
            // PCISeriesTypeChangeEvents subscribers.
            _eventAggregator.GetEvent<PCISeriesTypeChangeEvents>().Publish(SelectedPCISeries);
        }

        /// <summary>
        /// 項目情報（チェック有り）取得
        /// </summary>
        /// <returns>項目情報かnull</returns>
        public List<DataItem.ItemAdaptInfo> GetAdaptInfo()
        {
            // 通信ポートがチェック有りでも無くても取得しない
            return null;
        }

        /// <summary>
        /// 項目情報（チェック無し）取得
        /// </summary>
        /// <returns>項目情報</returns>
        public DataItem.ItemNoAdaptInfo GetNoAdaptInfo()
        {
            // Returns a new object holding the three current indexes; later combo changes do not
            // alter it.
            return new DataItem.ItemNoAdaptInfo
            {
                SelectedPCISeries = this.SelectedPCISeries,
                SelectedCPUNo = this.SelectedCPUNo,
                SelectedOptionCPU = this.SelectedOptionCPU
            };
        }

        /// <summary>
        /// 編集中のコンポーネントIDの通信先へ設定値を戻す
        /// </summary>
        /// <param name="onlineServoComponentID">編集中のコンポーネントID</param>
        public void FixOnlineSetting(uint onlineServoComponentID)
        {
            // An ID of UInt32.MaxValue is skipped, and any other ID is looked up.
            if (onlineServoComponentID != UInt32.MaxValue && onlineServoComponentID >= 0)
            {
                // コンポーネントIDからコンポーネント情報を取得
                IComponent iComponent = _componentService.GetComponent(onlineServoComponentID);
                if (iComponent != null)
                {
                    ComponentInfo propComponentInfo = iComponent.GetComponentInfo();
                    // Values are applied only for PCI or PCI Express components whose port
                    // CheckRemote reports as not remote. Any other component leaves the combos
                    // unchanged and enabled.
                    if (propComponentInfo.CMDeviceType == CMDeviceTypeNum.DEVICE_PCI || propComponentInfo.CMDeviceType == CMDeviceTypeNum.DEVICE_PCI_EX)
                    {
                        if (!Connect.Interfaces.Remote.CheckRemote(propComponentInfo.MDLConInfo.MP.nPortNo))
                        {
                            if (propComponentInfo.CMDeviceType == CMDeviceTypeNum.DEVICE_PCI)
                            {
                                // nCpuNo packs the base CPU number in its low byte and the option
                                // CPU number in the next byte. For example, 0x0302 gives base 2
                                // and option 3, so the CPU index becomes 1 (shown as "2") and the
                                // option index becomes 3.
                                int baseCPUNo = propComponentInfo.MDLConInfo.MP.nCpuNo & 0x00FF;
                                int optionCPUNo = (propComponentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0x00FF;
                                // コンボボックスと選択インデックスを合わせる為に１引く
                                SelectedCPUNo = baseCPUNo - 1;
                                SelectedOptionCPU = optionCPUNo;
                                // Here the series index comes from the component type: PCI selects
                                // 0 and PCI Express selects 1 below. Each assignment publishes the
                                // series change event.
                                SelectedPCISeries = 0;
                            }
                            else if (propComponentInfo.CMDeviceType == CMDeviceTypeNum.DEVICE_PCI_EX)
                            {
                                int baseCPUNo = propComponentInfo.MDLConInfo.MP.nCpuNo & 0x00FF;
                                int optionCPUNo = (propComponentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0x00FF;
                                // コンボボックスと選択インデックスを合わせる為に１引く
                                SelectedCPUNo = baseCPUNo - 1;
                                SelectedOptionCPU = optionCPUNo;
                                SelectedPCISeries = 1;
                            }
                            // All three combos are locked after the component's values are
                            // applied. Nothing in this class sets them true again.
                            CPUNoEnable = false;
                            OptionCPUEnable = false;
                            PCISeriesEnable = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 前回保存した実行時の設定値を現在の画面に戻す
        /// </summary>
        /// <param name="componentInfo">呼び出しの前回保存データ</param>
        public void RestoreOnlineSetting(ComponentInfo componentInfo)
        {
            // A null setting, a type other than PCI or PCI Express, or a remote port leaves the
            // screen unchanged. Unlike FixOnlineSetting, this method does not touch the enabled
            // flags.
            if (componentInfo != null)
            {
                if (componentInfo.CMDeviceType == CMDeviceTypeNum.DEVICE_PCI || componentInfo.CMDeviceType == CMDeviceTypeNum.DEVICE_PCI_EX)
                {
                    if (!Connect.Interfaces.Remote.CheckRemote(componentInfo.MDLConInfo.MP.nPortNo))
                    {
                        if (componentInfo.CMDeviceType == CMDeviceTypeNum.DEVICE_PCI)
                        {
                            // Uses the same byte split as FixOnlineSetting: a stored 0x0001 gives
                            // CPU index 0 and option index 0.
                            int baseCPUNo = componentInfo.MDLConInfo.MP.nCpuNo & 0x00FF;
                            int optionCPUNo = (componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0x00FF;
                            // コンボボックスと選択インデックスを合わせる為に１引く
                            SelectedCPUNo = baseCPUNo - 1;
                            SelectedOptionCPU = optionCPUNo;
                            // The series index comes from nServerPortId and not from the device
                            // type: 6 selects index 0, and any other value, such as 5, selects 1.
                            // The same rule applies to PCI Express below.
                            SelectedPCISeries = componentInfo.MDLConInfo.Client.nServerPortId == 6 ? 0 : 1;
                        }
                        else if (componentInfo.CMDeviceType == CMDeviceTypeNum.DEVICE_PCI_EX)
                        {
                            int baseCPUNo = componentInfo.MDLConInfo.MP.nCpuNo & 0x00FF;
                            int optionCPUNo = (componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0x00FF;
                            // コンボボックスと選択インデックスを合わせる為に１引く
                            SelectedCPUNo = baseCPUNo - 1;
                            SelectedOptionCPU = optionCPUNo;
                            SelectedPCISeries = componentInfo.MDLConInfo.Client.nServerPortId == 6 ? 0 : 1;
                        }
                    }
                }
            }
        }
    }
}
