/*
 * Builds the row collections behind the SigmaLink II command, sequence-input, sequence-output and
 * master-status grids by unpacking the per-axis packed parameter values into combo-box lists and
 * their selections. The refresh calls (UpdateListCmdValInfo, UpdateListResValInfo,
 * UpdateListSeqInValInfo, UpdateListSeqOutValInfo) must succeed first: the arrays they fill are
 * indexed by axisCntr in the same order as m_CompList, so each component's position selects its
 * value array. Combo ids for nodes pack a master number and a node address as master *
 * ID_BASE_100000 + node. GetResPrmCmbList reverses that packing later, when a node is chosen, to
 * rebuild the parameter list. A value with no matching entry becomes an extra "unknown" entry and
 * is kept in UnknownCmb so it can be offered again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SigmaLinkII.DataItem;

namespace NorroBex.Modules.SigmaLinkII.Models
{
    /// <summary>
    /// Defines sigmalinkII data and method 
    /// </summary>
    public partial class SigmaLinkIIDataModel : IDisposable
    {
        /// <summary>
        /// Get CommandInputBit Information
        /// </summary>
        /// <param name="componentId">componentId</param>
        /// <param name="bCmdRet">The function return value</param>
        /// <returns>Error code information</returns>
        public ObservableCollection<ItemSensorData> GetCmdDataInfo(uint componentId, ref bool bCmdRet)
        {
            ObservableCollection<ItemSensorData> itemsCommand = new ObservableCollection<ItemSensorData>();
            string sAxisName = string.Empty;

            int axisCntr = 0;
            bool infoRetRes = false;

            int hubCnt = 0;

            // updataFlg is false while the rows are being rebuilt and is set true again only after
            // the whole collection is built.
            updataFlg = false;

            // A non-zero count means at least one node sits on a second or later master, which
            // switches node ids and labels to the master-qualified form below.
            int sumHubCnt = m_NodeAddressList.Count(x => x.MasterNo > 1);

            // On failure bCmdRet is set false and infoRetRes makes every row keep zero data, node
            // and master values. On success bCmdRet is never written, so the caller's initial
            // value stands.
            if (!UpdateListCmdValInfo())
            {
                infoRetRes = true;
                bCmdRet = false;
            }

            foreach (uint compId in m_CompList)
            {
                // Each component gets four command rows, and count indexes the matching entry of
                // that axis's value array.
                for (int count = 0; count < 4; count++)
                {
                    ItemSensorData items = new ItemSensorData();
                    hubCnt = 0;
                    items.ServoId = m_ServoId;
                    items.CompornentId = compId;

                    sAxisName = string.Empty;
                    if (GetAxisName(compId, ref sAxisName))
                    {
                        items.AxisName = sAxisName;
                    }
                    items.No = (uint)count + 1;
                    items.UnknownCmb = null;

                    // The row label is the COMMAND resource text with the one-based row number
                    // filled in.
                    items.DataName = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_SLII_COMMAND"), items.No);
                    //Data Processing
                    uint resValueBit = 0;
                    uint nodeNoBit = 0;
                    uint masterNoBit = 0;
                    if (!infoRetRes)
                    {
                        // Each packed value holds the data word in bits 0–15, the node number in
                        // bits 16–23 and a zero-based master number in bits 24–27, read with the
                        // width and offset given to GET_bitValue.
                        ItemParameterServoValue[] infoValue = ListCmdValInfo[axisCntr];
                        //data
                        resValueBit = SigmaLinkIICommon.GET_bitValue(infoValue[count].Value, 16, 0);
                        //nodeNo
                        nodeNoBit = SigmaLinkIICommon.GET_bitValue(infoValue[count].Value, 8, 16);
                        //master No
                        masterNoBit = SigmaLinkIICommon.GET_bitValue(infoValue[count].Value, 4, 24);

                    }

                    List<ItemComboInfo> nodeList = new List<ItemComboInfo>();

                    // Candidate nodes are listed only when some node has format 0x20 and hub type
                    // 1. Otherwise the list holds a single Id 0 "no sensor" entry.
                    if (m_NodeAddressList.Count(x => x.NodeFormat == 0x20 && x.HubType == 0x1) > 0)
                    {
                        nodeList = GetNoDataCombo();

                        foreach (NodeAddressItem node in m_NodeAddressList)
                        {
                            bool retFlg = false;
                            // ChkNodeFormat sets retFlg for nodes of format 0x20, and all other
                            // nodes are skipped.
                            ChkNodeFormat(node.NodeFormat, 0x20, ref retFlg);

                            //　NodeIndexがSLII(0x20)の場合
                            if (retFlg == true)
                            {
                                int chkRet=0;
                                uint ComboId = 0;

                                // Without multi-master nodes the hub is looked up on master 1.
                                // Otherwise the node's own one-based MasterNo is used.
                                uint ms = 1;
                                if (sumHubCnt > 0)
                                {
                                    ms = node.MasterNo;
                                }

                                // Only nodes whose hub type comes back as 1 are added as
                                // selectable command targets.
                                GetHubType(compId, ms, node.NodeAddress, ref chkRet);

                                if (chkRet == 1)
                                {                                    
                                    ComboId += node.NodeAddress;
                                    string ComboImage = string.Empty;
                                    if (sumHubCnt > 0)
                                    {
                                        // MasterNo is one-based while the packed master field is
                                        // zero-based, so subtracting one makes this id equal the
                                        // selectId decoded below. For example, a node on MasterNo
                                        // 2 at address 0x10 gets ID_BASE_100000 + 0x10, the same
                                        // id as a value whose master bits are 1 and node bits are
                                        // 0x10.
                                        ComboId += (node.MasterNo-1) * ID_BASE_100000;
                                        ComboImage = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_MST_NODE"), GetMasterNm(node.MasterNo), string.Format("0x{0:x2}", node.NodeAddress));
                                    }
                                    else
                                    {
                                        ComboImage = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_NODE"), string.Format("0x{0:x2}", node.NodeAddress));
                                    }
                                    
                                    nodeList.Add(new ItemComboInfo { Id = ComboId, Name = ComboImage, No=count});

                                    if (chkRet == 1)
                                    {
                                        hubCnt++;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        nodeList.Add(new ItemComboInfo { Id = 0, Name = @_resourceService.GetResourceString(@_resxName, "COMBO_NO_SENSOR"), No = count });
                    }

                    items.NodeItem = nodeList;
                    // Rebuilds the id the stored value refers to, using the same packing as the
                    // node entries, so the current target can be found in the list.
                    uint selectId = masterNoBit * ID_BASE_100000 + nodeNoBit;
                    // A missing id or a match with a null Name is treated as not registered.
                    ItemComboInfo selItem = nodeList.FirstOrDefault(x => x.Id == selectId);

                    //　No Registerdかどうか
                    if (selItem == null)
                    {
                         // The label uses the master-qualified form (master name plus "-0x" and
                         // the two-digit node) when multi-master nodes exist or the value itself
                         // names a non-zero master.
                         if (sumHubCnt > 0 || masterNoBit > 0)
                        {
                            // A list with a single entry, such as the lone "no sensor"
                            // placeholder, is swapped for a fresh GetNoDataCombo list before the
                            // unknown node is appended.
                            if (items.NodeItem.Count == 1)
                            {
                                items.NodeItem = GetNoDataCombo();
                            }
                            items.NodeItem.Add(new ItemComboInfo { Id = selectId, Name = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_NODE_UNKNOWN"), GetMasterNm(masterNoBit+1) + string.Format("-0x{0:x2}", nodeNoBit)) });
                        }
                        else
                        {
                            if (items.NodeItem.Count == 1)
                            {
                                items.NodeItem = GetNoDataCombo();
                            }
                            items.NodeItem.Add(new ItemComboInfo { Id = selectId, Name = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_NODE_UNKNOWN"), string.Format("0x{0:x2}", nodeNoBit)) });
                        }

                        // LastOrDefault picks the entry just appended, not an earlier nameless
                        // entry that may share the same id.
                        selItem = items.NodeItem.LastOrDefault(x => x.Id == selectId);
                        items.SelectNodeItem = selItem;
                    }
                    else if (selItem.Name == null)
                    {

                        // A matching entry without a name is handled exactly like a missing one: a
                        // labelled unknown entry is appended and selected instead.
                        if (sumHubCnt > 0 || masterNoBit > 0)
                        {
                            if (items.NodeItem.Count == 1)
                            {
                                items.NodeItem = GetNoDataCombo();
                            }
                            items.NodeItem.Add(new ItemComboInfo { Id = selectId, Name = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_NODE_UNKNOWN"), GetMasterNm(masterNoBit + 1) + string.Format("-0x{0:x2}", nodeNoBit)) });
                        }
                        else
                        {
                            if (items.NodeItem.Count == 1)
                            {
                                items.NodeItem = GetNoDataCombo();
                            }
                            items.NodeItem.Add(new ItemComboInfo { Id = selectId, Name = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_NODE_UNKNOWN"), string.Format("0x{0:x2}", nodeNoBit)) });
                        }

                        selItem = items.NodeItem.LastOrDefault(x => x.Id == selectId);
                        items.SelectNodeItem = selItem;
                    }
                    else
                    {
                        items.SelectNodeItem = selItem;
                    }

                    // Every branch above has set SelectNodeItem, so its id becomes the row's node
                    // value.
                    items.SelectNodeVal = items.SelectNodeItem.Id;
                    items.IsVisibilityNodeCbx = System.Windows.Visibility.Visible;

                    int resRet=0;
                    // The parameter list depends on the hub type of the node the value points to
                    // (master field plus one): type 1 gets the digital-hub command list and type 2
                    // the analog-hub command list.
                    GetHubType(compId, masterNoBit + 1, nodeNoBit, ref resRet);

                    switch (resRet)
                    {
                        case 1:
                            items.PrmItem = GetCmdDigitalSensorHubCombo();
                            break;
                        case 2:
                            items.PrmItem = GetCmdAnalogSensorHubCombo();
                            break;
                        default:
                            // The "no sensor" list is used only when nothing is configured: a
                            // single node entry, node value 0 and data 0. Any other unknown hub
                            // gets the no-data list, and its first entry is preselected.
                            if (items.NodeItem.Count == 1 && items.SelectNodeVal == 0 && resValueBit == 0)
                            {
                                items.PrmItem = GetNoSensorCombo();
                            }
                            else
                            {
                                items.PrmItem = GetNoDataCombo();
                            }

                            items.SelectPrmItem = items.PrmItem.FirstOrDefault();
                            break;
                    }

                    // When a node or data value is present, the data word is looked up among the
                    // parameter entries. A value not in the list is appended as a four-digit hex
                    // "PARAMETER_XXXXH" entry so it can still be shown.
                    if(items.SelectNodeVal != 0 || resValueBit != 0)
                    {
                        selectId = resValueBit;
                        selItem = items.PrmItem.FirstOrDefault(x => x.Id == selectId);
                        //　No Registerdかどうか
                        if (selItem == null)
                        {
                            // A list consisting only of an Id 0 placeholder is replaced by
                            // GetNoDataCombo before the unknown value is appended.
                            if (items.PrmItem.Count == 1 && items.PrmItem[0].Id == 0)
                            {
                                items.PrmItem = GetNoDataCombo();
                            }
                            items.PrmItem.Add(new ItemComboInfo { Id = selectId, Name = string.Format(@_resourceService.GetResourceString(@_resxName, "PARAMETER_XXXXH"), string.Format("0x{0:x4}", resValueBit)) });
                            selItem = items.PrmItem.LastOrDefault(x => x.Id == selectId);

                            // Records the appended entry under the same master/node key.
                            // GetResPrmCmbList can then re-add it when this node is selected
                            // again, since the hub-type lists do not contain it.
                            ItemAddCombo addCmb = new ItemAddCombo();
                            addCmb.AddCmb = selItem;
                            addCmb.KeyAddr = masterNoBit * ID_BASE_100000 + nodeNoBit;
                            items.UnknownCmb = addCmb;
                            
                            items.SelectPrmItem = selItem;
                        }
                        else
                        {
                            items.SelectPrmItem = selItem;
                        }
                    }

                    items.SelectPrmVal = items.SelectPrmItem.Id;
                    items.IsVisibilityPrmCbx = System.Windows.Visibility.Visible;

                    // Rows start as unmodified, so only later edits mark them.
                    items.ModifyFlg = false;

                    itemsCommand.Add(items);
                }
                axisCntr++;
            }
            axisCntr = 0;
            // axisCntr has advanced once per component, keeping it aligned with the per-axis value
            // arrays.
            updataFlg = true;
            return itemsCommand;
        }

        /// <summary>
        /// Get SequenceInput Bit Information
        /// </summary>
        /// <param name="componentId">componentId</param>
        /// <param name="bSeqRet">The function return value</param>
        /// <returns>information</returns>
        public ObservableCollection<ItemSequenceData> GetSeqInputInfo(uint componentId, ref bool bSeqRet)
        {
            ObservableCollection<ItemSequenceData> itemsSeqInput = new ObservableCollection<ItemSequenceData>();
            string sAxisName = string.Empty;

            int axisCntr = 0;
            bool infoRetRes = false;

            // Both the response list and the sequence-input list must refresh. If either fails,
            // bSeqRet is set false and all rows fall back to zero values and the default combo.
            if (!UpdateListResValInfo())
            {
                infoRetRes = true;
                bSeqRet = false;
            }

            if (!UpdateListSeqInValInfo())
            {
                infoRetRes = true;
                bSeqRet = false;
            }

            foreach (uint compId in m_CompList)
            {
                // Each component gets two sequence-input rows, labelled with GRID_SEQ_INPUT1 and
                // GRID_SEQ_INPUT2.
                for (int count = 0; count < 2; count++)
                {
                    ItemSequenceData items = new ItemSequenceData();
                    items.ServoId = m_ServoId;
                    items.CompornentId = compId;

                    sAxisName = string.Empty;
                    if (GetAxisName(compId, ref sAxisName))
                    {
                        items.AxisName = sAxisName;
                    }
                    items.No = (uint)count + 1;
                    items.Name = @_resourceService.GetResourceString(@_resxName, "GRID_SEQ_INPUT" + (count+1).ToString());

                    //Data Processing
                    ItemParameterServoValue[] infoValue = null;
                    uint resVal = 0;
                    uint notchVal = 0;
                    if (!infoRetRes)
                    {
                        infoValue = ListSeqInValInfo[axisCntr];
                        // Two fields are read with the nibble helper: the one at position 0 holds
                        // the selected response number, and the one at position 2 is kept as
                        // notchVal for unknown entries.
                        resVal = SigmaLinkIICommon.GET_nibbleValue(infoValue[count].Value, 2, 0);
                        notchVal = SigmaLinkIICommon.GET_nibbleValue(infoValue[count].Value, 2, 2);
                    }

                    List<ItemComboInfo> equipList = new List<ItemComboInfo>();
                    equipList = GetNoDataCombo();

                    if (!infoRetRes)
                    {
                        // The offered inputs come from this axis's response values, not from the
                        // sequence-input values just read.
                        ItemParameterServoValue[] resInfoValue = ListResValInfo[axisCntr];

                        uint resInfoValueCnt = 0;
                        foreach (ItemParameterServoValue itemValue in resInfoValue)
                        {
                            //data
                            uint resData = SigmaLinkIICommon.GET_bitValue(itemValue.Value, 16, 0);
                            //nodeNo
                            uint nodeNo = SigmaLinkIICommon.GET_bitValue(itemValue.Value, 8, 16);
                            //master No
                            uint mstNo = SigmaLinkIICommon.GET_bitValue(itemValue.Value, 4, 24);

                            int chkHub = 0;
                            GetHubType(compId, mstNo + 1, nodeNo, ref chkHub);

                            // A response is offered only when its target node has hub type 1 and
                            // its data word is 0x8120. Its entry gets No 0x8, which later becomes
                            // StartBit.
                            if (chkHub == 1 && resData == 0x8120)
                            {
                            
                                uint Id = 0;
                                string ComboImage = string.Empty;
                                Id = resInfoValueCnt + 1;
                                ComboImage = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_SLII_RESPONSE"), resInfoValueCnt + 1);
                                equipList.Add(new ItemComboInfo { Id = Id, Name = ComboImage, No = 0x8 });
                            }
                            // The counter advances for every response, matched or not, so an
                            // entry's Id is the response's one-based position. For example, if
                            // only the third response matches, it is offered as Id 3.
                            resInfoValueCnt++;
                        }
                    }

                    // If no response matched, the whole list becomes a single Id 0 "select sensor"
                    // entry.
                    if (equipList.Count() < 2)
                    {
                        equipList = new List<ItemComboInfo>();
                        equipList.Add(new ItemComboInfo { Id = 0, Name = @_resourceService.GetResourceString(@_resxName, "COMBO_SENSOR_SELECT") });
                    }

                    items.Item = equipList;
                    // The selection is found by matching the stored response number against entry
                    // ids.
                    ItemComboInfo selItem = equipList.FirstOrDefault(x => x.Id == resVal);
                    if (selItem != null)
                    {
                        //　No Registerdかどうか
                        if (selItem.Name == null)
                        {
                            if (items.Item.Count() < 2)
                            {
                                items.Item = GetNoDataCombo();
                            }
                            // An unknown selection is appended labelled with its raw number, and
                            // notchVal is stored in No.
                            items.Item.Add(new ItemComboInfo { Id = resVal, Name = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_NODE_UNKNOWN"), resVal), No = (int) notchVal});
                            items.SelectItem = items.Item.LastOrDefault(x => x.Id == resVal);
                        }
                        else
                        {
                            items.SelectItem = selItem;
                            // StartBit is copied only from a recognised, named entry, so unknown
                            // selections leave it unset.
                            items.StartBit = (uint)selItem.No;
                        }
                    }
                    else
                    {
                        // A stored number with no entry is kept visible by appending it, after
                        // replacing a single-entry placeholder list with GetNoDataCombo.
                        if (items.Item.Count() < 2)
                        {
                            items.Item = GetNoDataCombo();
                        }
                        items.Item.Add(new ItemComboInfo { Id = resVal, Name = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_NODE_UNKNOWN"), resVal), No = (int)notchVal });
                        items.SelectItem = items.Item.LastOrDefault(x => x.Id == resVal);
                    }

                    items.SelectVal = items.SelectItem.Id;
                    items.IsVisibilityCbx = System.Windows.Visibility.Visible;

                    items.ModifyFlg = false;

                    itemsSeqInput.Add(items);
                }
                axisCntr++;
            }
            axisCntr = 0;

            return itemsSeqInput;
        }

        /// <summary>
        /// Get SequenceOutput Bit Information
        /// </summary>
        /// <param name="componentId">componentId</param>
        /// <param name="bSeqOutRet">The function return value</param>
        /// <returns>information</returns>
        public ObservableCollection<ItemSequenceData> GetSeqOutputInfo(uint componentId, ref bool bSeqOutRet)
        {
            ObservableCollection<ItemSequenceData> itemsSeqOutput = new ObservableCollection<ItemSequenceData>();
            string sAxisName = string.Empty;

            int axisCntr = 0;
            bool infoRetRes = false;

            // Sequence outputs are picked from the command values, so both the command list and
            // the sequence-output list must refresh. Either failure sets bSeqOutRet false.
            if (!UpdateListCmdValInfo())
            {
                infoRetRes = true;
                bSeqOutRet = false;
            }

            if (!UpdateListSeqOutValInfo())
            {
                infoRetRes = true;
                bSeqOutRet = false;
            }

            foreach (uint compId in m_CompList)
            {
                // Only one sequence-output row is built per component.
                for (int count = 0; count < 1; count++)
                {
                    ItemSequenceData items = new ItemSequenceData();
                    items.ServoId = m_ServoId;
                    items.CompornentId = compId;

                    sAxisName = string.Empty;
                    if (GetAxisName(compId, ref sAxisName))
                    {
                        items.AxisName = sAxisName;
                    }
                    items.No = (uint)count + 1;

                    items.Name = @_resourceService.GetResourceString(@_resxName, "GRID_SEQ_OUTPUT" + (count + 1).ToString());
                    //Data Processing
                    ItemParameterServoValue[] infoValue = null;
                    uint resVal = 0;
                    uint notchVal = 0;
                    if (!infoRetRes)
                    {
                        infoValue = ListSeqOutValInfo[axisCntr];
                        // Same field split as sequence input: the selected command number at
                        // position 0 and notchVal at position 2.
                        resVal = SigmaLinkIICommon.GET_nibbleValue(infoValue[count].Value, 2, 0);
                        notchVal = SigmaLinkIICommon.GET_nibbleValue(infoValue[count].Value, 2, 2);
                    }

                    List<ItemComboInfo> equipList = new List<ItemComboInfo>();
                    equipList = GetNoDataCombo();

                    if (!infoRetRes)
                    {
                        // The candidates are this axis's command values, scanned in order so that
                        // ids match command positions.
                        ItemParameterServoValue[] cmdInfoValue = ListCmdValInfo[axisCntr];

                        uint cmdInfoValueCnt = 0;
                        foreach (ItemParameterServoValue itemValue in cmdInfoValue)
                        {
                            //data
                            uint cmdData = SigmaLinkIICommon.GET_bitValue(itemValue.Value, 16, 0);
                            //nodeNo
                            uint nodeNo = SigmaLinkIICommon.GET_bitValue(itemValue.Value, 8, 16);
                            //master No
                            uint mstNo = SigmaLinkIICommon.GET_bitValue(itemValue.Value, 4, 24);

                            int chkHub = 0;
                            GetHubType(compId, mstNo + 1, nodeNo, ref chkHub);

                            // A command is offered only when its node's hub type is 1 and its data
                            // word is 0x8122. Its Id is the command's one-based index, counted
                            // over all commands, matched or not.
                            if (chkHub == 1 && cmdData == 0x8122)
                            {
                                uint Id = 0;
                                string ComboImage = string.Empty;
                                Id = cmdInfoValueCnt + 1;
                                ComboImage = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_SLII_COMMAND"), cmdInfoValueCnt + 1);
                                equipList.Add(new ItemComboInfo { Id = Id, Name = ComboImage});
                            }
                            cmdInfoValueCnt++;
                        }
                    }

                    // With no matching command, the list collapses to a single Id 0 "select
                    // sensor" entry.
                    if (equipList.Count() < 2)
                    {
                        equipList = new List<ItemComboInfo>();
                        equipList.Add(new ItemComboInfo { Id = 0, Name = @_resourceService.GetResourceString(@_resxName, "COMBO_SENSOR_SELECT") });
                    }

                    items.Item = equipList;
                    // The stored command number picks the entry. A missing or nameless match
                    // becomes an appended unknown entry that carries notchVal, and StartBit is
                    // never set for outputs.
                    ItemComboInfo selItem = equipList.FirstOrDefault(x => x.Id == resVal);
                    if (selItem != null)
                    {
                        //　No Registerdかどうか
                        if (selItem.Name == null)
                        {
                            if (items.Item.Count() < 2)
                            {
                                items.Item = GetNoDataCombo();
                            }
                            items.Item.Add(new ItemComboInfo { Id = resVal, Name = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_NODE_UNKNOWN"), resVal), No = (int)notchVal});
                            items.SelectItem = items.Item.LastOrDefault(x => x.Id == resVal);
                        }
                        else
                        {
                            items.SelectItem = selItem;
                        }
                    }
                    else
                    {
                        if (items.Item.Count() < 2)
                        {
                            items.Item = GetNoDataCombo();
                        }
                        items.Item.Add(new ItemComboInfo { Id = resVal, Name = string.Format(@_resourceService.GetResourceString(@_resxName, "COMBO_NODE_UNKNOWN"), resVal), No = (int)notchVal });
                        items.SelectItem = items.Item.LastOrDefault(x => x.Id == resVal);
                    }

                    items.SelectVal = items.SelectItem.Id;
                    items.IsVisibilityCbx = System.Windows.Visibility.Visible;

                    items.ModifyFlg = false;

                    itemsSeqOutput.Add(items);
                }
                axisCntr++;
            }
            axisCntr = 0;

            return itemsSeqOutput;
        }

        /// <summary>
        /// Create Master Condition Grid Table
        /// </summary>
        /// <param name="componentId">component ID</param>
        /// <param name="exeType">Execute Screen</param>
        /// <returns>Data List</returns>
        public ObservableCollection<ItemServoMasterStatus> GetMasterStatusInfo(uint componentId, int exeType)
        {
            ObservableCollection<ItemServoMasterStatus> itemsMasterStatus = new ObservableCollection<ItemServoMasterStatus>();
            string sAxisName = string.Empty;

            uint masterNo = 0;

            ItemServoMasterStatus items = new ItemServoMasterStatus();

            // masterNo counts components in m_CompList order starting at 1, so each component is
            // reported as the next master.
            foreach (uint compId in m_CompList)
            {
                masterNo++;
                items = new ItemServoMasterStatus();

                items.ServoId = m_ServoId;
                items.CompornentId = compId;

                items.MasterNo = masterNo;

                items.Master = GetMasterNm(masterNo);

                ulong nodeNum = 0;
                // The node count is requested with the componentId argument and the running master
                // number. Masters that report zero nodes get no row.
                GetNodeNumber(componentId, masterNo, ref nodeNum);

                if (nodeNum != 0)
                {
                    //0:REGISTER EXECUTE
                    if (exeType == 0)
                    {
                        // exeType 0 shows a placeholder status with no error code.
                        items.Status = "-";
                        items.ErrorNo = 0;
                    }

                    //1:EXECUTE
                    if (exeType == 1)
                    {
                        ulong retStatus = 0;
                        // exeType 1 reads the configuration result: 0xFFFF means error and 0 means
                        // success. Any other value leaves the row's status unset.
                        GetConfigStatus(m_AxisCompID, masterNo, ref retStatus);

                        //ERROR
                        if (retStatus == 0xFFFF)
                        {
                            // The error flag is set before the code is read, so it stays true even
                            // when no error name is found below.
                            items.ErrorFlg = true;

                            ulong errInfo = 0;
                            string errNm = string.Empty;
                            
                            if (!GetConfigErr(m_AxisCompID, masterNo, ref errInfo))
                            { 
                                // If the error code cannot be read, break ends the whole loop:
                                // this row and every later master are left out.
                                break;
                            }

                            errNm = string.Empty;
                            GetConfigErrNm(m_AxisCompID, errInfo, ref errNm);

                            // With a non-empty error name, the status shows the code as four hex
                            // digits plus the name, and the row is added here. continue then skips
                            // the add at the end.
                            if (!string.IsNullOrEmpty(errNm))
                            {
                                items.Status = string.Format(@_resourceService.GetResourceString(@_resxName, "GRID_CONDITION_EXE_ERROR"), string.Format("0x{0:x4}", errInfo), errNm);
                                items.ErrorNo = errInfo;
                                itemsMasterStatus.Add(items);
                                continue;
                            }
                        }

                        //SUCCESS
                        if (retStatus == 0)
                        {
                            // This check never matches after an error, so an error without a name
                            // is added further down with ErrorFlg set and no status text.
                            items.Status = @_resourceService.GetResourceString(@_resxName, "GRID_CONDITION_EXE");
                            items.ErrorNo = 0;
                        }
                    }

                    //2:SAVE
                    if (exeType == 2)
                    {
                        ulong retStatus = 0;
                        // exeType 2 reads the save result instead. There 0xFFFF is an error and 1
                        // means saved, not 0.
                        GetComSetSaveStatus(m_AxisCompID, masterNo, ref retStatus);

                        //ERROR
                        if (retStatus == 0xFFFF)
                        {
                            items.ErrorFlg = true;

                            ulong errInfo = 0;
                            string errNm = string.Empty;

                            if (!GetConfigErr(m_AxisCompID, masterNo, ref errInfo))
                            {
                                // As with execute, a failed error-code read stops listing all
                                // remaining masters.
                                break;
                            }

                            errNm = string.Empty;
                            GetConfigErrNm(m_AxisCompID, errInfo, ref errNm);

                            if (!string.IsNullOrEmpty(errNm))
                            {
                                items.Status = string.Format(@_resourceService.GetResourceString(@_resxName, "GRID_CONDITION_SAVE_ERROR"), string.Format("0x{0:x4}", errInfo), errNm);
                                items.ErrorNo = errInfo;
                                itemsMasterStatus.Add(items);
                                continue;
                            }
                        }

                        //SUCCESS
                        if (retStatus == 1)
                        {
                            // SaveFlg marks only the masters whose save status came back as 1.
                            items.Status = @_resourceService.GetResourceString(@_resxName, "GRID_CONDITION_SAVE");
                            items.ErrorNo = 0;
                            items.SaveFlg = true;
                        }
                    }

                    // Rows reach this point for every exeType value with nodes present, including
                    // types with no status branch.
                    itemsMasterStatus.Add(items);
                }
            }

            return itemsMasterStatus;
        }

        /// <summary>
        /// Res/Prm comboBox List
        /// </summary>
        /// <param name="compId">Component ID</param>
        /// <param name="cnt">list count</param>
        /// <param name="selectVal">select combo value</param>
        /// <param name="itemsRes">sensorItemInfo is listViewItem  Info</param>
        /// <returns>Res/Prm comboBox List Data</returns>
        public List<ItemComboInfo> GetResPrmCmbList(uint compId, int cnt, uint selectVal, ObservableCollection<ItemSensorData> itemsRes)
        {
            List<ItemComboInfo> nodeList = new List<ItemComboInfo>();
            // Decides whether selectVal carries a master part, using the same multi-master test as
            // GetCmdDataInfo.
            int sumHubCnt = m_NodeAddressList.Count(x => x.MasterNo > 1);
            // Id 0 means no node is chosen, so only the no-data list is offered.
            if (selectVal == 0)
            {
                nodeList = GetNoDataCombo();
            }
            else
            {
                uint ms = 0;
                if (sumHubCnt > 0)
                {
                    // Reverses the node-id packing: dividing by ID_BASE_100000 recovers the
                    // zero-based master. With no multi-master nodes the master stays 0.
                    ms = selectVal / ID_BASE_100000;
                }

                // The node address is recovered as the remainder by ID_BASE_1000.
                uint nd = selectVal % ID_BASE_1000;
                int chkRet = 0;

                // The master is passed as ms + 1 because hub lookups take one-based masters,
                // matching GetCmdDataInfo.
                GetHubType(compId, ms + 1, nd, ref chkRet);

                // Hub type 1 gives the digital-hub response list, 2 the analog-hub list, and any
                // other result the no-data list.
                switch (chkRet)
                {
                    case 1:
                        nodeList = GetResDigitalSensorHubCombo();
                        break;
                    case 2:
                        nodeList = GetResAnalogSensorHubCombo();
                        break;
                    default:
                        nodeList = GetNoDataCombo();
                        break;
                }
            }

            // itemsRes[cnt] must exist. When row cnt holds an unknown parameter recorded for
            // exactly this node key, that entry is appended so the unlisted value stays
            // selectable.
            if (itemsRes[cnt].UnknownCmb != null && selectVal == itemsRes[cnt].UnknownCmb.KeyAddr)
            {
                nodeList.Add(itemsRes[cnt].UnknownCmb.AddCmb);
            }

            return nodeList;
        }
    }
}
