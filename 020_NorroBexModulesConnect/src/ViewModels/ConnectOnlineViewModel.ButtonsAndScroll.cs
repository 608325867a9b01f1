/*
 * Part of the online-connection view model that decides which connection-type buttons are enabled
 * and highlighted, checks servo axis information before going online, and scrolls the button
 * carousel. SetOnlineCommnunicationType scans the components for the first online one and stores
 * its connection kind in OnlineCommunicationType, and for the PCI kinds also in
 * SelectCommunicationType. The *ButtonEnable and *EfectRadius properties are derived from
 * OnlineCommunicationType, and the border-color properties from SelectCommunicationType. The
 * comparison methods pair entry i+1 of an offline ComponentInfo list with child component i of the
 * edited component, and report mismatches through message boxes. The carousel arrows move the view
 * through MoveScrollPosition, either once per click or repeatedly from a timer that hovering
 * starts and that clicking or leaving stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Infrastructure.Events;
using System.Windows.Forms;
using static NorroBex.Infrastructure.Interfaces.ComponentInfo;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.Interfaces;

namespace NorroBex.Modules.Connect.ViewModels
{
    /// <summary>
    /// 接続(オンライン)ビューモデル
    /// </summary>
    internal partial class ConnectOnlineViewModel : BindableBase, IConnectViewModel
    {
        #region インスタンス変数

        /// <summary>
        /// Static, so every ConnectOnlineViewModel instance shares this one slot-data object.
        /// </summary>
        private static EvlavanServoMP_SLOT_DATA_OUT m_MPSlotDataOut = new EvlavanServoMP_SLOT_DATA_OUT();

        #endregion インスタンス変数


        #region かんりょうするメソッド。

        #region Checkメソッド。

        /// <summary>
        /// Checkメソッド。
        /// </summary>
        /// <param name="nComponentID"></param>
        /// <returns></returns>
        private bool CheckIsEditable(uint nComponentID)
        {
            // Starts false, so MP devices, unlisted device types, the uint.MaxValue ID and a
            // component that cannot be found all report not editable.
            bool result = false;

            // uint.MaxValue is the "no component" marker, the same value
            // SetOnlineCommnunicationType stores in OnlineServoComponentID before any online
            // component is found.
            if (nComponentID != uint.MaxValue
                && nComponentID >= 0)
            {
                IComponent component = componentService.GetComponent(nComponentID);
                if (component != null)
                {
                    switch (component.GetComponentInfo().DeviceType)
                    {
                        case DeviceTypeNum.DEVICE_MP:
                            break;

                        case DeviceTypeNum.DEVICE_CM:
                            /*
                             * オンライン接続の選択肢がない場合には後続の処理にはいる必要がないが
                             * オンライン情報を取得するのは流れとして以降の処理にてあるため
                             * 処理をそのまま続けるようにする。
                             */
                            result = true;
                            break;

                        // USB components are editable only while nothing is online or the online
                        // connection is itself USB. For example, with OnlineCommunicationType =
                        // communicationPCI a USB component returns false.
                        case DeviceTypeNum.DEVICE_USB:
                            if (OnlineCommunicationType == SelectType.communicationInitialize || OnlineCommunicationType == SelectType.communicationUSB)
                            {
                                result = true;
                            }
                            break;
                    }
                }
            }

            return result;
        }

        #endregion Checkメソッド

        /// <summary>
        /// オンライン編集中のPJのオンライン接続種別をセットする
        /// </summary>
        private void SetOnlineCommnunicationType()
        {
            // Both values are reset first. If no online component maps to a connection type, the
            // method leaves Initialize and uint.MaxValue, and every selection button is enabled.
            OnlineCommunicationType = SelectType.communicationInitialize;
            OnlineServoComponentID = uint.MaxValue;

            // 編集対象のprojectIDを取得
            List<uint> idArray = componentService.GetComponentList(uint.MaxValue);

            // オンラインかどうか
            foreach (var id in idArray)
            {
                // Offline components are skipped and do not change the result.
                if (componentService.GetComponentIsOnline(id))
                {
                    DeviceTypeNum deviceType = componentService.GetComponentDeviceType(id);

                    switch (deviceType)
                    {
                        // USB
                        case DeviceTypeNum.DEVICE_MP:
                            {
                                bool isRemote = false;
                                // Remote detection needs the open info. When it is null, isRemote
                                // stays false and only the local connection types can be chosen
                                // below.
                                EvlavanServoMP_OPEN_INFO openInfo = componentService.GetComponentMpOpenInfo(id);

                                if (openInfo != null)
                                {
                                    isRemote = NorroBex.Modules.Connect.Interfaces.Remote.CheckRemote(openInfo.nPortNo);
                                }
                                // Within an MP device, the CM device type picks the connection
                                // kind. Unlisted CM types fall back to communicationCM in the
                                // default branch.
                                switch (componentService.GetComponentCMDeviceType(id))
                                {
                                    case CMDeviceTypeNum.DEVICE_PCI:
                                        if (isRemote)
                                        {
                                            OnlineCommunicationType = SelectType.communicationRemotePCI;
                                            // Only the PCI and PCI-Express branches also set
                                            // SelectCommunicationType, which drives the border
                                            // highlight. A server port id of 14 selects the
                                            // Express variant and any other value the plain one.
                                            if (componentService.GetComponentComponentInfo(id).MDLConInfo.Client.nServerPortId == 14)
                                            {
                                                this.SelectCommunicationType = SelectType.communicationRemotePCIExpress;
                                            }
                                            else
                                            {
                                                this.SelectCommunicationType = SelectType.communicationRemotePCI;
                                            }
                                        }
                                        else
                                        {
                                            OnlineCommunicationType = SelectType.communicationPCI;
                                            // DC405P7のコンポーネントの場合
                                            if (componentService.GetComponentComponentInfo(id).MDLConInfo.Client.nServerPortId == 14)
                                            {
                                                this.SelectCommunicationType = SelectType.communicationPCIExpress;
                                            }
                                            else
                                            {
                                                this.SelectCommunicationType = SelectType.communicationPCI;
                                            }
                                        }
                                        break;

                                    case CMDeviceTypeNum.DEVICE_MPCONTROLLER:
                                        if (isRemote)
                                        {
                                            OnlineCommunicationType = SelectType.communicationRemoteCM;
                                        }
                                        else
                                        {
                                            OnlineCommunicationType = SelectType.communicationCM;
                                        }
                                        break;

                                    case CMDeviceTypeNum.DEVICE_PLC:
                                        OnlineCommunicationType = SelectType.communicationPLC;
                                        break;

                                    case CMDeviceTypeNum.DEVICE_ETHERDIRECT:
                                        OnlineCommunicationType = SelectType.communicationEthernetDirect;
                                        break;

                                    case CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD:
                                        OnlineCommunicationType = SelectType.communicationEthernetDirect_SVD;
                                        break;

                                    // Here the online type is always the Express kind, while the
                                    // selected type still follows the port id. For example, a
                                    // local PCI_EX component with port id 3 gives
                                    // OnlineCommunicationType = communicationPCIExpress but
                                    // SelectCommunicationType = communicationPCI.
                                    case CMDeviceTypeNum.DEVICE_PCI_EX:
                                        if (isRemote)
                                        {
                                            OnlineCommunicationType = SelectType.communicationRemotePCIExpress;
                                            if (componentService.GetComponentComponentInfo(id).MDLConInfo.Client.nServerPortId == 14)
                                            {
                                                this.SelectCommunicationType = SelectType.communicationRemotePCIExpress;
                                            }
                                            else
                                            {
                                                this.SelectCommunicationType = SelectType.communicationRemotePCI;
                                            }
                                        }
                                        else
                                        {
                                            OnlineCommunicationType = SelectType.communicationPCIExpress;
                                            // DC405P7のコンポーネントの場合
                                            if (componentService.GetComponentComponentInfo(id).MDLConInfo.Client.nServerPortId == 14)
                                            {
                                                this.SelectCommunicationType = SelectType.communicationPCIExpress;
                                            }
                                            else
                                            {
                                                this.SelectCommunicationType = SelectType.communicationPCI;
                                            }
                                        }
                                        break;

                                    default:
                                        OnlineCommunicationType = SelectType.communicationCM;
                                        break;
                                }
                            }
                            break;

                        // Php500以降
                        case DeviceTypeNum.DEVICE_USB:
                            OnlineCommunicationType = SelectType.communicationUSB;
                            break;

                        default:
                            OnlineCommunicationType = SelectType.communicationInitialize;
                            break;
                    }

                    // The first online component that yields a real connection type wins, and its
                    // ID is recorded. An online component of another device type sets Initialize,
                    // so the scan continues to the next ID.
                    if (OnlineCommunicationType != SelectType.communicationInitialize)
                    {
                        this.OnlineServoComponentID = id;
                        break;   //早抜け
                    }
                }
            }
        }

        #region USB接続選択ボタン
        /// <summary>
        /// USB接続選択ボタン使用可否
        /// </summary>
        public bool USBButtonEnable
        {
            get
            {
                // The USB button is enabled while nothing is online or the online connection is
                // USB. Once a project is online, the user can only pick the button of its own
                // connection type; every other *ButtonEnable property follows the same rule.
                if (OnlineCommunicationType == SelectType.communicationInitialize
                    || OnlineCommunicationType == SelectType.communicationUSB)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion USB接続選択ボタン

        #region ダイナミックフィードバック接続選択ボタン
        /// <summary>
        /// ダイナミックフィードバック接続選択ボタン使用可否
        /// </summary>
        public bool MPButtonEnable
        {
            get
            {
                if (OnlineCommunicationType == SelectType.communicationInitialize
                    || OnlineCommunicationType == SelectType.communicationCM)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion ダイナミックフィードバック接続選択ボタン


        #region PCI接続選択ボタン

        /// <summary>
        /// PCI-Express Mini接続選択ボタン使用可否
        /// </summary>
        public bool PCIButtonEnable
        {
            get
            {
                // Plain PCI and PCI-Express online types share this one button.
                if (OnlineCommunicationType == SelectType.communicationInitialize
                    || OnlineCommunicationType == SelectType.communicationPCI
                    || this.OnlineCommunicationType == SelectType.communicationPCIExpress)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion PCI接続選択ボタン


        #region 接続方式ボタン

        /// <summary>
        /// USB接続方式選択ボタン有効・無効によってUIを更新する為の属性
        /// </summary>
        public int USBButtonEfectRadius
        {
            // Returns 0 when the button is enabled and 5 when it is disabled. For example, with
            // OnlineCommunicationType = communicationCM this gives 5 for USB and 0 for MP.
            get { return USBButtonEnable ? 0 : 5; }
        }

        /// <summary>
        /// ダイナミックフィードバック接続方式選択ボタン有効・無効によってUIを更新する為の属性
        /// </summary>
        public int MPButtonEfectRadius
        {
            get { return MPButtonEnable ? 0 : 5; }
        }

        /// <summary>
        /// PCI-Express Mini接続方式選択ボタン有効・無効によってUIを更新する為の属性
        /// </summary>
        public int PCIButtonEfectRadius
        {
            get { return PCIButtonEnable ? 0 : 5; }
        }
        #endregion

        #region ダイナミックブレーク用のサーボ情報がオフラインと一致するかを確認

        /// <summary>
        /// ダイナミックブレーク用のサーボ情報がオフラインと一致するかを確認
        /// </summary>
        /// <returns>ダイナミックブレーク用のサーボが、オフラインサーボと一致完全や条件付きの場合True</returns>
        private bool ComparerServoInfo(DeviceTypeNum deviceType, int nComponentId, List<ComponentInfo> info)
        {
            // Defaults to true, so every result except NOT_EQUAL, or CONDITIONALLY answered with
            // No, counts as a match.
            bool bResult = true;
            ResultNum serret = ResultNum.EQUAL;
            string[] strMessage = null;

            EvlavanServoAXIS_INFO fnservoinfo;
            // The child components of the given component. The info list must hold one extra
            // leading entry, so 3 children need 4 entries.
            List<uint> lstComponents = componentService.GetComponentList((uint)nComponentId);
            // サーボ機種が異なる場合はエラー
            if (lstComponents.Count != info.Count - 1)
            {
                // A count mismatch skips the detailed comparison and goes straight to the
                // NOT_EQUAL error message.
                serret = ResultNum.NOT_EQUAL;
            }
            else
            {
                int nCount = lstComponents.Count;
                EvlavanServoAXIS_INFO[] mAxisInfos = new EvlavanServoAXIS_INFO[nCount];
                EvlavanServoAXIS_INFO[] mAxisInfosOff = new EvlavanServoAXIS_INFO[nCount];


                // Entry i+1 of info pairs with child i, so info[0] takes no part in the
                // comparison.
                for (int i = 0; i < nCount; i++)
                {
                    fnservoinfo = componentService.GetComponentComponentInfo(lstComponents[i]).MDLConInfo.AxisInfo;
                    mAxisInfos[i] = fnservoinfo;
                    mAxisInfosOff[i] = info[i + 1].MDLConInfo.AxisInfo;
                }
                // The first argument is passed as false, and the arrays are compared in the same
                // index order.
                serret = functionConnect.CompareServoInfo(false, deviceType, mAxisInfos, mAxisInfosOff, ref strMessage);
            }


            // EQUAL counts as a match and shows no message.
            switch (serret)
            {
                case ResultNum.EQUAL:
                    //オフラインと一致する
                    break;

                case ResultNum.NOT_EQUAL:
                    //オフラインと一致しない
                    messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "Online_CompareNotEqualOffline"),
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Error,
                                               MessageBoxDefaultButton.Button1);
                    bResult = false;
                    break;

                // On CONDITIONALLY the user decides: Yes keeps the result true and No makes it
                // false.
                case ResultNum.CONDITIONALLY:
                    //条件付きでオフラインと一致する
                    if (messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "Online_CompareConditiionallyOffline"),
                                                   MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Warning,
                                                   MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        bResult = false;
                    }
                    break;

                default:
                    break;
            }
            return bResult;
        }

        #endregion

        #region 選択ボタンカラー切替

        private enum ButtonStatusType
        {
            selected,
            noselected
        }

        /// <summary>
        /// 選択ボタンの状態変更時の処理
        /// </summary>
        private void SelectUIPropertyChange()
        {
            // Raises change notifications for every border color and both guide texts, so the view
            // re-reads them after SelectCommunicationType changes. The enable and radius
            // properties are not refreshed here.
            OnPropertyChanged("USBBorderColor");
            OnPropertyChanged("MPBorderColor");
            OnPropertyChanged("PCIBorderColor");
            OnPropertyChanged("RemoteCMBorderColor");
            OnPropertyChanged("RemotePCIBorderColor");
            OnPropertyChanged("PLCBorderColor");
            OnPropertyChanged("EthernetDirectBorderColor");
            //appendix

            OnPropertyChanged("guide1");
            OnPropertyChanged("guide2");
        }

        #endregion

        #region かんりょうするメソッド。
        #region ダイナミックブレーク用のサーボ情報がオフラインと一致するかを確認
        /// <summary>
        /// 改正モジュールサーボパック、ダイナミックブレーク用のサーボ情報がオフラインと一致するかを確認
        /// </summary>
        /// <returns>ダイナミックブレーク用のサーボが、オフラインサーボと一致完全や条件付きの場合True</returns>
        private bool ModServoPackCheckAxisCount(int in_nComponentID, List<ComponentInfo> in_infoList, bool isGoonConnect)
        {
            // Follows the same leading-entry rule as ComparerServoInfo: the list must be exactly
            // one longer than the child list.
            List<uint> lstComponents = componentService.GetComponentList((uint)in_nComponentID);

            // サーボ機種が異なる場合はエラー
            if (in_infoList.Count - 1 != lstComponents.Count)
            {
                // On a length mismatch the error is shown and ModServoPack is never called.
                messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "Online_CompareNotEqualOffline"),
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Error,
                                               MessageBoxDefaultButton.Button1);
                return false;
            }

            // When the lengths match, the result is whatever functionProject.ModServoPack returns
            // for the same three arguments.
            return functionProject.ModServoPack(in_nComponentID, in_infoList, isGoonConnect);
        }
        #endregion

        #region サーボ情報チェック
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool CheckEditAxisConnectInfo(DeviceTypeNum deviceType, CMDeviceTypeNum cmdeviceType, int nEditCompId, ref List<ComponentInfo> infoList)
        {
            bool bResult = true;
            ResultNum serret = ResultNum.EQUAL;
            string[] strMessage = null;

            // Works like ComparerServoInfo, except that each offline axis is first looked up
            // through GetPreConnectAxisInfo before anything is compared.
            List<uint> lstComponents = componentService.GetComponentList((uint)nEditCompId);

            // サーボ機種が異なる場合はエラー
            if (lstComponents.Count != infoList.Count - 1)
            {
                serret = ResultNum.NOT_EQUAL;
            }
            else
            {
                EvlavanServoAXIS_INFO fnservoinfo_orig, fnservoinfo_off;
                int nCount = lstComponents.Count;

                EvlavanServoAXIS_INFO[] mAxisInfos = new EvlavanServoAXIS_INFO[nCount];
                EvlavanServoAXIS_INFO[] mAxisInfosOff = new EvlavanServoAXIS_INFO[nCount];

                for (int i = 0; i < nCount; i++)
                {
                    fnservoinfo_orig = componentService.GetComponentComponentInfo(lstComponents[i]).MDLConInfo.AxisInfo;
                    mAxisInfos[i] = fnservoinfo_orig;
                    // Works on a Clone of the offline axis info, so the ref call below receives
                    // that copy rather than the object held in infoList.
                    var tempInfo = (EvlavanServoAXIS_INFO)infoList[i + 1].MDLConInfo.AxisInfo.Clone();
                    {
                        // オフライン情報を構成するサーボが該当軸のものか確認する
                        // 異なる場合はエラー
                        uint rtn = functionConnect.GetPreConnectAxisInfo(
                                        cmdeviceType,
                                        infoList[i + 1].MDLConInfo.MP,
                                        ref tempInfo);
                    
                        // サーボ情報チェック
                        if (rtn != 0)
                        {
                         //   画面取得不可
                            messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "OnlineResultServo_ServoNotFound"),
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Information,
                                                       MessageBoxDefaultButton.Button1);
                            // A non-zero return for any axis shows the servo-not-found message and
                            // returns false at once. Later axes are not checked, and the mismatch
                            // dialogs are not shown.
                            return false;
                        }
                        // Stores a further Clone of the filled-in copy as the offline side for
                        // axis i.
                        mAxisInfosOff[i] = (EvlavanServoAXIS_INFO)tempInfo.Clone();
                    }
                }
                // The comparison runs only after every axis lookup has succeeded.
                serret = functionConnect.CompareServoInfo(false, deviceType, mAxisInfos, mAxisInfosOff, ref strMessage);

            }
            // Results are handled exactly as in ComparerServoInfo: NOT_EQUAL fails with an error,
            // and CONDITIONALLY asks the user.
            switch (serret)
            {
                case ResultNum.EQUAL:
                    //オフラインと一致する
                    break;

                case ResultNum.NOT_EQUAL:
                    //オフラインと一致しない
                    messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "Online_CompareNotEqualOffline"),
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Error,
                                               MessageBoxDefaultButton.Button1);
                    bResult = false;
                    break;

                case ResultNum.CONDITIONALLY:
                    //条件付きでオフラインと一致する
                    if (messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "Online_CompareConditiionallyOffline"),
                                                   MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Warning,
                                                   MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        bResult = false;
                    }
                    break;

                default:
                    break;
            }
            return bResult;
        }
        #endregion

        #region 軸連携情報更新
        /// <summary>
        /// オンライン情報から取得したMultiMP対応軸情報をオフライン情報に組み込む
        /// </summary>
        /// <param name="componentIDEdit">編集対象の軸情報</param>
        /// <param name="in_infoList">反映対象のリスト</param>
        /// <returns></returns>
        private bool CopyAxisInfo(int componentIDEdit, ref List<ComponentInfo> in_infoList)
        {
            // Returns false on two paths: the component has no children, or the list length does
            // not match.
            bool bResult = false;

            List<uint> lstComponents = componentService.GetComponentList((uint)componentIDEdit);
            // With no child components the method returns false without any message and leaves the
            // list untouched.
            if (lstComponents.Count < 1)
            {
                return bResult;
            }

            // 軸数チェック
            if (in_infoList.Count - 1 != lstComponents.Count)
            {
                // A length mismatch shows the error and then falls through to return false, with
                // in_infoList left unchanged.
                messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "Online_CompareNotEqualOffline"),
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Error,
                                          MessageBoxDefaultButton.Button1);
            }
            else
            {
                // モータ情報
                EvlavanServoAXIS_INFO origInfo = null;
                    // The incoming entry is kept before AxisInfo is overwritten. Without this
                    // copy, the four fields restored below would come from the stored info
                    // instead.
                    EvlavanServoAXIS_INFO tempInfo = (EvlavanServoAXIS_INFO)in_infoList[0].MDLConInfo.AxisInfo.Clone();
                // Entry 0 takes the edited component's own axis info, while entries 1 to n take
                // those of its children in order.
                origInfo = componentService.GetComponentAxisInfo((uint)componentIDEdit);

                // AxisInfo becomes a Clone of the stored info. Then servo_str, axis, exaddr and
                // axis_no are put back from the incoming entry, so only those four fields keep the
                // values the list arrived with.
                in_infoList[0].MDLConInfo.AxisInfo = (EvlavanServoAXIS_INFO)origInfo.Clone();
                in_infoList[0].MDLConInfo.AxisInfo.servo_str = tempInfo.servo_str;
                    in_infoList[0].MDLConInfo.AxisInfo.axis =  tempInfo.axis;
                    in_infoList[0].MDLConInfo.AxisInfo.exaddr =  tempInfo.exaddr;
                    in_infoList[0].MDLConInfo.AxisInfo.axis_no =  tempInfo.axis_no;

                // 軸情報
                for (int ii = 0; ii < lstComponents.Count; ii++)
                {
                        // For example, with two children the list has three entries: ii = 0
                        // rebuilds entry 1 from child 0, and ii = 1 rebuilds entry 2 from child 1.
                        tempInfo = (EvlavanServoAXIS_INFO)in_infoList[ii + 1].MDLConInfo.AxisInfo.Clone();
                        origInfo = componentService.GetComponentAxisInfo(lstComponents[ii]);

                        in_infoList[ii + 1].MDLConInfo.AxisInfo = (EvlavanServoAXIS_INFO)origInfo.Clone();
                        in_infoList[ii + 1].MDLConInfo.AxisInfo.servo_str = tempInfo.servo_str;
                        in_infoList[ii + 1].MDLConInfo.AxisInfo.axis = tempInfo.axis;
                        in_infoList[ii + 1].MDLConInfo.AxisInfo.exaddr = tempInfo.exaddr;
                        in_infoList[ii + 1].MDLConInfo.AxisInfo.axis_no = tempInfo.axis_no;
                    }

                    // Reached only after entry 0 and every child entry have been rebuilt.
                    bResult = true;
                }

            return bResult;
        }

        /// <summary>
        /// This handler and the two below each clear MpAxisinfo and set CloseWindow, so the window
        /// closes whichever of these three requests arrives.
        /// </summary>
        private void OnCompare(CompareProjectFileEventsArgs args)
        {
            MpAxisinfo = null;
            this.CloseWindow = true;
        }
        private void OnOpenViewer(OpenProjectFileForViewerEventsArgs args)
        {
            MpAxisinfo = null;
            this.CloseWindow = true;
        }
        private void OnAddAxisReq(EventArgs args)
        {
            MpAxisinfo = null;
            this.CloseWindow = true;
        }
        #endregion
        #endregion かんりょうするメソッド。

        #endregion　かんりょうするメソッド。

        #region 取得系メソッド、

        #region カラー取得

        /// <summary>
        /// リモートCommunicationroCM接続方式選択ボタン枠の色
        /// </summary>
        public Brush RemoteCMBorderColor
        {
            get
            {
                // The highlight follows SelectCommunicationType, not OnlineCommunicationType.
                // GetButtonBorderColor supplies the brush for the selected and unselected states.
                if (SelectCommunicationType == SelectType.communicationRemoteCM)
                {
                    return GetButtonBorderColor(ButtonStatusType.selected);

                }
                else
                {
                    return GetButtonBorderColor(ButtonStatusType.noselected);
                }
            }
        }
        /// <summary>
        /// リモートPCI接続方式選択ボタン枠の色
        /// </summary>
        public Brush RemotePCIBorderColor
        {
            get
            {
                // Both remote PCI kinds share one highlighted button.
                if (SelectCommunicationType == SelectType.communicationRemotePCI
                    || this.SelectCommunicationType == SelectType.communicationRemotePCIExpress)
                {
                    return GetButtonBorderColor(ButtonStatusType.selected);

                }
                else
                {
                    return GetButtonBorderColor(ButtonStatusType.noselected);
                }
            }
        }
        /// <summary>
        /// PLC接続方式選択ボタン枠の色
        /// </summary>
        public Brush PLCBorderColor
        {
            get
            {
                if (SelectCommunicationType == SelectType.communicationPLC)
                {
                    return GetButtonBorderColor(ButtonStatusType.selected);

                }
                else
                {
                    return GetButtonBorderColor(ButtonStatusType.noselected);
                }
            }
        }

        /// <summary>
        /// ethernet接続方式選択ボタン枠の色
        /// </summary>
        public Brush EthernetDirectBorderColor
        {
            get
            {
                // Both Ethernet direct kinds share one highlighted button.
                if (SelectCommunicationType == SelectType.communicationEthernetDirect || SelectCommunicationType == SelectType.communicationEthernetDirect_SVD)
                {
                    return GetButtonBorderColor(ButtonStatusType.selected);

                }
                else
                {
                    return GetButtonBorderColor(ButtonStatusType.noselected);
                }
            }
        }

        #endregion カラー取得
        #region RemoteCMボタン
        /// <summary>
        /// リモートCommunicationroCM接続選択ボタン使用可否
        /// </summary>
        public bool RemoteCMButtonEnable
        {
            get
            {
                // Enabled while nothing is online or the online connection is remote CM.
                if (OnlineCommunicationType == SelectType.communicationInitialize
                    || OnlineCommunicationType == SelectType.communicationRemoteCM)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion


        #region RemotePCIボタン
        /// <summary>
        /// リモートPCI-Express Mini接続選択ボタン使用可否
        /// </summary>
        public bool RemotePCIButtonEnable
        {
            get
            {
                // Remote PCI and remote PCI-Express online types share this button, matching the
                // shared highlight above.
                if (this.OnlineCommunicationType == SelectType.communicationInitialize
                    || this.OnlineCommunicationType == SelectType.communicationRemotePCI
                    || this.OnlineCommunicationType == SelectType.communicationRemotePCIExpress)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion

        #region PLCボタン
        /// <summary>
        /// PLC接続選択ボタン使用可否
        /// </summary>
        public bool PLCButtonEnable
        {
            get
            {
                if (OnlineCommunicationType == SelectType.communicationInitialize
                    || OnlineCommunicationType == SelectType.communicationPLC)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion PLCボタン

        #region ethernetボタン
        /// <summary>
        /// ethernet接続選択ボタン使用可否
        /// </summary>
        public bool EthernetDirectButtonEnable
        {
            get
            {
                // Both Ethernet direct online types enable this button.
                if (OnlineCommunicationType == SelectType.communicationInitialize
                    || OnlineCommunicationType == SelectType.communicationEthernetDirect
                    || OnlineCommunicationType == SelectType.communicationEthernetDirect_SVD)

                {
                    return true;
                }
                return false;
            }
        }

        #endregion ethernetボタン

        #region 接続方式ボタン
        /// <summary>
        /// リモートCommunicationroCM接続方式選択ボタン有効・無効によってUIを更新する為の属性
        /// </summary>
        public int RemoteCMButtonEfectRadius
        {
            // Each of these radius properties uses the same mapping: 0 when its button is enabled
            // and 5 when it is disabled.
            get { return RemoteCMButtonEnable ? 0 : 5; }
        }

        /// <summary>
        /// リモートPCI接続方式選択ボタン有効・無効によってUIを更新する為の属性
        /// </summary>
        public int RemotePCIButtonEfectRadius
        {
            get { return RemotePCIButtonEnable ? 0 : 5; }
        }
        /// <summary>
        /// PLC接続方式選択ボタン有効・無効によってUIを更新する為の属性
        /// </summary>
        public int PLCButtonEfectRadius
        {
            get { return PLCButtonEnable ? 0 : 5; }
        }
        /// <summary>
        /// ethernet接続方式選択ボタン有効・無効によってUIを更新する為の属性
        /// </summary>
        public int EthernetDirectButtonEfectRadius
        {
            get { return EthernetDirectButtonEnable ? 0 : 5; }
        }
        #endregion


        #endregion 取得系メソッド


        #region コマンド
        #region 接続方式選択Commandイベント

        /// <summary>
        /// リモートCommunicationroCM接続選択ボタンCommand
        /// 接続方式選択結果：リモートCommunicationroCM接続に設定
        /// </summary>
        public ICommand BtnRemoteCMSelectCommand
        {
            get
            {
                // The command is created on first read and cached in its field, so every binding
                // gets the same instance. The other command properties work the same way.
                if (_btnRemoteCMSelectCommand == null)
                {
                    _btnRemoteCMSelectCommand = new DelegateCommand(this.RemoteCMSelect);
                }
                return _btnRemoteCMSelectCommand;
            }
        }
        private void RemoteCMSelect()
        {
            // Only SelectCommunicationType changes here; OnlineCommunicationType and the enable
            // states stay as they were.
            this.SelectCommunicationType = SelectType.communicationRemoteCM;

            // The border colors must be refreshed after the type is set, or the previously
            // selected button would stay highlighted.
            this.SelectUIPropertyChange();
            // ChangeSearchStartEnable is then called with the new selection already in place.
            ChangeSearchStartEnable();
        }

        /// <summary>
        /// リモートPCI接続選択ボタンCommand
        /// 接続方式選択結果：リモートPCI接続に設定
        /// </summary>
        public ICommand BtnRemotePCISelectCommand
        {
            get
            {
                if (_btnRemotePCISelectCommand == null)
                {
                    _btnRemotePCISelectCommand = new DelegateCommand(this.RemotePCISelect);
                }
                return _btnRemotePCISelectCommand;
            }
        }

        /// <summary>
        /// PLC接続選択ボタンCommand
        /// 接続方式選択結果：PLC接続に設定
        /// </summary>
        public ICommand BtnPLCSelectCommand
        {
            get
            {
                if (_btnPLCSelectCommand == null)
                {
                    _btnPLCSelectCommand = new DelegateCommand(this.PLCSelect);
                }
                return _btnPLCSelectCommand;
            }
        }
        /// <summary>
        /// ethernetダイレクト接続選択ボタンCommand
        /// 接続方式選択結果：ethernetダイレクト接続に設定
        /// </summary>
        public ICommand BtnEthernetDirectSelectCommand
        {
            get
            {
                if (_btnEthernetDirectSelectCommand == null)
                {
                    _btnEthernetDirectSelectCommand = new DelegateCommand(this.EthernetDirectSelect);
                }
                return _btnEthernetDirectSelectCommand;
            }
        }

        #endregion 接続方式選択Commandイベント

        #region スライドボタンのVisibility

        /// <summary>
        /// 左スライドボタンVisibility
        /// </summary>
        public Visibility LeftSlideVisibility
        {
            get { return _leftSlideVisibility; }
            set
            {
                // This setter notifies on every assignment, even when the value is unchanged.
                _leftSlideVisibility = value;
                OnPropertyChanged("LeftSlideVisibility");
            }
        }

        /// <summary>
        /// 右スライドボタンVisibility
        /// </summary>
        public Visibility RightSlideVisibility
        {
            get { return _rightSlideVisibility; }
            set
            {
                _rightSlideVisibility = value;
                OnPropertyChanged("RightSlideVisibility");
            }
        }

        #endregion スライドボタンのVisibility

        #region スクロール制御

        /// <summary>
        /// スライドボタンの有効/無効切替
        /// true：全てのボタンを有効にする
        /// false：存在するボタンのみ有効にする
        /// </summary>
        public bool ScrollFix
        {
            get { return _scrollFix; }
            set
            {
                // Unlike the visibility setters, ScrollFix notifies only when the value actually
                // changes.
                if (_scrollFix != value)
                {
                    _scrollFix = value;
                    OnPropertyChanged("ScrollFix");
                }
            }
        }

        #endregion スクロール制御

        #region ビューとバインドされた情報

        public int ScrollPosition
        {
            get
            {
                return _scrollPosition;
            }
            set
            {
                _scrollPosition = value;
                OnPropertyChanged("ScrollPosition");
            }
        }

        public Scroll MoveScrollPosition
        {
            get
            {
                return _moveScrollPosition;
            }
            set
            {
                // None is set and announced before the new value is stored. As a result, a
                // repeated assignment of the same direction, as from the timer, still shows up as
                // a change to a binding that reacts only to new values.
                _moveScrollPosition = Scroll.None;
                OnPropertyChanged("MoveScrollPosition");

                _moveScrollPosition = value;
                OnPropertyChanged("MoveScrollPosition");
            }
        }

        /// <summary>
        /// (1ページ当たりのスライドボタン数
        /// </summary>
        public int CarouselPageSize
        {
            get
            {
                return _carouselPageSize;
            }
            set
            {
                // Notifies on every assignment, like ScrollPosition.
                _carouselPageSize = value;
                OnPropertyChanged("CarouselPageSize");
            }
        }

        #endregion

        #region スライドボタンクリック

        /// <summary>
        /// スライドバー:「<」ボタンクリック
        /// </summary>
        public ICommand LeftSlideCommand
        {
            get
            {
                if (_leftSlideCommand == null)
                {
                    _leftSlideCommand = new DelegateCommand(this.LeftButtonScroll);
                }
                return _leftSlideCommand;
            }
        }
        /// <summary>
        /// スライドバー:「<」ボタンOverCommand
        /// </summary>
        public ICommand LeftOverCommand
        {
            get
            {
                if (_leftOverCommand == null)
                {
                    _leftOverCommand = new DelegateCommand(this.LeftOverScroll);
                }
                return _leftOverCommand;
            }
        }

        /// <summary>
        /// 「<」を１ずつ動かす
        /// </summary>
        private void LeftButtonScroll()
        {
            // The timer is stopped first, so a click never runs alongside hover auto-scroll.
            this.StopScrollTimer();
            this.MoveScrollPosition = Scroll.LineLeft;
        }

        private void LeftButtonScroll(int iCnt = 1)
        {
            this.StopScrollTimer();
            // Moves iCnt lines, one MoveScrollPosition assignment each. An iCnt of 0 or less moves
            // nothing, but the timer is still stopped.
            for (int ii = 0; ii < iCnt; ii++)
            {
                this.MoveScrollPosition = Scroll.LineLeft;
            }
        }

        /// <summary>
        /// 「<」を制御しながら動かす
        /// </summary>
        private void LeftOverScroll()
        {
            // Hovering starts auto-scroll in three steps: stop any running timer, store the
            // direction ScrollTimer_Tick will use, then start again.
            this.StopScrollTimer();
            this.pScrollDirection = Scroll.LineLeft;
            this.StartScrollTimer();
        }


        /// <summary>
        /// スライドバー:「>」ボタンクリック
        /// </summary>
        public ICommand RightSlideCommand
        {
            get
            {
                if (_rightSlideCommand == null)
                {
                    _rightSlideCommand = new DelegateCommand(this.RightButtonScroll);
                }
                return _rightSlideCommand;
            }
        }

        /// <summary>
        /// スライドバー:「>」ボタンOverCommand
        /// </summary>
        public ICommand RightOverCommand
        {
            get
            {
                if (_rightOverCommand == null)
                {
                    _rightOverCommand = new DelegateCommand(this.RightOverScroll);
                }
                return _rightOverCommand;
            }
        }



        #endregion スライドボタンクリック
        #region スライドボタンからマウス脱却した
        public ICommand SlideLeaveCommand
        {
            get
            {
                if (_slideLeaveCommand == null)
                {
                    // Leaving a slide button stops the auto-scroll started by LeftOverCommand or
                    // RightOverCommand.
                    _slideLeaveCommand = new DelegateCommand(this.StopScrollTimer);
                }
                return _slideLeaveCommand;
            }
        }
        #endregion

        #region スライドボタン処理

        /// <summary>
        /// 「>」を１ずつ動かす
        /// </summary>
        private void RightButtonScroll()
        {
            this.StopScrollTimer();
            // Mirrors LeftButtonScroll: stop the auto-scroll, then move one line right.
            this.MoveScrollPosition = Scroll.LineRight;
        }

        private void RightButtonScroll(int iCnt = 1)
        {
            this.StopScrollTimer();
            for (int ii = 0; ii < iCnt; ii++)
            {
                this.MoveScrollPosition = Scroll.LineRight;
            }
        }

        /// <summary>
        /// 「>」を制御しながら動かす
        /// </summary>
        private void RightOverScroll()
        {
            this.StopScrollTimer();
            // The direction is stored before the timer starts, so the first tick already moves
            // right.
            this.pScrollDirection = Scroll.LineRight;
            this.StartScrollTimer();
        }

        #endregion スライドボタン処理

        #region スライドボタンクリック
        /// <summary>
        /// タイマで発生するタイムに行う処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollTimer_Tick(object sender, EventArgs e)
        {
            // Each tick moves one line in the direction stored by the most recent hover command.
            this.MoveScrollPosition = this.pScrollDirection;
        }

        /// <summary>
        /// スクロールタイマー開始
        /// </summary>
        private void StartScrollTimer()
        {
            // Does nothing when _scrollTimer is null, so the hover commands have no effect until a
            // timer exists.
            if (this._scrollTimer != null)
            {
                this._scrollTimer.Start();
            }
        }

        /// <summary>
        /// スクロールタイマー停止
        /// </summary>
        private void StopScrollTimer()
        {
            // Stops only a running timer; with a null or already stopped timer nothing happens.
            if (this._scrollTimer != null
                && this._scrollTimer.IsEnabled)
            {
                this._scrollTimer.Stop();
            }
        }

        #endregion スライドボタンクリック

        #endregion 4.4 コマンド
    }
}
