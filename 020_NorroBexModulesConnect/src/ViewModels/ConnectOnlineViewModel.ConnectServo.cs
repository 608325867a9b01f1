/*
 * Builds servo packs from the axes a user selected, using one connect method per link type: USB,
 * controller, PCI, PCI Express, Ethernet direct and its SVD variant. It also supplies the window's
 * border brushes and guide texts, and prepares edit mode. Each connect method walks the selected
 * indices and builds a list of ComponentInfo entries from the detected-axis arrays. It then either
 * adds a new pack through functionProject.AddServoPack or, in edit mode, checks the list and calls
 * ModServoPack or ResumeServoPack. A run that ends without a failed edit check clears the axis
 * array and sets CloseWindow. ShowComponentEdit sets componentInfoEdit and ComponentIDEdit, which
 * the edit branches read.
 */
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace NorroBex.Modules.Connect.ViewModels
{
    /// <summary>
    /// ConnectOnlineViewModelクラス
    /// </summary>
    internal partial class ConnectOnlineViewModel : BindableBase, IConnectViewModel
    {
        #region USB通信

        /// <summary>
        /// USB関連
        /// </summary>
        /// <param name="aryIndex">選択されている軸のインデックス</param>
        public void ConnectServoUSB(System.Collections.ArrayList aryIndex)
        {
            // 接続継続
            bool bresult = true;

            // When USBDetectInfo is null no pack is built, but bresult stays true, so the method
            // still clears the array and closes the window. Each element of aryIndex is unboxed to
            // int by the foreach, so a non-int element throws InvalidCastException, and an index
            // past the array end throws IndexOutOfRangeException.
            if (USBDetectInfo != null)
            {
                // 選択したAXISだけ追加

                foreach (int index in aryIndex)
                {

                    // These locals are declared inside the loop, so every selected index starts
                    // with a fresh list and a component ID of 0. Duplicate indices in aryIndex
                    // therefore produce separate packs.
                    EvlavanServoAXIS_INFO axisinfo;
                    List<ComponentInfo> listComp;
                    ComponentInfo comp;
                    int nComponentID = 0;


                    // 軸の情報
                    axisinfo = USBDetectInfo[index].axis;

                    // listComp is a new list for each selected index. Its entries are a first
                    // element, a second element for the same detected axis, and then one element
                    // for each following entry that the scan below accepts.
                    listComp = new List<ComponentInfo>();


                    // 軸_1
                    comp = new ComponentInfo();
                    // Only this first element gets DeviceType and CMDeviceType. For USB the
                    // controller type is DEVICE_NONE. The same element is later passed to
                    // SetComSettingInfo, so the link settings are taken from it.
                    comp.DeviceType = ComponentInfo.DeviceTypeNum.DEVICE_USB;
                    comp.CMDeviceType = ComponentInfo.CMDeviceTypeNum.DEVICE_NONE;
                    comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                    comp.MDLConInfo.AxisInfo = axisinfo;

                    // リストに追加
                    listComp.Add(comp);


                    // 軸_2
                    axisinfo = USBDetectInfo[index].axis;
                    // The second element uses the same axis record as the first but only sets
                    // AxisInfo. AxisAdrs and the device types keep whatever defaults a new
                    // ComponentInfo has.
                    comp = new ComponentInfo();

                    comp.MDLConInfo.AxisInfo = axisinfo;

                    // リストに追加
                    listComp.Add(comp);

                    // The scan starts just after the selected index and compares each entry with
                    // the most recently accepted axisinfo, not with the first one.
                    int i;

                    //同一アドレスのデータがあるかチェックする
                    for (i = index + 1; i < USBDetectInfo.Length; i++)
                    {
                        // An entry is accepted only if it has the same axis value and a strictly
                        // larger exaddr than the previous one. For example, entries 2, 3 and 4
                        // with axis 5 and exaddr 0, 1, 2, followed by entry 5 with axis 6:
                        // selecting 2 yields four elements and the scan stops at 5. Selecting 2
                        // and 3 together still builds a separate pack starting at 3.
                        if ((axisinfo.axis != USBDetectInfo[i].axis.axis) ||
                            (axisinfo.exaddr >= USBDetectInfo[i].axis.exaddr))
                        {
                            break;
                        }

                        // 軸の情報
                        axisinfo = USBDetectInfo[i].axis;
                        comp = new ComponentInfo();
                        comp.MDLConInfo.AxisInfo = axisinfo;

                        // リストに追加
                        listComp.Add(comp);
                    }



                    // 起動手順
                    switch (_starttype)
                    {
                        // 通常新規接続
                        default:

                            // パックに追加
                            functionProject.AddServoPack(listComp, ref nComponentID, true);
                            // AddServoPack has already received the whole list. Only the first
                            // element, which carries the device types, is then handed to the
                            // connect function.
                            functionConnect.SetComSettingInfo(listComp[0]);
                            break;

                        // 編集
                        case StartTypes.Edit:
                            // In edit mode the new list is compared with the component being
                            // edited, identified by ComponentIDEdit, which ShowComponentEdit
                            // stored. The pack is modified only when the comparison succeeds.
                            if (ComparerServoInfo(ComponentInfo.DeviceTypeNum.DEVICE_USB, ComponentIDEdit, listComp))
                            {
                                functionProject.ModServoPack(ComponentIDEdit, listComp, true);
                            }
                            else
                            {
                                // A failed comparison keeps the window open and leaves
                                // USBDetectInfo set, so the user can choose again. ResumeServoPack
                                // is called on the edited pack in this branch. The foreach still
                                // goes on to any remaining indices.
                                bresult = false;
                                functionProject.ResumeServoPack(ComponentIDEdit);
                            }

                            break;
                    }

                }
            }

            // bresult is false only after a failed edit comparison. Otherwise the detection result
            // is dropped and the window is asked to close, even if nothing was added.
            if (bresult)
            {
                // AXIS情報をリセット
                USBDetectInfo = null;

                // ウインドウクローズ
                CloseWindow = true;
            }
        }


        /// <summary>
        /// USB関連の色
        /// </summary>
        public Brush USBBorderColor
        {
            get
            {
                // The brush reflects only SelectCommunicationType. The orange resource brush is
                // used when USB is the selected type, and a transparent brush otherwise.
                if (SelectCommunicationType == SelectType.communicationUSB)
                {
                    return GetButtonBorderColor(ButtonStatusType.selected);
                }
                else
                {
                    return GetButtonBorderColor(ButtonStatusType.noselected);
                }
            }
        }
        #endregion



        #region MP通信

        /// <summary>
        /// MP関連
        /// </summary>
        /// <param name="aryIndex">選択されている軸のインデックス</param>
        public void ConnectServoMP(System.Collections.ArrayList aryIndex)
        {
            // 接続継続
            bool bresult = true;

            // This method reads MpAxisinfo, MpOpenInfo and MpAxisName with the same index, so the
            // three arrays must be aligned and long enough for every selected index and for every
            // index the scan reaches.
            if (MpAxisinfo != null)
            {
                // 選択したAXISだけ追加

                foreach (int index in aryIndex)
                {

                    // As in the USB method, each selected index gets its own list and a component
                    // ID that starts at 0.
                    EvlavanServoAXIS_INFO axisinfo;
                    List<ComponentInfo> listComp;
                    ComponentInfo comp;

                    int nComponentID = 0;

                    // 軸の情報
                    axisinfo = MpAxisinfo[index];

                    // The list layout matches the USB method: a first element with the device
                    // types, a second element for the same axis, and then the accepted following
                    // entries.
                    listComp = new List<ComponentInfo>();

                    // 軸_1
                    comp = new ComponentInfo();
                    // The first element is marked as an MP device of controller type. It gets the
                    // open information and ClientInfo but no LogicalName.
                    comp.DeviceType = ComponentInfo.DeviceTypeNum.DEVICE_MP;
                    comp.CMDeviceType = ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER;
                    comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                    comp.MDLConInfo.AxisInfo = axisinfo;
                    // MpOpenInfo is indexed with the same index as MpAxisinfo, so each element
                    // carries the open information that belongs to its own detected entry.
                    comp.MDLConInfo.MP = MpOpenInfo[index];
                    comp.MDLConInfo.Client = ClientInfo;

                    // リストに追加
                    listComp.Add(comp);


                    // 軸_2
                    axisinfo = MpAxisinfo[index];
                    // The second and later elements set AxisAdrs, AxisInfo, MP and Client, plus
                    // LogicalName from MpAxisName. They do not set DeviceType or CMDeviceType.
                    comp = new ComponentInfo();

                    comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                    comp.MDLConInfo.AxisInfo = axisinfo;
                    comp.MDLConInfo.MP = MpOpenInfo[index];
                    comp.MDLConInfo.Client = ClientInfo;
                    comp.LogicalName = MpAxisName[index].axis_name;

                    // リストに追加
                    listComp.Add(comp);

                    int i;

                    //同一アドレスのデータがあるかチェックする
                    for (i = index + 1; i < MpAxisinfo.Length; i++)
                    {
                        // Besides requiring the same axis value and a rising exaddr, this scan
                        // also stops at an entry whose axis_no is 0. For example, with exaddr 0,
                        // 1, 2 on one axis, where the entry holding exaddr 2 has axis_no 0,
                        // selecting the first entry gives three elements.
                        if ((axisinfo.axis != MpAxisinfo[i].axis) ||
                            (MpAxisinfo[i].axis_no == 0) ||
                            (axisinfo.exaddr >= MpAxisinfo[i].exaddr))
                        {
                            break;
                        }

                        // 軸の情報
                        axisinfo = MpAxisinfo[i];
                        comp = new ComponentInfo();
                        comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                        comp.MDLConInfo.AxisInfo = axisinfo;
                        comp.MDLConInfo.MP = MpOpenInfo[i];
                        comp.MDLConInfo.Client = ClientInfo;
                        comp.LogicalName = MpAxisName[i].axis_name;


                        // リストに追加
                        listComp.Add(comp);
                    }


                    // 編集
                    if (_starttype == StartTypes.Edit)
                    {
                        // ウインドウ起動時の情報が空に見える場合
                        if ((componentInfoEdit == null) || (componentInfoEdit.DeviceType == ComponentInfo.DeviceTypeNum.DEVICE_NONE))
                        {
                            // 現状、キャンセルフラグ無しのメソッドしか無いので、軸数が違う場合だけ

                            // 軸数の比較だけ
                            if (!ModServoPackCheckAxisCount(ComponentIDEdit, listComp, true))
                            {
                                // 接続エラーで再開
                                functionProject.ResumeServoPack(ComponentIDEdit);
                            }
                        }
                        else
                        {

                            // This branch runs when the snapshot from ShowComponentEdit holds a
                            // real device. listComp is passed by ref, so ModServoPack receives
                            // whatever list the check leaves in the variable. In the
                            // empty-snapshot branch above, only the axis count is checked and
                            // bresult is never cleared, so that path always ends with the window
                            // closing.
                            if (CheckEditAxisConnectInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER, ComponentIDEdit, ref listComp))
                            {
                                functionProject.ModServoPack(ComponentIDEdit, listComp, true);
                            }
                            else
                            {
                                // A failed check keeps MpAxisinfo and leaves the window open, and
                                // ResumeServoPack is called on the edited pack.
                                bresult = false;
                                functionProject.ResumeServoPack(ComponentIDEdit);
                            }
                        }
                    }
                    // 通常新規接続
                    else
                    {
                        // パックに追加
                        functionProject.AddServoPack(listComp, ref nComponentID, true);
                        // As in the USB method, the connect function is configured from the first
                        // element after the pack has been added.
                        functionConnect.SetComSettingInfo(listComp[0]);
                    }
                }
            }

            // The window closes unless a snapshot-based edit check failed. An empty or null
            // MpAxisinfo also reaches this point with bresult true.
            if (bresult)
            {
                // AXIS情報をリセット
                MpAxisinfo = null;

                // ウインドウクローズ
                CloseWindow = true;
            }
        }


        /// <summary>
        /// MP関連の色
        /// </summary>
        public Brush MPBorderColor
        {
            get
            {
                // The brush is orange only for the controller type, communicationCM. Remote
                // controller selection does not light this border.
                if (SelectCommunicationType == SelectType.communicationCM)
                {
                    return GetButtonBorderColor(ButtonStatusType.selected);
                }
                else
                {
                    return GetButtonBorderColor(ButtonStatusType.noselected);
                }
            }
        }

        #endregion MP通信




        #region PCI接続 拡張タイプ

        /// <summary>
        /// PCI拡張関連
        /// </summary>
        /// <param name="aryIndex">選択されている軸のインデックス</param>
        public void ConnectServoPCI(System.Collections.ArrayList aryIndex)
        {
            // 接続継続
            bool bresult = true;

            // The PCI method reads the same shared MpAxisinfo, MpOpenInfo and MpAxisName arrays as
            // the controller method. The only difference in the first element is the CMDeviceType
            // it is given.
            if (MpAxisinfo != null)
            {
                // 選択したAXISだけ追加

                foreach (int index in aryIndex)
                {

                    EvlavanServoAXIS_INFO axisinfo;
                    List<ComponentInfo> listComp;
                    ComponentInfo comp;

                    int nComponentID = 0;

                    // 軸の情報
                    axisinfo = MpAxisinfo[index];

                    listComp = new List<ComponentInfo>();

                    // 軸_1
                    comp = new ComponentInfo();
                    comp.DeviceType = ComponentInfo.DeviceTypeNum.DEVICE_MP;
                    // DEVICE_PCI is what sets this apart from the controller and PCI Express
                    // methods. The same value is passed to CheckEditAxisConnectInfo below, so both
                    // places must change together.
                    comp.CMDeviceType = ComponentInfo.CMDeviceTypeNum.DEVICE_PCI;
                    comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                    comp.MDLConInfo.AxisInfo = axisinfo;
                    comp.MDLConInfo.MP = MpOpenInfo[index];
                    comp.MDLConInfo.Client = ClientInfo;

                    // リストに追加
                    listComp.Add(comp);

                    // 軸_2
                    axisinfo = MpAxisinfo[index];
                    comp = new ComponentInfo();

                    comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                    comp.MDLConInfo.AxisInfo = axisinfo;
                    comp.MDLConInfo.MP = MpOpenInfo[index];
                    comp.MDLConInfo.Client = ClientInfo;
                    comp.LogicalName = MpAxisName[index].axis_name;

                    // リストに追加
                    listComp.Add(comp);

                    int i;

                    //同一アドレスのデータがあるかチェックする
                    for (i = index + 1; i < MpAxisinfo.Length; i++)
                    {
                        if ((axisinfo.axis != MpAxisinfo[i].axis) ||
                            (MpAxisinfo[i].axis_no == 0) ||
                            (axisinfo.exaddr >= MpAxisinfo[i].exaddr))
                        {
                            break;
                        }

                        // 軸の情報
                        axisinfo = MpAxisinfo[i];
                        comp = new ComponentInfo();
                        comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                        comp.MDLConInfo.AxisInfo = axisinfo;
                        comp.MDLConInfo.MP = MpOpenInfo[i];
                        comp.MDLConInfo.Client = ClientInfo;
                        comp.LogicalName = MpAxisName[i].axis_name;


                        // リストに追加
                        listComp.Add(comp);
                    }

                    // 編集
                    if (_starttype == StartTypes.Edit)
                    {
                        // ウインドウ起動時の情報が空に見える場合
                        if ((componentInfoEdit == null) || (componentInfoEdit.DeviceType == ComponentInfo.DeviceTypeNum.DEVICE_NONE))
                        {
                            // 現状、キャンセルフラグ無しのメソッドしか無いので、軸数が違う場合だけ

                            // 軸数の比較だけ
                            if (!ModServoPackCheckAxisCount(ComponentIDEdit, listComp, true))
                            {
                                // 接続エラーで再開
                                functionProject.ResumeServoPack(ComponentIDEdit);
                            }
                        }
                        else
                        {
                            // CMDeviceType DEVICE_PCI is passed here to match the first element.
                            // listComp may be replaced through the ref argument before
                            // ModServoPack receives it.
                            if (CheckEditAxisConnectInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_PCI, ComponentIDEdit, ref listComp))
                            {
                                functionProject.ModServoPack(ComponentIDEdit, listComp, true);
                            }
                            else
                            {
                                // Failure leaves MpAxisinfo intact and the window open, and the
                                // edited pack is resumed. Later selected indices are still
                                // processed.
                                bresult = false;
                                functionProject.ResumeServoPack(ComponentIDEdit);
                            }
                        }
                    }
                    // 通常新規接続
                    else
                    {
                        // パックに追加
                        functionProject.AddServoPack(listComp, ref nComponentID, true);
                        // Only listComp[0] carries DEVICE_PCI, so it is the element passed to
                        // SetComSettingInfo.
                        functionConnect.SetComSettingInfo(listComp[0]);
                    }
                }
            }

            // bresult is cleared only by the snapshot-based check failing. The axis-count branch
            // always leads here with true.
            if (bresult)
            {
                // AXIS情報をリセット
                MpAxisinfo = null;

                // ウインドウクローズ
                CloseWindow = true;
            }
        }


        /// <summary>
        /// PCI Express関連
        /// </summary>
        /// <param name="aryIndex">選択されている軸のインデックス</param>
        public void ConnectServoPCIExpress(System.Collections.ArrayList aryIndex)
        {
            // 接続継続
            bool bresult = true;

            // The PCI Express method follows the PCI method step by step. It reads the shared MP
            // detection arrays and needs them to be index-aligned.
            if (MpAxisinfo != null)
            {
                // 選択したAXISだけ追加

                foreach (int index in aryIndex)
                {

                    EvlavanServoAXIS_INFO axisinfo;
                    List<ComponentInfo> listComp;
                    ComponentInfo comp;

                    int nComponentID = 0;

                    // 軸の情報
                    axisinfo = MpAxisinfo[index];

                    listComp = new List<ComponentInfo>();

                    // 軸_1
                    comp = new ComponentInfo();
                    comp.DeviceType = ComponentInfo.DeviceTypeNum.DEVICE_MP;
                    // DEVICE_PCI_EX marks the first element. The edit check below passes the same
                    // controller type.
                    comp.CMDeviceType = ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX;
                    comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                    comp.MDLConInfo.AxisInfo = axisinfo;
                    comp.MDLConInfo.MP = MpOpenInfo[index];
                    comp.MDLConInfo.Client = ClientInfo;

                    // リストに追加
                    listComp.Add(comp);

                    // 軸_2
                    axisinfo = MpAxisinfo[index];
                    comp = new ComponentInfo();

                    comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                    comp.MDLConInfo.AxisInfo = axisinfo;
                    comp.MDLConInfo.MP = MpOpenInfo[index];
                    comp.MDLConInfo.Client = ClientInfo;
                    comp.LogicalName = MpAxisName[index].axis_name;

                    // リストに追加
                    listComp.Add(comp);

                    int i;

                    //同一アドレスのデータがあるかチェックする
                    for (i = index + 1; i < MpAxisinfo.Length; i++)
                    {
                        if ((axisinfo.axis != MpAxisinfo[i].axis) ||
                            (MpAxisinfo[i].axis_no == 0) ||
                            (axisinfo.exaddr >= MpAxisinfo[i].exaddr))
                        {
                            break;
                        }

                        // 軸の情報
                        axisinfo = MpAxisinfo[i];
                        comp = new ComponentInfo();
                        comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                        comp.MDLConInfo.AxisInfo = axisinfo;
                        comp.MDLConInfo.MP = MpOpenInfo[i];
                        comp.MDLConInfo.Client = ClientInfo;
                        comp.LogicalName = MpAxisName[i].axis_name;


                        // リストに追加
                        listComp.Add(comp);
                    }

                    // 編集
                    if (_starttype == StartTypes.Edit)
                    {
                        // ウインドウ起動時の情報が空に見える場合
                        if ((componentInfoEdit == null) || (componentInfoEdit.DeviceType == ComponentInfo.DeviceTypeNum.DEVICE_NONE))
                        {
                            // 軸数の比較だけ
                            if (!ModServoPackCheckAxisCount(ComponentIDEdit, listComp, true))
                            {
                                // 接続エラーで再開
                                functionProject.ResumeServoPack(ComponentIDEdit);
                            }
                        }
                        else
                        {
                            // The check receives DEVICE_MP and DEVICE_PCI_EX, matching the first
                            // element, and may replace listComp through ref.
                            if (CheckEditAxisConnectInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX, ComponentIDEdit, ref listComp))
                            {
                                functionProject.ModServoPack(ComponentIDEdit, listComp, true);
                            }
                            else
                            {
                                // A failed check keeps the detection array so the user can
                                // reselect, and the edited pack is resumed.
                                bresult = false;
                                functionProject.ResumeServoPack(ComponentIDEdit);
                            }
                        }
                    }
                    // 通常新規接続
                    else
                    {
                        // パックに追加
                        functionProject.AddServoPack(listComp, ref nComponentID, true);
                        // The connect function is configured from the first element, the one that
                        // carries DEVICE_PCI_EX.
                        functionConnect.SetComSettingInfo(listComp[0]);
                    }
                }
            }

            // The window closes and MpAxisinfo is cleared unless the snapshot-based edit check
            // failed.
            if (bresult)
            {
                // AXIS情報をリセット
                MpAxisinfo = null;

                // ウインドウクローズ
                CloseWindow = true;
            }
        }

        #endregion




        #region Ethernet直結

        /// <summary>
        /// Ethernet(新)
        /// </summary>
        /// <param name="aryIndex">選択されている軸のインデックス</param>
        public void ConnectServoEthernet(System.Collections.ArrayList aryIndex)
        {
            // 接続継続
            bool bresult = true;

            // Only MpAxisinfo is null-checked here, while MpOpenInfo and MpAxisName are still
            // indexed. The SVD method below checks MpOpenInfo as well.
            if (MpAxisinfo != null)
            {
                // 選択したAXISだけ追加

                foreach (int index in aryIndex)
                {

                    EvlavanServoAXIS_INFO axisinfo;
                    List<ComponentInfo> listComp;
                    ComponentInfo comp;
                    int nComponentID = 0;


                    // 軸の情報
                    axisinfo = MpAxisinfo[index];

                    listComp = new List<ComponentInfo>();

                    // 軸_1
                    comp = new ComponentInfo();
                    comp.DeviceType = ComponentInfo.DeviceTypeNum.DEVICE_MP;
                    // DEVICE_ETHERDIRECT marks this pack as an Ethernet-direct MP device. Later
                    // elements carry no device type, as in the other methods.
                    comp.CMDeviceType = ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT;
                    comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                    comp.MDLConInfo.AxisInfo = axisinfo;
                    comp.MDLConInfo.MP = MpOpenInfo[index];
                    comp.MDLConInfo.Client = ClientInfo;

                    // リストに追加
                    listComp.Add(comp);

                    // 軸_2
                    axisinfo = MpAxisinfo[index];
                    comp = new ComponentInfo();

                    comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                    comp.MDLConInfo.AxisInfo = axisinfo;
                    comp.MDLConInfo.MP = MpOpenInfo[index];
                    comp.MDLConInfo.Client = ClientInfo;
                    comp.LogicalName = MpAxisName[index].axis_name;

                    // リストに追加
                    listComp.Add(comp);

                    int i;

                    //同一アドレスのデータがあるかチェックする
                    for (i = index + 1; i < MpAxisinfo.Length; i++)
                    {
                        // Unlike the other MP-based scans, this one has no axis_no test. Only a
                        // different axis value or a non-increasing exaddr stops it, so an entry
                        // with axis_no 0 can still join the list.
                        if ((axisinfo.axis != MpAxisinfo[i].axis) ||
                            (axisinfo.exaddr >= MpAxisinfo[i].exaddr))
                        {
                            break;
                        }

                        // 軸の情報
                        axisinfo = MpAxisinfo[i];
                        comp = new ComponentInfo();
                        comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                        comp.MDLConInfo.AxisInfo = axisinfo;
                        comp.MDLConInfo.MP = MpOpenInfo[i];
                        comp.MDLConInfo.Client = ClientInfo;
                        comp.LogicalName = MpAxisName[i].axis_name;


                        // リストに追加
                        listComp.Add(comp);
                    }

                    // 起動手順
                    switch (_starttype)
                    {
                        // 通常新規接続
                        default:

                            // パックに追加
                            functionProject.AddServoPack(listComp, ref nComponentID, true);
                            // Any start type other than Edit takes this default branch: the pack
                            // is added and its first element configures the connect function.
                            functionConnect.SetComSettingInfo(listComp[0]);
                            break;

                        // 編集
                        case StartTypes.Edit:
                            // ウインドウ起動時の情報が空に見える場合
                            if ((componentInfoEdit == null) || (componentInfoEdit.DeviceType == ComponentInfo.DeviceTypeNum.DEVICE_NONE))
                            {
                                // 現状、キャンセルフラグ無しのメソッドしか無いので、軸数が違う場合だけ

                                // 軸数の比較だけ
                                if (!ModServoPackCheckAxisCount(ComponentIDEdit, listComp, true))
                                {
                                    // 接続エラーで再開
                                    functionProject.ResumeServoPack(ComponentIDEdit);
                                }
                            }
                            else
                            {
                                // Ethernet edit uses ComparerServoInfo with DeviceTypeNum.DEVICE_MP
                                // instead of CheckEditAxisConnectInfo. listComp is passed without
                                // ref, so the same list object goes on to ModServoPack.
                                if (ComparerServoInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentIDEdit, listComp))
                                {
                                    // A successful comparison modifies the pack identified by
                                    // ComponentIDEdit, which ShowComponentEdit stored.
                                    functionProject.ModServoPack(ComponentIDEdit, listComp, true);
                                }
                                else
                                {
                                    // As in the other methods, a failed comparison keeps the
                                    // window and MpAxisinfo, and resumes the edited pack.
                                    bresult = false;
                                    functionProject.ResumeServoPack(ComponentIDEdit);
                                }


                            }

                            // Both edit sub-branches end here. Only the comparison branch can
                            // clear bresult.
                            break;
                    }

                }
            }

            // Clearing MpAxisinfo on success means a later connect call with no new detection adds
            // nothing and just closes the window again.
            if (bresult)
            {
                // AXIS情報をリセット
                MpAxisinfo = null;

                // ウインドウクローズ
                CloseWindow = true;
            }
        }


        /// <summary>
        /// SVDオートセットアップ-Ethernet接続
        /// </summary>
        /// <param name="aryIndex">選択されている軸のインデックス</param>
        public void ConnectServoEthernet_SVD(System.Collections.ArrayList aryIndex)
        {
            // 接続継続
            bool bresult = true;

            // Both MpAxisinfo and MpOpenInfo must be non-null before any element is built.
            // Otherwise the method adds nothing but still closes the window, because bresult stays
            // true.
            if ((MpAxisinfo != null) && (MpOpenInfo != null))
            {
                // 選択したAXISだけ追加

                foreach (int index in aryIndex)
                {

                    EvlavanServoAXIS_INFO axisinfo;
                    List<ComponentInfo> listComp;
                    ComponentInfo comp;
                    int nComponentID = 0;


                    // 軸の情報
                    axisinfo = MpAxisinfo[index];

                    listComp = new List<ComponentInfo>();

                    // 軸_1
                    comp = new ComponentInfo();
                    comp.DeviceType = ComponentInfo.DeviceTypeNum.DEVICE_MP;
                    // DEVICE_ETHERDIRECT_SVD separates this pack from the plain Ethernet one.
                    // ShowComponentEdit maps the same value back to the SVD selection type.
                    comp.CMDeviceType = ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD;
                    comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                    comp.MDLConInfo.AxisInfo = axisinfo;
                    comp.MDLConInfo.MP = MpOpenInfo[index];
                    comp.MDLConInfo.Client = ClientInfo;

                    // リストに追加
                    listComp.Add(comp);

                    // 軸_2
                    axisinfo = MpAxisinfo[index];
                    comp = new ComponentInfo();

                    comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                    comp.MDLConInfo.AxisInfo = axisinfo;
                    comp.MDLConInfo.MP = MpOpenInfo[index];
                    comp.MDLConInfo.Client = ClientInfo;
                    comp.LogicalName = MpAxisName[index].axis_name;

                    // リストに追加
                    listComp.Add(comp);

                    int i;

                    //同一アドレスのデータがあるかチェックする
                    for (i = index + 1; i < MpAxisinfo.Length; i++)
                    {
                        // Unlike the plain Ethernet scan, this one also stops at an entry whose
                        // axis_no is 0, as the controller and PCI scans do.
                        if ((axisinfo.axis != MpAxisinfo[i].axis) ||
                            (MpAxisinfo[i].axis_no == 0) ||
                            (axisinfo.exaddr >= MpAxisinfo[i].exaddr))
                        {
                            break;
                        }

                        // 軸の情報
                        axisinfo = MpAxisinfo[i];
                        comp = new ComponentInfo();
                        comp.MDLConInfo.AxisAdrs = axisinfo.axis;
                        comp.MDLConInfo.AxisInfo = axisinfo;
                        comp.MDLConInfo.MP = MpOpenInfo[i];
                        comp.MDLConInfo.Client = ClientInfo;
                        comp.LogicalName = MpAxisName[i].axis_name;


                        // リストに追加
                        listComp.Add(comp);
                    }

                    // 起動手順
                    switch (_starttype)
                    {
                        // 通常新規接続
                        default:

                            // パックに追加
                            functionProject.AddServoPack(listComp, ref nComponentID, true);
                            // A new connection adds the pack and then configures the connect
                            // function from the first element, which carries the SVD controller
                            // type.
                            functionConnect.SetComSettingInfo(listComp[0]);
                            break;

                        // 編集
                        case StartTypes.Edit:
                            // ウインドウ起動時の情報が空に見える場合
                            if ((componentInfoEdit == null) || (componentInfoEdit.DeviceType == ComponentInfo.DeviceTypeNum.DEVICE_NONE))
                            {
                                // 現状、キャンセルフラグ無しのメソッドしか無いので、軸数が違う場合だけ

                                // 軸数の比較だけ
                                if (!ModServoPackCheckAxisCount(ComponentIDEdit, listComp, true))
                                {
                                    // 接続エラーで再開
                                    functionProject.ResumeServoPack(ComponentIDEdit);
                                }
                            }
                            else
                            {

                                // The SVD edit uses CheckEditAxisConnectInfo with
                                // DEVICE_ETHERDIRECT_SVD, and listComp may be replaced through ref
                                // before ModServoPack.
                                if (CheckEditAxisConnectInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD, ComponentIDEdit, ref listComp))
                                {
                                    functionProject.ModServoPack(ComponentIDEdit, listComp, true);
                                }
                                else
                                {
                                    // A failed check keeps the window open and resumes the edited
                                    // pack.
                                    bresult = false;
                                    functionProject.ResumeServoPack(ComponentIDEdit);
                                }
                            }

                            break;
                    }

                }
            }

            // As in the other MP-based methods, success clears only MpAxisinfo. MpOpenInfo and
            // MpAxisName are left as they are.
            if (bresult)
            {
                // AXIS情報をリセット
                MpAxisinfo = null;

                // ウインドウクローズ
                CloseWindow = true;
            }
        }

        #endregion Ethernet直結






        #region PCI関連の色

        /// <summary>
        /// PCI関連の色
        /// </summary>
        public Brush PCIBorderColor
        {
            get
            {
                // PCI and PCI Express share this one border, so either selection lights it. The
                // remote variants do not.
                if (SelectCommunicationType == SelectType.communicationPCI ||
                    SelectCommunicationType == SelectType.communicationPCIExpress
                )
                {
                    return GetButtonBorderColor(ButtonStatusType.selected);
                }
                else
                {
                    return GetButtonBorderColor(ButtonStatusType.noselected);
                }
            }
        }



        #endregion



        #region 枠線の色に関する処理

        /// <summary>
        /// ボタンの枠線の色を判定し返す
        /// </summary>
        /// <param name="in_status">ボタンの状態を表す定数</param>
        /// <returns>各ステータスごとのブラシ</returns>
        private Brush GetButtonBorderColor(ButtonStatusType in_status)
        {
            // Each status maps to one brush. Any value other than selected, including values
            // outside the enum, falls to the default branch and gets the transparent brush.
            Brush border_color;

            switch (in_status)
            {
                case ButtonStatusType.selected:
                    // FindResource searches the application resources and throws if "OrangeBrush"
                    // is not defined, so the getters above depend on that resource being present.
                    border_color = (Brush)Application.Current.FindResource("OrangeBrush");
                    break;

                case ButtonStatusType.noselected:
                default:
                    // A new transparent SolidColorBrush is created on every call for the
                    // unselected case, so repeated reads return different instances.
                    border_color = new SolidColorBrush(Colors.Transparent);
                    break;
            }

            return border_color;
        }

        #endregion 枠線の色に関する処理




        #region ガイド

        /// <summary>
        /// ガイドの１つ目
        /// </summary>
        public string guide1
        {
            // The getter picks a resource key from SelectCommunicationType and looks it up in the
            // resource set named by strResouceName.
            get
            {
                string strval;
                // HMIサーボの場合
                if (SelectCommunicationType == SelectType.communicationCM)
                {
                    // The controller type has its own key. Remote controller selection is not
                    // tested here and ends in the final else.
                    strval = "Online_Guide1Controller";
                }
                else if (SelectCommunicationType == SelectType.communicationPCI)
                {
                    strval = "Online_Guide1PCI";
                }
                else if (SelectCommunicationType == SelectType.communicationPLC)
                {
                    strval = "Online_Guide1PLC";
                }
                else if (SelectCommunicationType == SelectType.communicationRemotePCI)
                {
                    strval = "Online_Guide1RemotePCI";
                }
                else if (
                        (SelectCommunicationType == SelectType.communicationEthernetDirect) ||
                        (SelectCommunicationType == SelectType.communicationEthernetDirect_SVD)
                        )
                {
                    // Both Ethernet-direct variants, plain and SVD, share one guide text.
                    strval = "Online_Guide1Ethernet";
                }
                else if (SelectCommunicationType == SelectType.communicationPCIExpress)
                {
                    strval = "Online_Guide1PCI";
                }
                else if (SelectCommunicationType == SelectType.communicationRemotePCIExpress)
                {
                    strval = "Online_Guide1RemotePCI";
                }
                // USBサーボの場合
                else
                {
                    // Every type not tested above, USB included, falls through to the USB key.
                    strval = "Online_Guide1USB";
                }

                // The result is whatever GetResourceString returns for the chosen key. The key is
                // rebuilt on every read, so the text follows SelectCommunicationType.
                return _resourceService.GetResourceString(strResouceName, strval);
            }
        }


        /// <summary>
        /// ガイドの２つ目
        /// </summary>
        public string guide2
        {
            // Uses the same type-to-key mapping as guide1 but with the second set of keys. PCI and
            // PCI Express share a key, as do the two remote PCI types and the two Ethernet types.
            get
            {
                string strval;
                // HMIサーボの場合
                if (SelectCommunicationType == SelectType.communicationCM)
                {
                    strval = "Online_Guide2Controller";
                }
                else if (SelectCommunicationType == SelectType.communicationPCI)
                {
                    strval = "Online_Guide2PCI";
                }
                else if (SelectCommunicationType == SelectType.communicationPLC)
                {
                    strval = "Online_Guide2PLC";
                }
                else if (SelectCommunicationType == SelectType.communicationRemotePCI)
                {
                    strval = "Online_Guide2RemotePCI";
                }
                else if (
                        (SelectCommunicationType == SelectType.communicationEthernetDirect) ||
                        (SelectCommunicationType == SelectType.communicationEthernetDirect_SVD)
                        )
                {
                    strval = "Online_Guide2Ethernet";
                }
                else if (SelectCommunicationType == SelectType.communicationPCIExpress)
                {
                    strval = "Online_Guide2PCI";
                }
                else if (SelectCommunicationType == SelectType.communicationRemotePCIExpress)
                {
                    strval = "Online_Guide2RemotePCI";
                }
                // USBサーボの場合
                else
                {
                    strval = "Online_Guide2USB";
                }
                // The text is looked up in the same resource set as guide1.
                return _resourceService.GetResourceString(strResouceName, strval);
            }
        }


        #endregion ガイド


        // -------------------------------------------------------------------
        // 変更時のコールバック
        // -------------------------------------------------------------------
        private void OnNetworkInfoChange(int nDummy)
        {
            // Network changes invalidate earlier MP detection, so the connect function's MP detect
            // info is reset with nulls and DEVICE_NONE. The local arrays are then cleared so no
            // connect method can use stale data.
            functionConnect.SetMPDetectInfo(
                null,  // MPサーボ用
                null,
                null,
                null,
                null,
                ComponentInfo.CMDeviceTypeNum.DEVICE_NONE,
                null
            );

            // 検索情報の初期化
            MpAxisinfo = null;
            // MpAxisName, nMPSerchStatus and MpOpenInfo are cleared together with MpAxisinfo so
            // that the index-aligned arrays stay consistent.
            MpAxisName = null;
            nMPSerchStatus = null;
            MpOpenInfo = null;


            // Called last so that the search-start state is recomputed after all detection data
            // has been cleared.
            ChangeSearchStartEnable();
        }


        /// <summary>
        /// Returns the port number that the connect function writes back through the ref argument.
        /// </summary>
        private int GetCMPortNo(string strIP, EvlavanServoCMAP_CpcClient clientInfo)
        {
            // -1 is the starting value and is returned unchanged if SetEthernetPortInfoCheck does
            // not assign nPortNo.
            int nPortNo = -1;

            // The IP string and client info are passed straight through. Any validation happens
            // inside SetEthernetPortInfoCheck.
            functionConnect.SetEthernetPortInfoCheck(strIP, clientInfo, ref nPortNo);

            return nPortNo;
        }

        /// <summary>
        /// 画面表示前に武装された編集開始軸からの情報を作成する
        /// </summary>
        /// <param name="nComponentID">編集開始する軸情報のインスタンス</param>
        private void ShowComponentEdit(int nComponentID)
        {
            // ウインドウのクローズフラグ
            bool bresult = false;

            // 情報を作成する準備
            IComponent comp = componentService.GetComponent((uint)nComponentID);

            // If no component exists for the ID, nothing is set: componentInfoEdit,
            // ComponentIDEdit and the selection type keep their previous values, and no panel is
            // selected.
            if (comp != null)
            {
                // The info is read from the live component and cloned on the next line, so the
                // edit checks in the connect methods read the clone rather than the component's
                // own object.
                ComponentInfo CompInfo = comp.GetComponentInfo();

                // componentInfoEdit is the snapshot the MP edit branches test. A null snapshot, or
                // one whose DeviceType is DEVICE_NONE, sends them to the axis-count check only.
                componentInfoEdit = (ComponentInfo)CompInfo.Clone();

                // PlayBackで使用する
                ComponentIDEdit = nComponentID;

                // #### 現在の通信方式を変数に保持 #########################################
                // 起動時は新規か編集か


                if (_starttype == StartTypes.Edit)
                {
                    // The selection type is derived from the stored device only in Edit mode. In
                    // other start modes OnlineCommunicationType keeps whatever value it already
                    // had.
                    if (componentInfoEdit.DeviceType.Equals(ComponentInfo.DeviceTypeNum.DEVICE_USB))
                    {
                        OnlineCommunicationType = SelectType.communicationUSB;
                    }
                    else if (componentInfoEdit.DeviceType.Equals(ComponentInfo.DeviceTypeNum.DEVICE_MP))
                    {
                        // リモートかどうかのチェック
                        bool brem = Remote.CheckRemote(componentInfoEdit.MDLConInfo.MP.nPortNo);

                        // For MP devices the controller type picks the selection. PCI, controller
                        // and PCI Express also use the remote check on the stored port number to
                        // choose their remote variants.
                        switch (componentInfoEdit.CMDeviceType)
                        {
                            // PCI
                            case ComponentInfo.CMDeviceTypeNum.DEVICE_PCI:

                                // For example, a PCI device whose port number Remote.CheckRemote
                                // reports as remote becomes communicationRemotePCI, and otherwise
                                // communicationPCI.
                                if (brem)
                                {
                                    OnlineCommunicationType = SelectType.communicationRemotePCI;
                                }
                                else
                                {
                                    OnlineCommunicationType = SelectType.communicationPCI;
                                }
                                break;

                            // HMIサーボ
                            case ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER:
                                if (brem)
                                {
                                    OnlineCommunicationType = SelectType.communicationRemoteCM;
                                }
                                else
                                {
                                    OnlineCommunicationType = SelectType.communicationCM;
                                }
                                break;

                            // モーションネット(PMAC)
                            case ComponentInfo.CMDeviceTypeNum.DEVICE_PLC:
                                // The PLC and both Ethernet-direct types have no remote variant,
                                // so brem is ignored for them.
                                OnlineCommunicationType = SelectType.communicationPLC;
                                break;

                            // Ethernet直結
                            case ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT:
                                OnlineCommunicationType = SelectType.communicationEthernetDirect;
                                break;

                            // Ethernet直結(SVD)
                            case ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD:
                                OnlineCommunicationType = SelectType.communicationEthernetDirect_SVD;
                                break;

                            // PCI Express
                            case ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX:

                                if (brem)
                                {
                                    OnlineCommunicationType = SelectType.communicationRemotePCIExpress;
                                }
                                else
                                {
                                    OnlineCommunicationType = SelectType.communicationPCIExpress;
                                }
                                break;

                            // Any other controller type leaves OnlineCommunicationType unchanged.
                            default:
                                break;
                        }


                    }


                }

                // 通信方式毎のウインドウを表示する
                if (OnlineCommunicationType == SelectType.communicationUSB)
                {
                    // USB selection sets no ScrollPosition, unlike the other branches.
                    USBSelect();
                }
                // MP
                else if (OnlineCommunicationType == SelectType.communicationCM)
                {
                    MPSelect();
                    // Each type sets its own ScrollPosition. PCI and PCI Express share 4, the two
                    // remote types share 5, and both Ethernet-direct types share 2.
                    ScrollPosition = 3;
                }
                // PCI
                else if (OnlineCommunicationType == SelectType.communicationPCI)
                {
                    PCISelect();
                    ScrollPosition = 4;
                }
                // AC軸専用
                else if (OnlineCommunicationType == SelectType.communicationPLC)
                {
                    PLCSelect();
                    ScrollPosition = 6;
                }
                // リモートPCI
                else if (OnlineCommunicationType == SelectType.communicationRemotePCI)
                {
                    RemotePCISelect();
                    ScrollPosition = 5;
                }
                // Ethernet直結
                else if (OnlineCommunicationType == SelectType.communicationEthernetDirect)
                {
                    EthernetDirectSelect();
                    ScrollPosition = 2;
                }
                // SVDオートセットアップ-Ethernet直結
                else if (OnlineCommunicationType == SelectType.communicationEthernetDirect_SVD)
                {
                    EthernetDirectSelect_SVD();
                    ScrollPosition = 2;
                }
                // PCI,PCIE
                else if (OnlineCommunicationType == SelectType.communicationPCIExpress)
                {
                    // PCI Express and remote PCI Express pass true to their select methods, while
                    // the other select calls take no argument.
                    PCIExpressSelect(true);
                    ScrollPosition = 4;
                }
                // リモートPCIExpress
                else if (OnlineCommunicationType == SelectType.communicationRemotePCIExpress)
                {
                    RemotePCIExpressSelect(true);
                    ScrollPosition = 5;
                }
                else
                {
                    // Any selection type not tested above, such as communicationRemoteCM, shows
                    // the USB panel with no ScrollPosition.
                    USBSelect();
                }

            }


            if (bresult)
            {

                // ウインドウクローズ
                CloseWindow = true;
            }
        }

    }
}
