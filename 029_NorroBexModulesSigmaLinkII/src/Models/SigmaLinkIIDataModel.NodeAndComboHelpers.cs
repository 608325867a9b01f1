/*
 * Builds the network node table for one Σ-Link component, fills the combo box option lists, and
 * reads display parameter values for each component. GetServoNode walks every master under the
 * component's parent and every node on each master. Each node gets one ItemServoNodeInfo row built
 * from product, format, device-type, network and alarm reads. The same pass rebuilds
 * m_NodeAddressList with one address record per row, holding hub type and format data. The
 * UpdateList… methods and GetUseInputSignal pair m_CompList with the matching ListPrm… ID lists by
 * position, then read values through ReadServoValue.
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
    ///     Σ-Link ネットワーク情報オブジェクトデータより構成
    /// </summary>
    public partial class SigmaLinkIIDataModel : IDisposable
    {
        #region プライベートメソッド
        /// <summary>
        ///スレーブ情報取得処理
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="servoNode">ノード情報</param>
        /// <returns>取得結果</returns>
        private bool GetServoNode(uint componentId, ref ObservableCollection<ItemServoNodeInfo> servoNode)
        {
            //取得結果フラグ
            var rst = false;

            // Rows are appended to the caller's servoNode collection without clearing it, while
            // m_NodeAddressList is replaced outright on every call; an early failure therefore
            // leaves the address list holding only the nodes processed so far.
            var itemServoNode = new ItemServoNodeInfo();
            m_NodeAddressList = new List<NodeAddressItem>();
            //トポロジ情報
            //--1ネットワーク備え付け可能な最大マザー数を保持
            var servoId = _componentService.GetComponentParentID(componentId);
            // The master count is the number of children of the parent component. Masters are
            // numbered from 1, so master n maps to components[n - 1] when the address record is
            // filled.
            var components = _componentService.GetComponentList(servoId);

            //マザー分ループ
            for (uint masterNum = 1; masterNum <= components.Count(); masterNum++)
            {
                //ScopeデータベースF_NODE実データ取得
                ulong node = 0;
                if (!GetNodeNumber(componentId, masterNum, ref node))
                {
                    // Returns the current flag rather than a literal false, so a failure on a
                    // later master still reports true if an earlier node was already added.
                    return rst;
                }

                //ノード残アラーム
                ulong alm = 0;
                // The return value of the alarm read is not checked; alm stays 0 if nothing is
                // written, which makes every node report normal status.
                GetComNodeAlarm(componentId, masterNum, ref alm);
                var alm2 = (uint)0;
                // Converting through the string narrows the 64-bit alarm word to 32 bits. A value
                // above uint.MaxValue fails to parse and alm2 becomes 0. Only bits 0–31 are
                // examined below in any case.
                uint.TryParse(alm.ToString(), out alm2);


                //-1マザーの最大スレーブ数分ループ
                for (uint nodeNum = 1; nodeNum <= node; nodeNum++)
                {                    
                    itemServoNode = new ItemServoNodeInfo();                    
                    itemServoNode.ServoId = servoId;
                    itemServoNode.CompornentId = componentId;
                    itemServoNode.MasterNo = masterNum;
                    // The display name joins the resource prefix with the 1-based node number, for
                    // example prefix + "3" for the third node.
                    itemServoNode.Node = _resourceService.GetResourceString(_resxName, "HEAD_TEXT_NODE") + nodeNum.ToString();
                    itemServoNode.NodeNo = nodeNum;

                    //Σ-Link機器情報取得                    
                    EvlavanServoSIGMALINKII_PRODUCTINFO ServoProductInfo = new EvlavanServoSIGMALINKII_PRODUCTINFO();
                    if (!GetNodeProductInfo(componentId, masterNum, nodeNum, ref ServoProductInfo))
                    {
                        // Returns immediately; the row under construction is discarded and not
                        // added to servoNode.
                        return rst;
                    }
                    itemServoNode.SlvNodeModel = ServoProductInfo.GPN_NodeModelName;
                    itemServoNode.SerialNo = ServoProductInfo.GPN_NodeSerialNo;
                    itemServoNode.SlvNodeSerialNo = ServoProductInfo.GPN_NodeSerialNo;

                    //ノードフォーマットタイプ取得
                    ulong nodeFormat = 0;
                    if (!GetNodeFormat(componentId, masterNum, nodeNum, ref nodeFormat))
                    {
                        return rst;
                    }

                    //機種情報(機種+形式)情報
                    string modelNm = string.Empty;
                    // An empty model name is replaced by _Node_NoData, so the Model text below
                    // gets a fallback rather than staying blank.
                    modelNm = itemServoNode.SlvNodeModel;
                    if (string.IsNullOrEmpty(modelNm))
                    {
                        modelNm = _Node_NoData;
                    }                    
                    //デバイスタイプ
                    ulong nodeDeviceType = 0;
                    if (!GetNodeDeviceType(componentId, masterNum, nodeNum, ref nodeDeviceType))
                    {
                        return rst;
                    }
                    string fmNm = string.Empty;
                    // The boolean result is ignored. If the lookup fails, fmNm stays empty and
                    // Model falls back to the model name alone.
                    GetModelFormatNm(componentId, (uint)nodeFormat, (uint)nodeDeviceType, ref fmNm);
                    itemServoNode.Format = fmNm;
                    if (!string.IsNullOrEmpty(modelNm) && !string.IsNullOrEmpty(fmNm))
                    {
                        // Model and format are joined with a newline, so a grid cell shows them on
                        // two lines.
                        itemServoNode.Model = modelNm + "\n" + fmNm;
                    }
                    else if (!string.IsNullOrEmpty(modelNm))
                    {
                        itemServoNode.Model = modelNm;
                    }

                    //マザー文字列
                    itemServoNode.Master = GetMasterNm(masterNum);

                    //Σ-Linkネットワーク情報取得
                    EvlavanServoSIGMALINKII_INFO_NODE networkInfo = new EvlavanServoSIGMALINKII_INFO_NODE();
                    // ret is not checked here but is passed to ChkHubType later. When the read
                    // fails, the fields below come from a freshly constructed structure.
                    var ret = GetSigmaLinkIINodeInfo(componentId, masterNum, nodeNum, ref networkInfo);
                    // Address is formatted as two lowercase hex digits, for example 10 → "0x0a";
                    // ProductVer uses four, for example 258 → "0x0102".
                    itemServoNode.Address = string.Format("0x{0:x2}", networkInfo.slv_node_address);
                    itemServoNode.SlvNodeAddress = networkInfo.slv_node_address;
                    itemServoNode.SlvNodeVendorId = networkInfo.slv_node_vendor_id;
                    itemServoNode.SlvNodeProductId = networkInfo.slv_node_product_id;
                    itemServoNode.ProductVer = string.Format("0x{0:x4}", networkInfo.slv_node_product_ver);
                    itemServoNode.SlvNodeProductVer = networkInfo.slv_node_product_ver;

                    //単位付与
                    double slvPower = 0;
                    double slvPwrVal = 0;
                    if (double.TryParse(networkInfo.Slv_power_consumption.ToString(), out slvPwrVal))
                    {
                        // The raw consumption is scaled by 0.01, so a raw 1234 becomes 12.34 and
                        // is shown as "12.34". If the string does not parse as a double, the text
                        // is "0.00".
                        slvPower = slvPwrVal * 0.01;
                    }
                    itemServoNode.SlvPower = slvPower.ToString("F2");

                    //消費電力0W対応:重複エラー対応以下加筆(1行毎)(11→12行まで)==>ここから
                    bool bResult = false;
                    // The row is dropped and the method returns if the format check itself fails.
                    // A positive check combined with device type 0x10 replaces the power text with
                    // the hyphen resource.
                    if (!ChkNodeFormat(nodeFormat, 65535, ref bResult))
                    {
                        return rst;
                    }
                    if (bResult && nodeDeviceType == 0x10)
                    {
                        itemServoNode.SlvPower = _resourceService.GetResourceString(_resxName, "POWER_HYPHEN");
                    }
                    //消費電力0W対応==>ここまで
                    itemServoNode.SlvPowerConsumption = networkInfo.Slv_power_consumption;
                    itemServoNode.SlvNodeFormat = networkInfo.slv_node_format;

                    //ノード残アラームより状況ビット取得
                    int errBitPos = (int)nodeNum - 1;
                    // Each node owns one error bit and one warning bit in the alarm word. For node
                    // 1 these are bits 0 and 16; for node 3 they are bits 2 and 18.
                    int warnBitPos = 16 + ((int)nodeNum - 1);
                    uint errBit = SigmaLinkIICommon.GET_bitValue(alm2, 1, errBitPos);
                    uint warnBit = SigmaLinkIICommon.GET_bitValue(alm2, 1, warnBitPos);
                    
                    //状況
                    itemServoNode.Status = _resourceService.GetResourceString(_resxName, "GRID_STATUS_NORMAL");
                    itemServoNode.StatusType = 0;
                    // The error test runs after the warning test, so a node with both bits set
                    // ends as error with StatusType 20. Warning alone gives 10 and neither gives
                    // 0.
                    if (warnBit > 0)
                    {
                        itemServoNode.Status = _resourceService.GetResourceString(_resxName, "GRID_STATUS_WARNING");
                        itemServoNode.StatusType = 10;
                    }
                    if (errBit > 0)
                    {
                        itemServoNode.Status = _resourceService.GetResourceString(_resxName, "GRID_STATUS_ERROR");
                        itemServoNode.StatusType = 20;
                    }
                    servoNode.Add(itemServoNode);
                    //スレーブノード情報格納
                    rst = true;

                    //マザーアドレス用情報格納
                    NodeAddressItem nodeAddress = new NodeAddressItem();
                    // masterNum is 1-based and components is indexed from 0, so master 1 reads
                    // components[0].
                    nodeAddress.ComponentID = components[(int)masterNum - 1];
                    nodeAddress.MasterNo = masterNum;
                    nodeAddress.NodeAddress = itemServoNode.SlvNodeAddress;                               
                    nodeAddress.NodeFormat_New = itemServoNode.SlvNodeFormat;
                    // NodeFormat is written through ref, so NodeFormat_New keeps the raw slave
                    // format while NodeFormat holds the adjusted value.
                    AdjustNodeFormat(itemServoNode.SlvNodeFormat, ref nodeAddress.NodeFormat);
                    nodeAddress.NodeDeviceType = (uint)nodeDeviceType;
                    var setHubType = 0;
                    bool bChkResult = false;
                    // HubType stays 0 unless the adjusted format passes the check against 32. In
                    // that case ChkHubType decides from vendor ID, product ID and the network-read
                    // result.
                    ChkNodeFormat(nodeAddress.NodeFormat, 32, ref bChkResult);
                    if (bChkResult)
                    {
                        ChkHubType(networkInfo.slv_node_vendor_id, networkInfo.slv_node_product_id, ret, ref setHubType);
                    }
                    nodeAddress.HubType = setHubType;
                    m_NodeAddressList.Add(nodeAddress);
                }
            }

            if (servoNode.Count() > 0)
            {
                servoNode.OrderBy(x => x.MasterNo).ThenBy(x => x.SlvNodeAddress);
            }

            return rst;
        }

        /// <summary>
        /// 接続スレーブのタイプとフォーマットより該当する名称を返す
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="nodeFormat"></param>
        /// <param name="nm"></param>
        /// <returns></returns>
        private bool GetModelFormatNm(uint componentId, uint nodeFormat, uint nodeDeviceType, ref string nm)
        {
            // Returns false without touching nm if the format cannot be adjusted or checked.
            // Otherwise nm receives the table name, the FORMAT_TYPE_SP resource or an empty
            // string.
            var rst = false;
            var formatNm = string.Empty;

            //上位32bitを0XFFFFにする必要ある機器は、上位ビットは0XFFFFにして判定
            uint keyNodeFormat = 0;
            // The lookup key is the adjusted format, not the raw one, so the table must be keyed
            // by adjusted values.
            if (!AdjustNodeFormat(nodeFormat, ref keyNodeFormat))
            {
                return rst;
            }

            // The name table is consulted only if the dictionary holds the slave-format function
            // entry. If it does not, formatNm stays empty unless the override below applies.
            if (DICT_SLII_MON.ContainsKey(SigmaLinkII_ID.MEANING_FUNCID_Slv_Format))
            {
                //スレーブフォーマットテーブル(MEANING_FUNCID_Slv_Format:0x53)該当分を取得
                var Format = DICT_SLII_MON.Where(x => x.Key == SigmaLinkII_ID.MEANING_FUNCID_Slv_Format).ToList().FirstOrDefault();
                //テーブル値取得
                var Format_Enum = Format.Value.DecContent.Where(x => x.Key == keyNodeFormat).ToList().FirstOrDefault();
                // A matching entry is used only when its text is non-empty; otherwise formatNm
                // keeps its earlier value.
                if (!string.IsNullOrEmpty(Format_Enum.Value))
                {
                    formatNm = Format_Enum.Value;
                }
            }

            //上位32bitを0XFFFFにする必要ある機器判定
            bool bResult = false;
            if (!ChkNodeFormat(keyNodeFormat, 0xFFFF, ref bResult))
            {
                return rst;
            }
            // This overrides any table name whenever the adjusted format passes the 0xFFFF check
            // and the device type is not 0x10. It is the counterpart of GetServoNode, which
            // replaces the power text when the device type is 0x10.
            if (bResult && nodeDeviceType != 0x10)
            {
                formatNm = _resourceService.GetResourceString(_resxName, "FORMAT_TYPE_SP");
            }

            nm = formatNm;
            rst = true;
            return rst;
        }

        /// <summary>
        /// ComboBoxの選択肢(デジタルセンサハブ専用)取得
        /// </summary>
        /// <returns></returns>
        private List<ItemComboInfo> GetResDigitalSensorHubCombo()
        {
            // Each call builds a new list with resource-based names, so callers may modify the
            // result freely. The first entry uses the same PARAMETER_8010H text as the analog
            // list.
            return new List<ItemComboInfo>
            {
                new ItemComboInfo { Id = (uint)ComboDataId.INPTPRM_AB_NORMAL, Name = _resourceService.GetResourceString(_resxName, "PARAMETER_8010H")},
                new ItemComboInfo { Id = (uint)ComboDataId.INPTPRM_AB_ALARM_IN, Name =  _resourceService.GetResourceString(_resxName, "PARAMETER_8030H")},
                new ItemComboInfo { Id = (uint)ComboDataId.INPTPRM_AB_ALARM_STT, Name =  _resourceService.GetResourceString(_resxName, "PARAMETER_8120H")},
                new ItemComboInfo { Id = (uint)ComboDataId.INPTPRM_AB_ALARM_DRV, Name =  _resourceService.GetResourceString(_resxName, "PARAMETER_8130H")},
            };
        }

        /// <summary>
        /// ComboBoxの選択肢(アナログセンサハブ専用)取得
        /// </summary>
        /// <returns></returns>
        private List<ItemComboInfo> GetResAnalogSensorHubCombo()
        {
            // Five input options for the analog hub. The first entry uses the same normal-state
            // text as the digital list but a different ComboDataId.
            return new List<ItemComboInfo>
            {
                new ItemComboInfo { Id = (uint)ComboDataId.INPTPRM_AA_NORMAL, Name = _resourceService.GetResourceString(_resxName, "PARAMETER_8010H")},
                new ItemComboInfo { Id = (uint)ComboDataId.INPTPRM_AA_CONTACTSALARM, Name = _resourceService.GetResourceString(_resxName, "PARAMETER_9020H")},
                new ItemComboInfo { Id = (uint)ComboDataId.INPTPRM_AA_NO_CONTACTS_ALARM , Name =  _resourceService.GetResourceString(_resxName, "PARAMETER_9120H")},
                new ItemComboInfo { Id = (uint)ComboDataId.INPTPRM_AA_LP_SW , Name =  _resourceService.GetResourceString(_resxName, "PARAMETER_9220H")},
                new ItemComboInfo { Id = (uint)ComboDataId.INPTPRM_AA_HP_SW , Name = _resourceService.GetResourceString(_resxName, "PARAMETER_9320H")},
            };
        }

        /// <summary>
        /// ComboBoxの選択肢(デジタルセンサハブ専用/指令)取得
        /// </summary>
        /// <returns></returns>
        private List<ItemComboInfo> GetCmdDigitalSensorHubCombo()
        {
            // Single-entry command list; only its Id distinguishes it from the other hubs' command
            // options.
            return new List<ItemComboInfo>
            {
                new ItemComboInfo { Id = (uint)ComboDataId.OUTPUTCMD_AB_NORMAL, Name = _resourceService.GetResourceString(_resxName, "PARAMETER_8122H")}
            };
        }

        /// <summary>
        /// ComboBoxの選択肢(アナログセンサハブ専用/指令)取得
        /// </summary>
        /// <returns></returns>
        private List<ItemComboInfo> GetCmdAnalogSensorHubCombo()
        {
            // The analog command option reuses the PARAMETER_8130H text that the digital input
            // list uses for INPTPRM_AB_ALARM_DRV.
            return new List<ItemComboInfo>
            {
                new ItemComboInfo { Id = (uint)ComboDataId.OUTPUTCMD_AA_NORMAL, Name = _resourceService.GetResourceString(_resxName, "PARAMETER_8130H") }
            };
        }

        /// <summary>
        /// ComboBoxの選択肢(その他)取得
        /// </summary>
        /// <returns></returns>
        private List<ItemComboInfo> GetUnusedCombo()
        {
            // Fallback option list holding only the COMBO_UNUSED entry.
            return new List<ItemComboInfo>
            {
                new ItemComboInfo { Id = (uint)ComboDataId.COMBO_UNUSED, Name = _resourceService.GetResourceString(_resxName, "COMBO_UNUSED")}
            };
        }

        /// <summary>
        /// センサ未接続 の選択肢 取得
        /// </summary>
        /// <returns></returns>
        private List<ItemComboInfo> GetNoSensorCombo()
        {
            // Single entry shown when no sensor is attached.
            return new List<ItemComboInfo>
            {
                new ItemComboInfo { Id = (uint)ComboDataId.COMBO_NO_SENSOR, Name = _resourceService.GetResourceString(_resxName, "COMBO_NO_SENSOR")}
            };
        }

        /// <summary>
        /// ComboBoxの選択肢(その他)取得
        /// </summary>
        /// <returns></returns>
        private List<ItemComboInfo> GetNoDataCombo()
        {
            // Single entry for a value that could not be read.
            return new List<ItemComboInfo>
            {
                new ItemComboInfo { Id = (uint)ComboDataId.COMBO_VAL_NODATA, Name = _resourceService.GetResourceString(_resxName, "COMBO_VAL_NODATA")}
            };
        }

        /// <summary>
        /// マザーNo、マザー名を返却
        /// </summary>
        /// <param name="masterNo"></param>
        /// <param name="nmFlg"></param>
        /// <returns></returns>
        private string GetMasterNm(uint masterNo, bool nmFlg = false)
        {
            // With the default nmFlg the result is the bare number, for example 2 → "2". With
            // nmFlg true the master label is prefixed, giving label + "2".
            var masterNm = string.Empty;
            if (nmFlg)
            {
                masterNm = _resourceService.GetResourceString(_resxName, "LBL_TEXT_MASTER") + masterNo.ToString();
            }
            else
            {
                masterNm = masterNo.ToString();
            }
            return masterNm;
        }

        /// <summary>
        /// 表示対象情報パラメータ値操作リスト取得(表示基本情報)
        /// </summary>
        /// <returns></returns>
        private bool UpdateListPrmEnInfo()
        {
            // ListPrmEnInfo[k] holds the IDs for the k-th component in m_CompList; NodeCount walks
            // both together.
            var NodeCount = 0;
            ListEnValInfo.Clear();
            foreach (var compId in m_CompList)
            {
                //リストがカウント値より少ない→他にもリストないかも
                if (ListPrmEnInfo.Count() <= NodeCount)
                {
                    // Stops once the ID lists run out, so components beyond the last ID list are
                    // not read.
                    break;
                }

                //表示対象情報IDリスト生成
                var idList = new uint[ListPrmEnInfo[NodeCount].Count()];
                for (var i = 0; i < ListPrmEnInfo[NodeCount].Count(); i++)
                {
                    // The IDs are copied in list order, so valList[i] receives the value for
                    // ListPrmEnInfo[NodeCount][i].
                    idList[i] = ListPrmEnInfo[NodeCount][i].id;
                }
                //値格納配列生成
                var valList = new ItemParameterServoValue[ListPrmEnInfo[NodeCount].Count()];
                for (var j = 0; j < ListPrmEnInfo[NodeCount].Count(); j++)
                {
                    valList[j] = new ItemParameterServoValue();
                }
                //1スレーブ分の表示対象情報リストを値取得し、リストに格納
                if ((ushort)FUNCTION_STATUS.NORMAL_END == ReadServoValue(compId, idList, ref valList))
                {
                    // A failed read adds nothing, yet NodeCount still advances. After a failure,
                    // later entries in ListEnValInfo sit at lower indexes than their components in
                    // m_CompList.
                    ListEnValInfo.Add(valList);
                }

                NodeCount++;
            }
            // Returns true regardless of how many reads succeeded.
            return true;
        }

        /// <summary>
        /// 表示対象情報パラメータ値操作リスト取得(警告詳細)
        /// </summary>
        /// <returns></returns>
        private bool UpdateListResValInfo()
        {
            var rst = false;
            var NodeCount = 0;
            // Unlike the basic-info variant, the first failed read ends the method with false. The
            // entries gathered before it stay in ListResValInfo.
            ListResValInfo.Clear();
            foreach (var compId in m_CompList)
            {
                //リストがカウント値より少ない→他にもリストないかも
                if (ListPrmResInfo.Count() <= NodeCount)
                {
                    break;
                }

                //表示対象情報IDリスト生成
                var idList = new uint[ListPrmResInfo[NodeCount].Count()];
                for (var i = 0; i < ListPrmResInfo[NodeCount].Count(); i++)
                {
                    idList[i] = ListPrmResInfo[NodeCount][i].id;
                }
                //値格納配列生成
                var valList = new ItemParameterServoValue[ListPrmResInfo[NodeCount].Count()];
                for (var j = 0; j < ListPrmResInfo[NodeCount].Count(); j++)
                {
                    valList[j] = new ItemParameterServoValue();
                }
                //1スレーブ分の表示対象情報リストを値取得し、リストに格納
                if ((ushort)FUNCTION_STATUS.NORMAL_END != ReadServoValue(compId, idList, ref valList))
                {
                    return rst;
                }
                ListResValInfo.Add(valList);

                NodeCount++;
            }

            // Reached when every paired component was read, and also when m_CompList is empty or
            // ListPrmResInfo is empty.
            rst = true;
            return rst;
        }

        /// <summary>
        /// 表示対象情報パラメータ値操作リスト取得(指令詳細)
        /// </summary>
        /// <returns></returns>
        private bool UpdateListCmdValInfo()
        {
            var rst = false;
            var NodeCount = 0;
            // Same pairing and stop-on-first-failure rule as the warning-detail method, applied to
            // ListPrmCmdInfo and ListCmdValInfo.
            ListCmdValInfo.Clear();
            foreach (var compId in m_CompList)
            {
                //リストがカウント値より少ない→他にもリストないかも
                if (ListPrmCmdInfo.Count() <= NodeCount)
                {
                    break;
                }

                //表示対象情報IDリスト生成
                var idList = new uint[ListPrmCmdInfo[NodeCount].Count()];
                for (var i = 0; i < ListPrmCmdInfo[NodeCount].Count(); i++)
                {
                    idList[i] = ListPrmCmdInfo[NodeCount][i].id;
                }
                //値格納配列生成
                var valList = new ItemParameterServoValue[ListPrmCmdInfo[NodeCount].Count()];
                for (var j = 0; j < ListPrmCmdInfo[NodeCount].Count(); j++)
                {
                    valList[j] = new ItemParameterServoValue();
                }
                //1スレーブ分の表示対象情報リストを値取得し、リストに格納
                if ((ushort)FUNCTION_STATUS.NORMAL_END != ReadServoValue(compId, idList, ref valList))
                {
                    return rst;
                }
                ListCmdValInfo.Add(valList);

                NodeCount++;
            }

            rst = true;
            return rst;
        }

        /// <summary>
        /// 表示対象情報パラメータ値操作リスト取得(外部信号1詳細)
        /// </summary>
        /// <returns></returns>
        private bool UpdateListSeqInValInfo()
        {
            var rst = false;
            var NodeCount = 0;
            // Same pattern for external signal 1: on a failed read it returns false, leaving
            // ListSeqInValInfo partly filled.
            ListSeqInValInfo.Clear();
            foreach (var compId in m_CompList)
            {
                //リストがカウント値より少ない→他にもリストないかも
                if (ListPrmSeqInInfo.Count() <= NodeCount)
                {
                    break;
                }

                //表示対象情報IDリスト生成
                var idList = new uint[ListPrmSeqInInfo[NodeCount].Count()];
                for (var i = 0; i < ListPrmSeqInInfo[NodeCount].Count(); i++)
                {
                    idList[i] = ListPrmSeqInInfo[NodeCount][i].id;
                }
                //値格納配列生成
                var valList = new ItemParameterServoValue[ListPrmSeqInInfo[NodeCount].Count()];
                for (var j = 0; j < ListPrmSeqInInfo[NodeCount].Count(); j++)
                {
                    valList[j] = new ItemParameterServoValue();
                }
                //1スレーブ分の表示対象情報リストを値取得し、リストに格納
                if ((ushort)FUNCTION_STATUS.NORMAL_END != ReadServoValue(compId, idList, ref valList))
                {
                    return rst;
                }
                ListSeqInValInfo.Add(valList);

                NodeCount++;
            }

            rst = true;
            return rst;
        }

        /// <summary>
        /// 表示対象情報パラメータ値操作リスト取得(外部信号2詳細)
        /// </summary>
        /// <returns></returns>
        private bool UpdateListSeqOutValInfo()
        {
            var rst = false;
            var NodeCount = 0;
            // Same pattern for external signal 2, filling ListSeqOutValInfo from
            // ListPrmSeqOutInfo.
            ListSeqOutValInfo.Clear();
            foreach (var compId in m_CompList)
            {
                //リストがカウント値より少ない→他にもリストないかも
                if (ListPrmSeqOutInfo.Count() <= NodeCount)
                {
                    break;
                }

                //表示対象情報IDリスト生成
                var idList = new uint[ListPrmSeqOutInfo[NodeCount].Count()];
                for (var i = 0; i < ListPrmSeqOutInfo[NodeCount].Count(); i++)
                {
                    idList[i] = ListPrmSeqOutInfo[NodeCount][i].id;
                }
                //値格納配列生成
                var valList = new ItemParameterServoValue[ListPrmSeqOutInfo[NodeCount].Count()];
                for (var j = 0; j < ListPrmSeqOutInfo[NodeCount].Count(); j++)
                {
                    valList[j] = new ItemParameterServoValue();
                }
                //1スレーブ分の表示対象情報リストを値取得し、リストに格納
                if ((ushort)FUNCTION_STATUS.NORMAL_END != ReadServoValue(compId, idList, ref valList))
                {
                    return rst;
                }
                ListSeqOutValInfo.Add(valList);

                NodeCount++;
            }

            rst = true;
            return rst;
        }


        /// <summary>
        /// 使用している入力信号確認処理
        /// </summary>
        private bool GetUseInputSignal(uint componentId, ref List<bool> useFlgList)
        {
            var rst = false;
            var nodeCount = 0;
            // ListInptSgnlValInfo is cleared, but useFlgList is only appended to. Repeated calls
            // with the same list accumulate flags.
            ListInptSgnlValInfo.Clear();
            foreach (var compId in m_CompList)
            {
                //リストがカウント値より少ない→他にもリストないかも
                if (ListPrmInptSgnlInfo.Count() <= nodeCount)
                {
                    break;
                }

                //表示対象情報IDリスト生成
                var idList = new uint[ListPrmInptSgnlInfo[nodeCount].Count()];
                for (var i = 0; i < ListPrmInptSgnlInfo[nodeCount].Count(); i++)
                {
                    idList[i] = ListPrmInptSgnlInfo[nodeCount][i].id;
                }
                //値格納配列生成
                var valList = new ItemParameterServoValue[ListPrmInptSgnlInfo[nodeCount].Count()];
                for (var j = 0; j < ListPrmInptSgnlInfo[nodeCount].Count(); j++)
                {
                    valList[j] = new ItemParameterServoValue();
                }
                //1スレーブ分の表示対象情報リストを値取得し、リストに格納
                if ((ushort)FUNCTION_STATUS.NORMAL_END == ReadServoValue(compId, idList, ref valList))
                {
                    //表示対象情報のリストに何か入っていれば
                    if (valList.Count() > 0)
                    {
                        // Only the first value of each component is tested; it counts as in use
                        // when the nibble helper returns 2 for it.
                        if (SigmaLinkIICommon.GET_nibbleValue(valList[0].Value, 1, 0) == 2)
                        {
                            useFlgList.Add(true);
                        }
                        else
                        {
                            useFlgList.Add(false);
                        }

                        //何らかの値取得できたのでok扱い
                        rst = true;
                    }
                    // A successful read with an empty ID list is stored here but adds no flag.
                    // useFlgList can then be shorter than ListInptSgnlValInfo.
                    ListInptSgnlValInfo.Add(valList);
                }

                nodeCount++;
            }
            // True when at least one component returned one or more values. Failed reads are
            // skipped rather than ending the loop.
            return rst;
        }

        #endregion
    }
}
