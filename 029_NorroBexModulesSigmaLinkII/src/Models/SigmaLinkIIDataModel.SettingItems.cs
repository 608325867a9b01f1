/*
 * Writes per-component servo parameters for encoder output selection, sensor input and output
 * selection, sequence signal mapping and input-signal capture, and checks which of these features
 * the connected SigmaLink-II node layout allows. Each Set…Prm method walks m_CompList with a
 * running index into a matching cached list of parameter arrays. It packs the user's selections
 * into the words of that array and writes the whole array back with WriteServoValue, stopping at
 * the first component whose write fails. CheckServoNode clears m_NodeAddressList and
 * GetNodeAddress appends to it, and the feature checks and hub lookups here all read that list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SigmaLinkII.DataItem;

namespace NorroBex.Modules.SigmaLinkII.Models
{
    public partial class SigmaLinkIIDataModel : IDisposable
    {
        #region SigmaLink-II設定項目
        #region エンコーダ設定
        /// <summary>
        /// エンコーダ設定情報設定
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="semiEn"></param>
        /// <param name="fullEn"></param>
        /// <returns></returns>
        private bool SetEncoderPrm(uint componentId, ObservableCollection<ItemEncoderData> semiEn, ObservableCollection<ItemEncoderData> fullEn)
        {
            bool result = false;
            ItemServoNodeInfo node = new ItemServoNodeInfo();

            // Counts nodes on any master numbered above 1; a nonzero count makes every selection
            // below carry its master number, even when the selected value is small.
            int chkMasterNo = m_NodeAddressList.Count(x => x.MasterNo > 1);
            int i = 0;
            // i indexes ListPrmEnInfo and ListEnValInfo in step with m_CompList, so those lists
            // must hold one entry per component, in the same order as m_CompList.
            foreach (uint compId in m_CompList)
            {
                var seItem = semiEn.FirstOrDefault(x => x.CompornentId == compId);
                var ldItem = fullEn.FirstOrDefault(x => x.CompornentId == compId);

                // ListPrmEnInfo[i] is read before the emptiness check below, so that list must
                // already be filled for this index.
                EvlavanServoPRMINFO[] prmInfo = ListPrmEnInfo[i];
                // With no cached encoder values the method returns false, and no component in this
                // call is written.
                if (ListEnValInfo.Count == 0)
                {
                    return result;
                }
                // val is the cached array itself, not a copy, so the edits below also stay in
                // ListEnValInfo[i] after the method returns.
                ItemParameterServoValue[] val = ListEnValInfo[i];
                UInt32[] id = new UInt32[val.Count()];
                for (int j = 0; j < val.Count(); j++)
                {
                    id[j] = val[j].ParamID;
                }

                uint mastVal = 0;
                // The master part is derived only when some node sits on a master above 1 or the
                // selected value is at least one unit of ID_BASE_100000; otherwise it stays 0.
                if (chkMasterNo > 0 || seItem.SelectNodeNoVal > ID_BASE_100000)
                {
                    mastVal = seItem.SelectNodeNoVal / ID_BASE_100000;
                }
                // The node address is the last two decimal digits of the selection, so a selection
                // of 105 gives 5 and a selection of 3 gives 3.
                uint addrVal = seItem.SelectNodeNoVal % 100;

                // Only the first parameter word carries the encoder output selection; any other
                // words are written back unchanged.
                uint encodVal = val[0].Value;
                //エンコーダ出力選択を更新
                encodVal = SigmaLinkIICommon.SET_nibbleValue(encodVal, 1, 2, mastVal);    //レジスタ（マスタアドレス）

                encodVal = SigmaLinkIICommon.SET_nibbleValue(encodVal, 2, 0, addrVal);
                val[0].Value = encodVal;

                //非選択に変更された場合の対処
                if (seItem.SelectNodeNoVal == 0)
                {
                    // A selection of 0 restores the word to its initial value from the parameter
                    // info; if that value does not parse as a uint, the packed value set above is
                    // written instead.
                    uint encodTmp = 0;
                    if (uint.TryParse(prmInfo[0].initial_value.ToString(), out encodTmp))
                    {
                        val[0].Value = encodTmp;
                    }
                }

                // Any return code other than 1 stops the loop, and components already handled keep
                // their new values.
                if (WriteServoValue(compId, id, ref val, false) != 1)
                {
                    return result;
                }
                i++;
            }

            // true is reached only after every component in m_CompList has been written.
            result = true;
            return result;
        }
        #endregion

        #region センサ入力
        /// <summary>
        /// センサ入力選択設定
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="ItemsResData"></param>
        /// <returns></returns>
        private bool SetResDataPrm(uint componentId, ObservableCollection<ItemSensorData> ItemsResData)
        {
            bool result = false;

            int chkMasterNo = m_NodeAddressList.Count(x => x.MasterNo > 1);
            int i = 0;
            foreach (uint compId in m_CompList)
            {
                // Items are sorted by No because No is the 1-based position of the parameter word
                // the item fills; a No of 3 edits val[2].
                var seItems = ItemsResData.Where(x => x.CompornentId == compId).OrderBy(x => x.No);

                // ListResValInfo must line up with m_CompList in the same way as the encoder
                // lists, and words that no item names are written back unchanged.
                ItemParameterServoValue[] val = ListResValInfo[i];
                UInt32[] id = new UInt32[val.Count()];
                for (int j = 0; j < val.Count(); j++)
                {
                    id[j] = val[j].ParamID;
                }

                foreach(ItemSensorData item in seItems)
                {
                    //未選択はゼロ設定
                    if (item.SelectNodeVal == 0 || item.SelectPrmVal == 0)
                    {
                        // A selection that lacks either a node or a port clears the whole word
                        // rather than leaving the old routing in place.
                        val[(int)item.No - 1].Value = 0;
                        continue;
                    }

                    uint mastVal = 0;
                    // The master number follows the same rule as for the encoder, and the node
                    // address is the remainder of the selection modulo ID_BASE_1000.
                    if (chkMasterNo > 0 || item.SelectNodeVal > ID_BASE_100000)
                    {
                        mastVal = item.SelectNodeVal / ID_BASE_100000;
                    }
                                        
                    uint val100 = item.SelectNodeVal / ID_BASE_1000;
                    uint addrVal = item.SelectNodeVal % ID_BASE_1000;

                    uint selPort = item.SelectPrmVal;
                    uint encodVal = val[(int)item.No - 1].Value;
                    // The three calls edit the same word in turn, using arguments 16/0 for the
                    // port, 8/16 for the hub node and 4/24 for the master, so the fields are
                    // packed in that order.
                    encodVal = SigmaLinkIICommon.SET_bitValue(encodVal, 16, 0, selPort);    //レジスタ（ポートアドレス）
                    encodVal = SigmaLinkIICommon.SET_bitValue(encodVal, 8, 16, addrVal);    //レジスタ（ハブノードアドレス）
                    encodVal = SigmaLinkIICommon.SET_bitValue(encodVal, 4, 24, mastVal);    //レジスタ（マスタアドレス）

                    val[(int)item.No - 1].Value = encodVal;
                }

                // The whole array for the component is written even if no item matched it, so
                // unchanged words are written again as they were.
                if (WriteServoValue(compId, id, ref val, false) != 1)
                {
                    return result;
                }
                i++;
            }

            result = true;
            return result;
        }
        #endregion

        #region センサ出力
        /// <summary>
        /// センサ出力選択設定
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="ItemsCmdData"></param>
        /// <returns></returns>
        private bool SetCmdDataPrm(uint componentId, ObservableCollection<ItemSensorData> ItemsCmdData)
        {
            bool result = false;

            int chkMasterNo = m_NodeAddressList.Count(x => x.MasterNo > 1);
            int i = 0;
            foreach (uint compId in m_CompList)
            {
                // Same packing as the sensor input path, but with ListCmdValInfo as the cached
                // words, and items are again placed by their 1-based No.
                var seItems = ItemsCmdData.Where(x => x.CompornentId == compId).OrderBy(x => x.No);

                ItemParameterServoValue[] val = ListCmdValInfo[i];
                UInt32[] id = new UInt32[val.Count()];
                for (int j = 0; j < val.Count(); j++)
                {
                    id[j] = val[j].ParamID;
                }

                foreach (ItemSensorData item in seItems)
                {
                    //未選択はゼロ設定
                    if (item.SelectNodeVal == 0 || item.SelectPrmVal == 0)
                    {
                        // An unselected node or port zeroes the word that No points to.
                        val[(int)item.No - 1].Value = 0;
                        continue;
                    }

                    uint mastVal = 0;
                    if (chkMasterNo > 0 || item.SelectNodeVal > ID_BASE_100000)
                    {
                        mastVal = item.SelectNodeVal / ID_BASE_100000;
                    }

                    uint val100 = item.SelectNodeVal / ID_BASE_1000;
                    uint addrVal = item.SelectNodeVal % ID_BASE_1000;

                    uint selPort = item.SelectPrmVal;
                    uint encodVal = val[(int)item.No - 1].Value;
                    encodVal = SigmaLinkIICommon.SET_bitValue(encodVal, 16, 0, selPort);    //レジスタ（ポートアドレス）
                    encodVal = SigmaLinkIICommon.SET_bitValue(encodVal, 8, 16, addrVal);    //レジスタ（ハブノードアドレス）
                    encodVal = SigmaLinkIICommon.SET_bitValue(encodVal, 4, 24, mastVal);    //レジスタ（マスタアドレス）

                    val[(int)item.No - 1].Value = encodVal;
                }

                if (WriteServoValue(compId, id, ref val, false) != 1)
                {
                    return result;
                }
                i++;
            }

            result = true;
            return result;
        }
        #endregion

        #region シーケンス
        /// <summary>
        /// シーケンス信号（入力）選択設定
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="ItemsResData"></param>
        /// <param name="ItemsSeqInputData"></param>
        /// <returns></returns>
        private bool SetSeqInputDataPrm(uint componentId, ObservableCollection<ItemSensorData> ItemsResData, ObservableCollection<ItemSequenceData> ItemsSeqInputData)
        {
            bool result = false;

            int chkMasterNo = m_NodeAddressList.Count(x => x.MasterNo > 1);
            int i = 0;
            // j counts the items of the current component in collection order, so the k-th
            // matching item fills val[k] instead of being placed by a number field.
            int j = 0;
            foreach (uint compId in m_CompList)
            {
                // These items are not sorted, so their order in ItemsSeqInputData decides which
                // parameter word each one fills.
                var seItems = ItemsSeqInputData.Where(x => x.CompornentId == compId);

                ItemParameterServoValue[] val = ListSeqInValInfo[i];
                UInt32[] id = new UInt32[val.Count()];
                for (int k = 0; k < val.Count(); k++)
                {
                    id[k] = val[k].ParamID;
                }

                foreach (ItemSequenceData item in seItems)
                {
                    //未選択はゼロ設定
                    if (item.SelectVal == 0)
                    {
                        // An item with no selection still uses up a word, which it clears to 0, so
                        // the items that follow keep their positions.
                        val[j].Value = 0;
                        j++;
                        continue;
                    }

                    uint encodVal = val[j].Value;
                    // The start bit and the selected value go into separate nibble fields of the
                    // same word; the selected value is applied second, on the result of the first
                    // call.
                    encodVal = SigmaLinkIICommon.SET_nibbleValue(val[j].Value, 2, 2, item.StartBit);    //ビット開始位置
                    encodVal = SigmaLinkIICommon.SET_nibbleValue(encodVal, 2, 0, item.SelectVal);       //選択値

                    val[j].Value = encodVal;
                    j++;
                }

                // j is reset before the next component so that its first item maps to word 0
                // again.
                j = 0;

                if (WriteServoValue(compId, id, ref val, false) != 1)
                {
                    return result;
                }
                i++;
            }

            result = true;
            return result;
        }
        #endregion

        #region シーケンス
        /// <summary>
        /// シーケンス信号（出力）選択設定
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="ItemsCmdData"></param>
        /// <param name="ItemsSeqOutputData"></param>
        /// <returns></returns>
        private bool SetSeqOutputDataPrm(uint componentId, ObservableCollection<ItemSensorData> ItemsCmdData, ObservableCollection<ItemSequenceData> ItemsSeqOutputData)
        {
            bool result = false;

            int chkMasterNo = m_NodeAddressList.Count(x => x.MasterNo > 1);
            int i = 0;
            int j = 0;
            foreach (uint compId in m_CompList)
            {
                // This mirrors the input path, using ItemsSeqOutputData and ListSeqOutValInfo,
                // with words assigned by position in collection order.
                var seItems = ItemsSeqOutputData.Where(x => x.CompornentId == compId);

                ItemParameterServoValue[] val = ListSeqOutValInfo[i];
                UInt32[] id = new UInt32[val.Count()];
                for (int k = 0; k < val.Count(); k++)
                {
                    id[k] = val[k].ParamID;
                }

                foreach (ItemSequenceData item in seItems)
                {
                    //未選択はゼロ設定
                    if (item.SelectVal == 0)
                    {
                        val[j].Value = 0;
                        j++;
                        continue;
                    }

                    uint encodVal = val[j].Value;

                    encodVal = SigmaLinkIICommon.SET_nibbleValue(val[j].Value, 2, 2, item.StartBit);    //ビット開始位置
                    encodVal = SigmaLinkIICommon.SET_nibbleValue(encodVal, 2, 0, item.SelectVal);       //選択値

                    val[j].Value = encodVal;
                    j++;
                }

                // The position counter restarts at 0 for each component's array.
                j = 0;

                if (WriteServoValue(compId, id, ref val, false) != 1)
                {
                    return result;
                }
                i++;
            }

            result = true;
            return result;
        }
        #endregion

        #region 入力信号
        /// <summary>
        /// 入力信号取込設定
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="useFlg"></param>
        /// <returns></returns>
        private bool SetUseInputSignal(uint componentId, bool useFlg)
        {
            bool result = false;

            // Unlike the Set…Prm methods, this works on one component and reads the current values
            // first, so only the edited nibble changes.
            UInt32[] id = new UInt32[PrmInptSgnlInfo.Count()];
            for (int i = 0; i < PrmInptSgnlInfo.Count(); i++)
            {
                id[i] = PrmInptSgnlInfo[i].id;
            }

            ItemParameterServoValue[] val = new ItemParameterServoValue[PrmInptSgnlInfo.Count()];
            for (int i = 0; i < PrmInptSgnlInfo.Count(); i++)
            {
                val[i] = new ItemParameterServoValue();
            }

            // A read failure returns false before anything is written.
            if (ReadServoValue(componentId, id, ref val) != 1)
            {
                return result;
            }

            // With no parameter IDs there is nothing to edit, and the method returns false without
            // writing.
            if (val.Count() > 0)
            {
                // The capture flag is encoded as 2 for use and 1 for no use, never 0.
                uint getVal = 1;
                //使用する場合は、2(ON）、しない場合は1(OFF）
                if (useFlg)
                {
                    getVal = 2;
                }
                
                uint appVal = val[0].Value;
                // Only the lowest nibble of the first word is replaced; the rest of that word and
                // any other words are written back as read.
                appVal = SigmaLinkIICommon.SET_nibbleValue(appVal, 1, 0, getVal);
                val[0].Value = appVal;

                if (WriteServoValue(componentId, id, ref val, false) != 1)
                {
                    return result;
                }
                result = true;
            }
            return result;
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 軸コンポーネントIDの設定
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        public void SetAxisCompID(uint axisCompID)
        {
            this.m_AxisCompID = axisCompID;
        }

        /// <summary>
        /// ノード情報取得
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="listNode"></param>
        public void UpdateNodeInfo(uint componentId, ref ObservableCollection<ItemServoNodeInfo> listNode)
        {
            // The caller's collection is passed by reference, so GetNodeInfo can refill it or
            // replace it.
            this.GetNodeInfo(componentId, ref listNode);
        }

        public String GetMasterName(UInt32 masterNo)
        {
            return this.GetMasterNm(masterNo, true);
        }

        /// <summary>
        /// エンコーダ信号設定MPlinkの制限チェック
        /// </summary>
        /// <returns></returns>
        public bool ChkEncoderFuncEnable()
        {
            bool result = false;

            if (m_NodeAddressList == null)
            {
                return result;
            }
            if (m_NodeAddressList.Count == 0)
            {
                return result;
            }

            // An empty or null node list disables the feature; otherwise each of the two blocks
            // below can enable it on its own.
            int mCount = m_NodeAddressList.Count(x => x.NodeFormat == (uint)SIGMALINKII_NODEFORMAT.YS_SIGMALINKII_NODEFORMAT_MPLINK);
            if (mCount > 0)
            {
                // The component count under the axis's parent decides the rule: with more than one
                // component the feature is allowed outright.
                uint aCompID = _componentService.GetComponentParentID(m_AxisCompID);
                var compList = _componentService.GetComponentList(aCompID);
                var sCount = m_NodeAddressList.Count(x => x.NodeFormat == (uint)SIGMALINKII_NODEFORMAT.YS_SIGMALINKII_NODEFORMAT_GATEWAY);
                if (compList.Count == 1)
                {
                    // This node exists, since the count above is nonzero; with a single component
                    // it enables the feature only if it is not at MPLINKADDRESS1 or any gateway
                    // node is present.
                    var ad = m_NodeAddressList.FirstOrDefault(x => x.NodeFormat == (uint)SIGMALINKII_NODEFORMAT.YS_SIGMALINKII_NODEFORMAT_MPLINK);

                    //最初から使用する場合
                    if (ad.NodeAddress != (uint)SIGMALINKII_MPLINKADDRESS.YS_SIGMALINKII_MPLINKADDRESS1 || sCount > 0)
                    {
                        result = true;
                    }
                }
                else
                {
                    // A component list of size 0 also lands here and enables the feature.
                    result = true;
                }
            }

            // Nodes with format NONE go through the same rule, so a single component whose first
            // NONE node is at MPLINKADDRESS1 and has no gateway is not enabled by this block.
            int mgCount = m_NodeAddressList.Count(x => x.NodeFormat == (uint)SIGMALINKII_NODEFORMAT.YS_SIGMALINKII_NODEFORMAT_NONE);
            //SigmaLinkIIでメモリMPLinkを使えるようにする。
            if (mgCount > 0)
            {
                uint aCompID = _componentService.GetComponentParentID(m_AxisCompID);
                var compList = _componentService.GetComponentList(aCompID);
                var sCount = m_NodeAddressList.Count(x => x.NodeFormat == (uint)SIGMALINKII_NODEFORMAT.YS_SIGMALINKII_NODEFORMAT_GATEWAY);
                if (compList.Count == 1)
                {
                    var ad = m_NodeAddressList.FirstOrDefault(x => x.NodeFormat == (uint)SIGMALINKII_NODEFORMAT.YS_SIGMALINKII_NODEFORMAT_NONE);

                    //最初から使用する場合
                    if (ad.NodeAddress != (uint)SIGMALINKII_MPLINKADDRESS.YS_SIGMALINKII_MPLINKADDRESS1 || sCount > 0)
                    {
                        result = true;
                    }
                }
                else
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// センサ選択設定MPlinkの制限チェック
        /// </summary>
        /// <returns></returns>
        public bool ChkSensorFuncEnable()
        {
            bool result = false;

            if (m_NodeAddressList == null)
            {
                return result;
            }
            if (m_NodeAddressList.Count == 0)
            {
                return result;
            }

            // Sensor selection is available only when at least one gateway-format node is in the
            // list.
            int mgCount = m_NodeAddressList.Count(x => x.NodeFormat == (uint)SIGMALINKII_NODEFORMAT.YS_SIGMALINKII_NODEFORMAT_GATEWAY);
            if (mgCount > 0)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// ノードアドレス判定
        /// </summary>
        /// <param name="Master"></param>
        /// <param name="enValList"></param>
        /// <returns></returns>
        bool GetNodeAddress(uint[] Master, List<NodeAddressItem> enValList)
        {
            bool result = false;

            // compList is indexed by the position in Master, so it must have at least as many
            // entries as Master.
            uint aCompID = _componentService.GetComponentParentID(m_AxisCompID);
            var compList = _componentService.GetComponentList(aCompID);

            // A failed node-count read for any master returns at once, and nodes added for earlier
            // masters stay in m_NodeAddressList.
            for (uint i = 0; i < Master.Count(); i++)
            {
                uint mas = Master[i];
                UInt64 nodeNo = 0;
                if (GetNodeNumber(m_AxisCompID, mas, ref nodeNo) != true)
                {
                    return result;
                }

                // Node numbers are 1-based, from 1 up to the count reported for this master.
                for (uint j = 1; j <= nodeNo; j++)
                {

                    EvlavanServoSIGMALINKII_INFO_NODE nodeInfo = new EvlavanServoSIGMALINKII_INFO_NODE();

                    // A failed info read is not skipped: the node can still be added, and its
                    // result is passed on to the hub type check.
                    bool res = GetSigmaLinkIINodeInfo(m_AxisCompID, mas, j, ref nodeInfo);

                    uint mastTmp = mas;
                    // With a single component, entries in enValList are matched with master 0
                    // rather than the real master number.
                    if (compList.Count() == 1)
                    {
                        mastTmp = 0;
                    }

                    // A node is added only when exactly one entry in enValList matches it; none or
                    // duplicates skip it.
                    if (enValList.Count(x => x.MasterNo == mastTmp && x.NodeAddress == nodeInfo.node_address) == 1)
                    {
                        NodeAddressItem addr = new NodeAddressItem();
                        // The stored MasterNo is the real master even when matching used 0, so
                        // later lookups by master see the real number.
                        addr.ComponentID = compList[(int)i];
                        addr.MasterNo = mas;
                        // NodeAddress is filled from slv_node_address and NodeFormat from
                        // slv_node_format; code that reads these fields depends on this
                        // assignment.
                        addr.NodeAddress = nodeInfo.slv_node_address;
                        addr.NodeFormat = nodeInfo.slv_node_format;

                        int tmpType = 0;
                        bool hitFlg = false;
                        // The hub type is worked out only for gateway-format nodes; every other
                        // node keeps hub type 0.
                        ChkNodeFormat(addr.NodeFormat, (uint)SIGMALINKII_NODEFORMAT.YS_SIGMALINKII_NODEFORMAT_GATEWAY, ref hitFlg);
                        if (hitFlg)
                        {
                            ChkHubType(nodeInfo.slv_node_vendor_id, nodeInfo.slv_node_product_id, res, ref tmpType);
                        }
                        addr.HubType = tmpType;

                        // Entries are appended without clearing, so the list holds whatever was
                        // there before plus these nodes.
                        m_NodeAddressList.Add(addr);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// MIO8610のハブ種別チェック
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="mastVal"></param>
        /// <param name="addrVal"></param>
        /// <param name="hubType"></param>
        private void GetHubType(uint compId, uint mastVal, uint addrVal, ref int hubType)
        {
            // The lookup matches on master and address when any node sits on a master above 1 or a
            // master is given; otherwise it matches on the address alone.
            if (m_NodeAddressList.Count(x => x.MasterNo > 1) > 0 || mastVal > 0)
            {
                var item = m_NodeAddressList.FirstOrDefault(x => x.MasterNo == mastVal && x.NodeAddress == addrVal);

                if (item != null)
                {
                    hubType = item.HubType;
                }
            }
            else
            {
                // If no entry matches, hubType keeps the value the caller passed in.
                var item = m_NodeAddressList.FirstOrDefault(x => x.NodeAddress == addrVal);
                if (item != null)
                {
                    hubType = item.HubType;
                }
            }
            return;
        }

        /// <summary>
        /// MIO8610のハブ種別チェック
        /// </summary>
        /// <param name="vendorId"></param>
        /// <param name="productId"></param>
        /// <param name="result"></param>
        public void ChkHubType(uint vendorId, uint productId, bool result, ref int hubType)
        {
            // A failed node-info read is reported as hub type 1, the same value as the implicit
            // hub products.
            if (result == false)
            {
                hubType = 1;
                return;
            }

            // Any vendor ID other than 0 gives hub type 0, as does a product ID not named below.
            hubType = 0;

            //暗黙的型Hub
            if (vendorId == 0)
            {
                // For example, vendor 0 with product 0x02410001 gives 1.
                if (productId == 0x02410000 || productId == 0x02410001)
                {
                    hubType = 1;
                }
            }
            
            //明示的型Hub
            if (vendorId == 0)
            {
                // For example, vendor 0 with product 0x02418000 gives 2.
                if (productId == 0x02410100 || productId == 0x02410101 || productId == 0x02418000)
                {
                    hubType = 2;
                }
            }
        }

        /// <summary>
        /// SigmaLinkIIの制限チェック
        /// </summary>
        public bool ChkSigmaLINK2Enable()
        {
            bool result = true;

            // The result becomes false only when an unsupported-format node and a flame-sensor
            // device are both present, and the two counts need not refer to the same node.
            int sCount = m_NodeAddressList.Count(x => x.NodeFormat == (uint)SIGMALINKII_NODEFORMAT.YS_SIGMALINKII_NODEFORMAT_UNSUPPORTED);
            if (sCount > 0)
            {
                int MFCount = m_NodeAddressList.Count(x => x.NodeDeviceType == (uint)SIGMALINKII_NODEDEVICETYPE.YS_SIGMALINKII_NODEDEVICETYPE_FLAMESENSOR);
                if (MFCount > 0)
                {
                    // With both present, m_Version 4 or less disables the feature and 5 or more
                    // keeps it enabled.
                    result = m_Version <= 4 ? false : true;
                }
            }

            return result;
        }

        /// <summary>
        /// サーボノード情報の一致チェック
        /// </summary>
        /// <param name="componentId"></param>
        public bool CheckServoNode(uint componentId, ref bool IsBoosterUnit)
        {
            IsBoosterUnit = false;
            bool result = false;
            ItemServoNodeInfo node = new ItemServoNodeInfo();

            // The node list is replaced with an empty list here, so the feature checks see no
            // nodes until GetNodeAddress fills it again.
            m_NodeAddressList = new List<NodeAddressItem>();

            uint aCompID = _componentService.GetComponentParentID(componentId);
            var compList = _componentService.GetComponentList(aCompID);
            // Master numbers run from 1 to the number of components under the parent of
            // componentId.
            for (uint i = 1; i <= compList.Count(); i++)
            {
                UInt64 nodeNo = 0;
                if (GetNodeNumber(componentId, i, ref nodeNo) != true)
                {
                    return false;
                }

                UInt64 errNo = 0;
                // The alarm read's result is not checked, and it does not stop the scan.
                GetComNodeAlarm(componentId, i, ref errNo);
                uint comNodeAlarm = 0;
                UInt32.TryParse(errNo.ToString(), out comNodeAlarm);
                
                for (uint j = 1; j <= nodeNo; j++)
                {
                    UInt64 format = 0;
                    if (GetNodeFormat(componentId, i, j, ref format) != true)
                    {
                        return false;
                    }

                    UInt64 dType = 0;
                    if (GetNodeDeviceType(componentId, i, j, ref dType) != true)
                    {
                        return false;
                    }
                    uint tmpFormat = 0;

                    if (AdjustNodeFormat((uint)format, ref tmpFormat) != true)
                    {
                        return false;
                    }

                    // A booster is an unsupported node format (after AdjustNodeFormat) together
                    // with the booster device type; a read failure on a later node returns false
                    // while leaving the flag as already set.
                    if (tmpFormat == (uint)SIGMALINKII_NODEFORMAT.YS_SIGMALINKII_NODEFORMAT_UNSUPPORTED && dType == (ulong)SIGMALINKII_NODEDEVICETYPE.YS_SIGMALINKII_NODEDEVICETYPE_BOOSTER)
                    {
                        IsBoosterUnit = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// エンコーダ設定の保存処理
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="ItemsSemiEncoder"></param>
        /// <param name="ItemsFullEncoder"></param>
        /// <returns></returns>
        public bool WriteEncoderPrm(uint componentId, ObservableCollection<ItemEncoderData> ItemsSemiEncoder, ObservableCollection<ItemEncoderData> ItemsFullEncoder)
        {
            bool result = false;

            // Both collections are passed through; any component's write failure makes the save
            // report false.
            if (!SetEncoderPrm(componentId, ItemsSemiEncoder, ItemsFullEncoder))
            {
                return result;
            }

            result = true;
            return result;
        }

        /// <summary>
        /// MplinkX巡回動作
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        public bool ExecuteSoftwareReset(uint componentId)
        {
            bool result = false;

            // SResetServo's result is passed straight through as success or failure.
            if (!SResetServo(componentId))
            {
                return result;
            }

            result = true;
            return result;
        }
        

        /// <summary>
        /// MplinkXの復旧の制御
        /// </summary>
        /// <param name="compList"></param>
        /// <returns></returns>
        public bool ExecuteMPlinkReset(List<uint> compList)
        {
            bool result = false;

            // The whole component list goes to MPlinkReset in one call rather than one component
            // at a time.
            if (!MPlinkReset(compList))
            {
                return result;
            }

            result = true;
            return result;
        }

        /// <summary>
        /// センサ選択の保存処理
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="ItemsResData"></param>
        /// <param name="ItemsCmdData"></param>
        /// <returns></returns>
        public bool SaveSensorSelectData(uint componentId, ObservableCollection<ItemSensorData> ItemsResData, ObservableCollection<ItemSensorData> ItemsCmdData)
        {
            bool result = false;

            // Response selections are written first; if they fail, the command selections are not
            // attempted.
            if (!SetResDataPrm(componentId, ItemsResData))
            {
                return result;
            }

            // When IsCommandDataEnabled is false, the command selections are skipped and the save
            // counts as successful after the response write alone.
            if (IsCommandDataEnabled && !SetCmdDataPrm(componentId, ItemsCmdData))
            {
                return result;
            }

            result = true;
            return result;
        }

        #endregion

        #endregion
    }
}
