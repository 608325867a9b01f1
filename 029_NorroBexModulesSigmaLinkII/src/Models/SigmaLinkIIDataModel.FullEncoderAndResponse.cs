/*
 * Builds the row lists for the encoder and response settings of each component in m_CompList.
 * GetFullEncoderInfo reads one encoder node setting per component from ListEnValInfo, and
 * GetResDataInfo reads eight response entries per component from ListResValInfo. Both methods
 * build node combo lists from m_NodeAddressList and select the entry whose key matches the decoded
 * master and node. A key is a master index scaled by ID_BASE_100000 plus the node address. A
 * stored value with no matching entry gets an added "unknown" entry, so the device value stays
 * visible and selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SigmaLinkII.DataItem;

namespace NorroBex.Modules.SigmaLinkII.Models
{
    /// <summary>
    /// 매체 통신 모델 処理クラス
    /// </summary>
    public partial class SigmaLinkIIDataModel : IDisposable
    {
        // 関数宣言 --------------------------- 
        #region Encoder

        /// <summary>
        /// エンコーダ情報項目取得処理
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <returns>エンコーダデータリスト</returns>
        public ObservableCollection<ItemEncoderData> GetFullEncoderInfo(uint componentId)
        {
            ObservableCollection<ItemEncoderData> encoders = new ObservableCollection<ItemEncoderData>();

            string axicName = string.Empty;
            int idx = 0;
            // Only masters numbered above 1 are counted, so a non-zero count means a node sits on
            // a second or later master; this count switches the keys and labels below to include
            // the master.
            int cntMaster = m_NodeAddressList.Count(x => x.MasterNo > 1);

            //属性情報取得
            UpdateListPrmEnInfo();        //Pn号機パラメータ属性

            // Each component gets one encoder row, and idx walks ListEnValInfo and ListPrmEnInfo
            // in step with m_CompList, so both lists must be ordered by component.
            foreach (var item in m_CompList)
            {
                // エンコーダ項目作成
                ItemEncoderData encoder = new ItemEncoderData();
                encoder.ServoId = m_ServoId;
                encoder.CompornentId = item;
                axicName = string.Empty;

                // AxisName is assigned only when GetAxisName succeeds; otherwise the row keeps the
                // default value of ItemEncoderData.
                if (GetAxisName(item, ref axicName))
                {
                    encoder.AxisName = axicName;
                }
                encoder.EncoderName = _resourceService.GetResourceString(_resxName, "GRID_FC_ENCODER");   // エンコーダ

                // The count does not change inside the loop, so empty encoder values stop the loop
                // on the first component before any row is added, and the method returns an empty
                // collection.
                if (ListEnValInfo.Count == 0)
                {
                    break;
                }

                // Element 1 of the component's value array holds the encoder node setting, which
                // GET_nibbleValue splits into a node address and a master number.
                ItemParameterServoValue[] srcPrmPos = ListEnValInfo[idx];        // パラメータ位置情報

                // エンコーダNoデータソース取得
                uint NodeAddress = SigmaLinkIICommon.GET_nibbleValue(srcPrmPos[1].Value, 2, 0);
                uint MasterNo = SigmaLinkIICommon.GET_nibbleValue(srcPrmPos[1].Value, 1, 2);

                // 初期値取得
                uint initparam = 0;
                // If initial_value does not parse as an unsigned integer, initparam stays 0, so a
                // stored value of 0 is then treated as the initial value.
                uint.TryParse(ListPrmEnInfo[idx][1].initial_value.ToString(), out initparam);

                // ノードNoコンボ作成
                List<ItemComboInfo> nodeItem = new List<ItemComboInfo>();
                // The combo starts from the GetNoDataCombo list, and registered nodes are appended
                // after it.
                nodeItem = GetNoDataCombo();

                // 登録済みアドレス反映
                foreach (var nodeAddr in m_NodeAddressList)
                {
                    bool format_3B = false;
                    bool format_5B = false;
                    // A node is offered only when ChkNodeFormat sets the flag for 0 or for 16;
                    // nodes of other formats are left out of the encoder combo.
                    ChkNodeFormat(nodeAddr.NodeFormat, 0ul, ref format_3B);
                    ChkNodeFormat(nodeAddr.NodeFormat, 16ul, ref format_5B);

                    if (format_3B || format_5B)
                    {
                        uint targetKeyAddr = 0;
                        string keyName = string.Empty;

                        targetKeyAddr = nodeAddr.NodeAddress;

                        // With several masters, the key adds (MasterNo - 1) * ID_BASE_100000, so
                        // master 1 nodes keep their bare address and node 0x05 on master 2 gets
                        // ID_BASE_100000 + 5, labelled with the master name followed by -0x05.
                        if (cntMaster > 0)
                        {
                            // マスタアドレスをKEYにもつ
                            targetKeyAddr += (nodeAddr.MasterNo - 1) * ID_BASE_100000;
                            keyName = GetMasterNm(nodeAddr.MasterNo, false) + string.Format("-0x{0:x2}", nodeAddr.NodeAddress); 
                        }
                        else
                        {
                            // With a single master the label is just the two-digit hex address,
                            // for example 0x05.
                            keyName = String.Format("0x{0:x2}", nodeAddr.NodeAddress); 
                        }

                        nodeItem.Add(new ItemComboInfo { Id = targetKeyAddr, Name = keyName });
                    }
                }

                encoder.NodeNoItem = nodeItem;
                // The decoded master number is used without a minus one, so it lines up with the
                // (MasterNo - 1) keys above: a decoded master 1 with node 5 gives ID_BASE_100000 +
                // 5 and matches node 0x05 registered on master 2.
                uint selectId = (MasterNo * ID_BASE_100000) + NodeAddress;
                var selectComboInfo = nodeItem.FirstOrDefault(x => x.Id == selectId);

                // If no registered node matches and the stored value differs from the initial
                // value, an unknown-node entry is added so that value stays selected. If the
                // stored value equals the initial value, the first combo entry is selected
                // instead.
                if (selectComboInfo == null)
                {
                    // The master name prefix is shown whenever several masters exist or the
                    // decoded master number is non-zero.
                    if (cntMaster > 0 || MasterNo > 0)
                    {
                        if (srcPrmPos[1].Value != initparam)
                        {
                            string formatTxt = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE_UNKNOWN"), GetMasterNm(MasterNo, false) + string.Format("-0x{0:x2}", NodeAddress));

                            encoder.NodeNoItem.Add(new ItemComboInfo { Id = selectId, Name = formatTxt });
                            // The entry is read back from NodeNoItem so that SelectNodeNo is the
                            // same object the combo list holds.
                            selectComboInfo = encoder.NodeNoItem.FirstOrDefault(x => x.Id == selectId);
                            encoder.SelectNodeNo = selectComboInfo;
                        }
                        else
                        {
                            selectComboInfo = encoder.NodeNoItem.FirstOrDefault();
                            encoder.SelectNodeNo = selectComboInfo;
                        }
                    }
                    else
                    {
                        if (srcPrmPos[1].Value != initparam)
                        {
                            string formatTxt = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE_UNKNOWN"), string.Format("0x{0:x2}", NodeAddress));

                            encoder.NodeNoItem.Add(new ItemComboInfo { Id = selectId, Name = formatTxt });
                            selectComboInfo = encoder.NodeNoItem.FirstOrDefault(x => x.Id == selectId);
                            encoder.SelectNodeNo = selectComboInfo;
                        }
                        else
                        {
                            selectComboInfo = encoder.NodeNoItem.FirstOrDefault();
                            encoder.SelectNodeNo = selectComboInfo;
                        }
                    }
                }
                else
                {
                    // A match whose Name is null is handled like no match, with the same choice
                    // between an unknown entry and the first entry.
                    if (selectComboInfo.Name == null)
                    {
                        if (cntMaster > 0 || MasterNo > 0)
                        {
                            if (srcPrmPos[1].Value != initparam)
                            {
                                string formatTxt = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE_UNKNOWN"), GetMasterNm(MasterNo, false) + string.Format("-0x{0:x2}", NodeAddress));

                                encoder.NodeNoItem.Add(new ItemComboInfo { Id = selectId, Name = formatTxt });
                                selectComboInfo = encoder.NodeNoItem.FirstOrDefault(x => x.Id == selectId);
                                encoder.SelectNodeNo = selectComboInfo;
                            }
                            else
                            {
                                selectComboInfo = encoder.NodeNoItem.FirstOrDefault();
                                encoder.SelectNodeNo = selectComboInfo;
                            }
                        }
                        else
                        {
                            if (srcPrmPos[1].Value != initparam)
                            {
                                string formatTxt = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE_UNKNOWN"), string.Format("0x{0:x2}", NodeAddress));

                                encoder.NodeNoItem.Add(new ItemComboInfo { Id = selectId, Name = formatTxt });
                                selectComboInfo = encoder.NodeNoItem.FirstOrDefault(x => x.Id == selectId);
                                encoder.SelectNodeNo = selectComboInfo;
                            }
                            else
                            {
                                selectComboInfo = encoder.NodeNoItem.FirstOrDefault();
                                encoder.SelectNodeNo = selectComboInfo;
                            }
                        }
                    }
                    else
                    {
                        encoder.SelectNodeNo = selectComboInfo;
                    }
                }

                // SelectNodeNoVal keeps the chosen key as a plain number alongside the selected
                // item.
                encoder.SelectNodeNoVal = encoder.SelectNodeNo.Id;
                encoder.IsVisibilityCbxNodeNo = Visibility.Visible;
                // The row is built from the current device values, so it starts out unmodified.
                encoder.ModifyFlg = false;

                encoders.Add(encoder);
                idx++;
            }

            return encoders;
        }

        #endregion

        #region Response Setting

        /// <summary>
        /// レスポンス情報リスト設定取得処理
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <returns>センサリストアイテム</returns>
        public ObservableCollection<ItemSensorData> GetResDataInfo(uint componentId, ref bool bUpdateRet)
        {
            ObservableCollection<ItemSensorData> sensors = new ObservableCollection<ItemSensorData>();

            string axicName = string.Empty;
            int idx = 0;
            bool isError = false;
            int istemp = 0;

            // updataFlg stays false for the whole rebuild and is set back to true just before the
            // return.
            updataFlg = false;      // 更新中

            int cntMaster = m_NodeAddressList.Count(x => x.MasterNo > 1);
            // If the response values cannot be read, every row is still built, with parameter,
            // node and master all 0. bUpdateRet is only ever lowered here, so on success it keeps
            // whatever value the caller passed in.
            if (!UpdateListResValInfo())        //レスポンスデータ読込
            {
                isError = true;
                bUpdateRet = false;
            }
            
            foreach (var item in m_CompList)
            {
                // Each component gets eight response rows, numbered 1 to 8 in No and DataName, and
                // row i reads element i of the component's value array.
                for (int i = 0; i < 8; i++)
                {
                    // センサセッティング項目作成
                    ItemSensorData sensor = new ItemSensorData();
                    istemp = 0;
                    sensor.ServoId = m_ServoId;
                    sensor.CompornentId = item;
                    axicName = string.Empty;

                    if (GetAxisName(item, ref axicName))
                    {
                        sensor.AxisName = axicName;
                    }
                    sensor.No = (uint)(i + 1);
                    sensor.UnknownCmb = null;
                    sensor.DataName = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_SLII_RESPONSE"), sensor.No);

                    uint para = 0;
                    uint NodeAddress = 0;
                    uint MasterNo = 0;

                    // After a read error ListResValInfo is not indexed at all, and the three
                    // fields stay 0, so the row resolves to node key 0 and parameter 0.
                    if (!isError)
                    {
                        // The array is indexed by component, so ListResValInfo must hold, for each
                        // item of m_CompList, an entry with at least eight values.
                        ItemParameterServoValue[] srcPrmPos = ListResValInfo[idx];     // パラメータ位置情報

                        // センサNoデータソース取得
                        para = SigmaLinkIICommon.GET_bitValue(srcPrmPos[i].Value, 16, 0);
                        // GET_bitValue splits the same raw value into three fields: the parameter
                        // number from (16, 0), the node address from (8, 16) and the master number
                        // from (4, 24).
                        NodeAddress = SigmaLinkIICommon.GET_bitValue(srcPrmPos[i].Value, 8, 16);
                        MasterNo = SigmaLinkIICommon.GET_bitValue(srcPrmPos[i].Value, 4, 24);
                    }

                    // ノードNoコンボ作成
                    List<ItemComboInfo> nodeItem = new List<ItemComboInfo>();

                    // Node entries come from m_NodeAddressList only when some node has NodeFormat
                    // 32 and a non-zero HubType; otherwise the combo holds a single no-sensor
                    // entry with Id 0.
                    if ((m_NodeAddressList.Count(x => x.NodeFormat == 32u && x.HubType != 0)) > 0)
                    {
                        nodeItem = GetNoDataCombo();
                        // 登録済みアドレス反映
                        foreach (var nodeAddr in m_NodeAddressList)
                        {
                            bool format_4B = false;
                            ChkNodeFormat(nodeAddr.NodeFormat, 32ul, ref format_4B);

                            if (format_4B)
                            {
                                int hubType = 0;
                                uint hub_master = 1;
                                // GetHubType is given master 1 when only one master exists, and
                                // the node's own master number when there are several.
                                if (cntMaster > 0)
                                {
                                    // マスタアドレスをKEYにもつ
                                    hub_master = nodeAddr.MasterNo;
                                }
                                GetHubType(item, hub_master, nodeAddr.NodeAddress, ref hubType);

                                // Only nodes reported as hub type 1 or 2 become entries, and each
                                // entry records the row index in No.
                                if (hubType == 1 || hubType == 2)
                                {
                                    uint targetKeyAddr = 0;
                                    string keyName = string.Empty;
                                    targetKeyAddr += nodeAddr.NodeAddress;

                                    // Keys follow the same scheme as the encoder combo, (MasterNo
                                    // - 1) * ID_BASE_100000 plus the address, and labels come from
                                    // the COMBO_MST_NODE or COMBO_NODE format.
                                    if (cntMaster > 0)
                                    {
                                        // マスタアドレスをKEYにもつ
                                        targetKeyAddr += (nodeAddr.MasterNo - 1) * ID_BASE_100000;
                                        keyName = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_MST_NODE")
                                            , GetMasterNm(nodeAddr.MasterNo, false)
                                            , string.Format("0x{0:x2}", nodeAddr.NodeAddress));
                                    }
                                    else
                                    {
                                        keyName = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE")
                                            , string.Format("0x{0:x2}", nodeAddr.NodeAddress));
                                    }

                                    nodeItem.Add(new ItemComboInfo { Id = targetKeyAddr, Name = keyName, No = i });

                                    if (hubType == 1)
                                    {
                                        istemp++;
                                    }

                                    if (hubType == 2)
                                    {
                                        istemp++;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //センサHUB設定項目がひとつもない
                        nodeItem.Add(new ItemComboInfo { Id = 0, Name = _resourceService.GetResourceString(_resxName, "COMBO_NO_SENSOR"), No = i });
                    }

                    sensor.NodeItem = nodeItem;
                    // The key is built as in the encoder row: a decoded master 0 with node 0x03
                    // gives 3, which matches the node registered on master 1.
                    uint selectId = (MasterNo * ID_BASE_100000) + NodeAddress;
                    var selectComboInfo = nodeItem.FirstOrDefault(x => x.Id == selectId);

                    // An unmatched key gets an unknown-node entry. If the combo held exactly one
                    // entry, such as the lone no-sensor item, that entry is first replaced by the
                    // GetNoDataCombo list.
                    if (selectComboInfo == null)
                    {
                        if (cntMaster > 0 || MasterNo > 0)
                        {
                            if(sensor.NodeItem.Count == 1)
                            {
                                sensor.NodeItem = GetNoDataCombo();
                            }

                            sensor.NodeItem.Add(new ItemComboInfo { Id = selectId, Name = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE_UNKNOWN"), GetMasterNm(MasterNo + 1, false) + string.Format("-0x{0:x2}", NodeAddress)) });
                        }
                        else
                        {
                            if (sensor.NodeItem.Count == 1)
                            {
                                sensor.NodeItem = GetNoDataCombo();
                            }
                            sensor.NodeItem.Add(new ItemComboInfo { Id = selectId, Name = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE_UNKNOWN"), string.Format("0x{0:x2}", NodeAddress)) });
                        }
                        // LastOrDefault picks the entry just appended, even when an earlier entry
                        // with the same Id and a null Name exists.
                        selectComboInfo = sensor.NodeItem.LastOrDefault(x => x.Id == selectId);
                        sensor.SelectNodeItem = selectComboInfo;
                    }
                    else
                    {
                        // A match with a null Name goes through the same replacement and
                        // unknown-entry steps as a missing match.
                        if (selectComboInfo.Name == null)
                        {
                            if (cntMaster > 0 || MasterNo > 0)
                            {
                                if (sensor.NodeItem.Count == 1)
                                {
                                    sensor.NodeItem = GetNoDataCombo();
                                }

                                sensor.NodeItem.Add(new ItemComboInfo { Id = selectId, Name = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE_UNKNOWN"), GetMasterNm(MasterNo + 1, false) + string.Format("-0x{0:x2}", NodeAddress)) });
                            }
                            else
                            {
                                if (sensor.NodeItem.Count == 1)
                                {
                                    sensor.NodeItem = GetNoDataCombo();
                                }

                                sensor.NodeItem.Add(new ItemComboInfo { Id = selectId, Name = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE_UNKNOWN"), string.Format("0x{0:x2}", NodeAddress)) });
                            }
                            selectComboInfo = sensor.NodeItem.LastOrDefault(x => x.Id == selectId);
                            sensor.SelectNodeItem = selectComboInfo;
                        }
                        else
                        {
                            sensor.SelectNodeItem = selectComboInfo;
                        }
                    }
                    sensor.SelectNodeVal = sensor.SelectNodeItem.Id;

                    sensor.IsVisibilityNodeCbx = Visibility.Visible;

                    // パラメータNoコンボ作成
                    int hubType4 = 0;
                    // The hub type is looked up with MasterNo + 1, matching the numbering from 1
                    // used by m_NodeAddressList. Type 1 loads the digital-hub parameter list and
                    // type 2 the analog one.
                    GetHubType(item, MasterNo + 1, NodeAddress, ref hubType4);          // デジ or アナ
                    switch (hubType4)
                    {
                        case 1:
                            sensor.PrmItem = GetResDigitalSensorHubCombo();
                            break;
                        case 2:
                            sensor.PrmItem = GetResAnalogSensorHubCombo();
                            break;
                        default:
                            // Any other hub type falls back to the no-sensor list only when the
                            // node combo has one entry, no node key is chosen and the parameter is
                            // 0. Otherwise it falls back to the no-data list, and in both cases
                            // the first item is preselected.
                            if (sensor.NodeItem.Count == 1 && sensor.SelectNodeVal == 0 && para == 0x0000)
                            {
                                sensor.PrmItem = GetNoSensorCombo();
                            }
                            else
                            {
                                sensor.PrmItem = GetNoDataCombo();
                            }
                            sensor.SelectPrmItem = sensor.PrmItem.FirstOrDefault();
                            break;
                    }

                    // A stored parameter is resolved only when a node key or a parameter number is
                    // set. For example, para 0x0123 missing from the list adds an entry formatted
                    // through PARAMETER_XXXXH with 0x0123 and selects it.
                    if (sensor.SelectNodeVal != 0 || para != 0x0000)
                    {
                        selectId = para;
                        selectComboInfo = sensor.PrmItem.FirstOrDefault(x => x.Id == selectId);
                        if (selectComboInfo == null)
                        {
                            // A list holding a single Id 0 entry is replaced by the no-data list
                            // before the unknown parameter is appended.
                            if (sensor.PrmItem.Count == 1 && sensor.PrmItem[0].Id == 0)
                            {
                                sensor.PrmItem = GetNoDataCombo();
                            }

                            sensor.PrmItem.Add(new ItemComboInfo { Id = selectId, Name = string.Format(_resourceService.GetResourceString(_resxName, "PARAMETER_XXXXH"), string.Format("0x{0:x4}", para)) });
                            selectComboInfo = sensor.PrmItem.LastOrDefault(x => x.Id == selectId);
                            // UnknownCmb stores the added entry together with the node key
                            // MasterNo * ID_BASE_100000 + NodeAddress, so the row records which
                            // node the unknown parameter belongs to.
                            ItemAddCombo itemAddCombo = new ItemAddCombo();
                            itemAddCombo.AddCmb = selectComboInfo;
                            itemAddCombo.KeyAddr = (MasterNo * ID_BASE_100000) + NodeAddress;
                            sensor.UnknownCmb = itemAddCombo;
                            sensor.SelectPrmItem = selectComboInfo;
                        }
                        else
                        {
                            sensor.SelectPrmItem = selectComboInfo;
                        }
                    }
                    sensor.SelectPrmVal = sensor.SelectPrmItem.Id;

                    sensor.IsVisibilityPrmCbx = Visibility.Visible;

                    sensor.ModifyFlg = false;

                    sensors.Add(sensor);
                }

                // idx advances once per component, not once per row, because all eight rows of a
                // component share one value array.
                idx++;
            }

            updataFlg = true;
            return sensors;
        }
        #endregion
    }
}
