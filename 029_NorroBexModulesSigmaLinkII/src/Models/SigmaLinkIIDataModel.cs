/*
 * Builds the data the SigmaLink II screens show for one servo and its axes, using the component
 * service for parent and child relationships and helper methods of the class for parameter
 * definitions and values. The constructor resolves each service from the Unity container. It then
 * records the servo, which is the parent of the given axis component, along with that servo's axis
 * components. GetServoInfo appends per-axis parameter arrays to a set of lists and assembles an
 * ItemServoInfo, which it also keeps in ServoInfo. GetSemiEncoderInfo walks the same axis list,
 * reads the encoder lists by position and builds one encoder row per axis, with a node-number
 * combo built from m_NodeAddressList.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SigmaLinkII.DataItem;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace NorroBex.Modules.SigmaLinkII.Models
{
    /// <summary>
    /// SigmaLinkIIデータモデルクラス
    /// </summary>
    public partial class SigmaLinkIIDataModel : IDisposable
    {
        public const ushort FIXEDID_COMMANDDATA_1 = 2122;
        public const ushort FIXEDID_SEQUENCE_OUTPUT_1 = 2128;

        private readonly IEventAggregator _eventAggregator;
        private readonly IFunctionServo _functionServo;
        private readonly IFunctionService _functionService;
        private readonly IComponentService _componentService;
        private readonly IResourceService _resourceService;
        private readonly ITableEditFileService _fileService;
        private readonly IApplicationInfoService _appService;
        private readonly IFunctionProject _functionProject;
        private readonly IProductInfoService _productInfoService;
        private readonly IProgressWindowService _pwService;
        private readonly IMessageBoxService _msgboxService;
        private readonly IErrorService _errorService;
        private readonly IFunctionCompatible _functionCompatible;

        /// <summary>
        /// Axis component that GetServoInfo hands to the database and enable-flag lookups in place
        /// of its own argument.
        /// </summary>
        private uint m_AxisCompID;
        /// <summary>
        /// Parent of the axis component passed to the constructor, that is the servo; copied into
        /// every encoder row.
        /// </summary>
        private uint m_ServoId;
        /// <summary>
        /// Child components of m_ServoId; GetSemiEncoderInfo builds one row per entry in this order
        /// and reads the encoder lists at the same positions.
        /// </summary>
        private List<uint> m_CompList;
        /// <summary>
        /// Starts empty in the constructor; each entry supplies the master number, node address and
        /// node format used to build the node-number combo.
        /// </summary>
        private List<NodeAddressItem> m_NodeAddressList;

        private EvlavanServoMEANINGMON_INFO[] meaningInfo;
        private ushort statusNum;

        private const ushort MEANING_FUNCID_Operation = 69;
        private const ushort MEANING_FUNCID_Save = 70;
        private const ushort MEANING_FUNCID_Connect_num = 71;
        private const ushort MEANING_FUNCID_Status = 72;
        private const ushort MEANING_FUNCID_SaveStatus = 73;
        private const ushort MEANING_FUNCID_ErrorCode = 74;
        private const ushort MEANING_FUNCID_Com_Node_Alarm = 75;
        private const ushort MEANING_FUNCID_Node1_address = 76;
        private const ushort MEANING_FUNCID_Node1_format = 77;
        private const ushort MEANING_FUNCID_Slv_Address = 78;
        private const ushort MEANING_FUNCID_Slv_Vendor_Id = 79;
        private const ushort MEANING_FUNCID_Slv_Product_Id = 80;
        private const ushort MEANING_FUNCID_Slv_Product_Ver = 81;
        private const ushort MEANING_FUNCID_Slv_Power_Consumption = 82;
        private const ushort MEANING_FUNCID_Slv_Format = 83;
        private const ushort MEANING_FUNCID_Slv_DeviceType = 84;

        private EvlavanServoPRMINFO[] PrmEnInfo;
        private EvlavanServoPRMINFO[] PrmResInfo;
        private EvlavanServoPRMINFO[] PrmCmdInfo;
        private EvlavanServoPRMINFO[] PrmSeqInInfo;
        private EvlavanServoPRMINFO[] PrmSeqOutInfo;
        private EvlavanServoPRMINFO[] PrmInptSgnlInfo;

        private string _Node_NoData;

        /// <summary>
        /// Set from the servo component's axis info near the end of GetServoInfo.
        /// </summary>
        public uint m_Version;

        private bool disposedValue;

        /// <summary>
        /// Set by GetServoInfo to the same object it returns.
        /// </summary>
        public ItemServoInfo ServoInfo { get; set; }

        public bool updataFlg { get; set; }

        public bool IsCommandDataEnabled { get; set; }

        public bool IsSequenceOutputEnabled { get; set; }

        /// <summary>
        /// Multiplier that packs a master index above a node address in one combo Id, e.g. index 1
        /// and address 0x21 give 100033.
        /// </summary>
        private uint ID_BASE_100000 = 100000;
        private uint ID_BASE_1000 = 1000;

        private readonly string _resxName = "NorroBex.Modules.SigmaLinkII.Properties.Resources";

        public Dictionary<SigmaLinkII_ID, uint> DICT_MEANING_S = new Dictionary<SigmaLinkII_ID, uint>();
        public Dictionary<SigmaLinkII_ID, ItemSigmaLinkIIMon> DICT_SLII_MON = new Dictionary<SigmaLinkII_ID, ItemSigmaLinkIIMon>();

        /// <summary>
        /// Each list gets one array appended per axis component on every GetServoInfo call; nothing
        /// in this file clears them.
        /// </summary>
        private List<EvlavanServoPRMINFO[]> ListPrmEnInfo = new List<EvlavanServoPRMINFO[]>();
        private List<EvlavanServoPRMINFO[]> ListPrmResInfo = new List<EvlavanServoPRMINFO[]>();
        private List<EvlavanServoPRMINFO[]> ListPrmCmdInfo = new List<EvlavanServoPRMINFO[]>();
        private List<EvlavanServoPRMINFO[]> ListPrmSeqInInfo = new List<EvlavanServoPRMINFO[]>();
        private List<EvlavanServoPRMINFO[]> ListPrmSeqOutInfo = new List<EvlavanServoPRMINFO[]>();
        private List<EvlavanServoPRMINFO[]> ListPrmInptSgnlInfo = new List<EvlavanServoPRMINFO[]>();

        /// <summary>
        /// Value arrays paired with the definition lists above; GetSemiEncoderInfo reads
        /// ListEnValInfo at the same position it uses for ListPrmEnInfo.
        /// </summary>
        private List<ItemParameterServoValue[]> ListEnValInfo = new List<ItemParameterServoValue[]>();
        private List<ItemParameterServoValue[]> ListResValInfo = new List<ItemParameterServoValue[]>();
        private List<ItemParameterServoValue[]> ListCmdValInfo = new List<ItemParameterServoValue[]>();
        private List<ItemParameterServoValue[]> ListSeqInValInfo = new List<ItemParameterServoValue[]>();
        private List<ItemParameterServoValue[]> ListSeqOutValInfo = new List<ItemParameterServoValue[]>();
        private List<ItemParameterServoValue[]> ListInptSgnlValInfo = new List<ItemParameterServoValue[]>();

        /// <summary>
        /// Resolves every service first, because the resource and component lookups that follow
        /// depend on them.
        /// </summary>
        public SigmaLinkIIDataModel(IUnityContainer container, uint axisCompId)
        {
            _eventAggregator = container.Resolve<IEventAggregator>();
            _functionServo = container.Resolve<IFunctionServo>();
            _functionService = container.Resolve<IFunctionService>();
            _componentService = container.Resolve<IComponentService>();
            _resourceService = container.Resolve<IResourceService>();
            _fileService = container.Resolve<ITableEditFileService>();
            _appService = container.Resolve<IApplicationInfoService>();
            _functionProject = container.Resolve<IFunctionProject>();
            _productInfoService = container.Resolve<IProductInfoService>();
            _pwService = container.Resolve<IProgressWindowService>();
            _msgboxService = container.Resolve<IMessageBoxService>();
            _errorService = container.Resolve<IErrorService>();
            _functionCompatible = container.Resolve<IFunctionCompatible>();

            // The not-set label is fetched once here rather than on each use.
            _Node_NoData = _resourceService.GetResourceString(_resxName, "LBL_TEXT_NOT_SET");


            // The servo is found as the axis component's parent, and the axis list as that servo's
            // children.
            m_ServoId = _componentService.GetComponentParentID(axisCompId);
            m_CompList = _componentService.GetComponentList(m_ServoId);

            m_NodeAddressList = new List<NodeAddressItem>();

            // Called last, so the servo ID and component list are already set when it runs.
            SetAxisCompID(axisCompId);
        }

        /// <summary>
        /// サーボ情報取得
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <returns>ItemServoInfo</returns>
        public ItemServoInfo GetServoInfo(uint componentId)
        {
            // The servo is the parent of the given axis, and the first child of the servo is taken
            // as the first axis; this is 0 if the servo has no children, because FirstOrDefault on
            // a uint list returns the default.
            ItemServoInfo servoInfo = new ItemServoInfo();
            EvlavanServoAXIS_INFO axisInfo = new EvlavanServoAXIS_INFO();

            servoInfo.ComponentId = _componentService.GetComponentParentID(componentId);
            servoInfo.FirstAxisComponentId = _componentService.GetComponentList(servoInfo.ComponentId).FirstOrDefault();
            servoInfo.AxisComponentId = componentId;

            string strText = string.Empty;
            // ServoIndex keeps its default when the lookup returns false; node, motor type and
            // servo name below follow the same pattern.
            if (GetServoIndex(servoInfo.ComponentId, ref strText))
            {
                servoInfo.ServoIndex = strText;
            }

            // Uses the stored m_AxisCompID, not the componentId argument, as do the two enable
            // checks that follow.
            GetSigmaLinkIIDBData(m_AxisCompID);

            List<uint> compList = _componentService.GetComponentList(servoInfo.ComponentId);

            // These flags decide whether command-data and sequence-output arrays are built for any
            // axis in the loop, so they must be set before it.
            IsCommandDataEnabled = GetCommandDataEnabled(m_AxisCompID);
            IsSequenceOutputEnabled = GetSequenceOutputEnabled(m_AxisCompID);

            // updataFlg stays false while the arrays are rebuilt and becomes true only after every
            // axis is processed; an exception inside the loop leaves it false.
            updataFlg = false;
            // For each axis, arrays sized per category (1 encoder, 8 response, 4 command, 2
            // sequence input, 1 sequence output, 1 input signal) have every element created, are
            // filled by reference and are then appended to the matching list.
            foreach (uint comp in compList)
            {
                // エンコーダパラメータ
                PrmEnInfo = new EvlavanServoPRMINFO[1];
                for (int i = 0; i < PrmEnInfo.Length; i++)
                {
                    PrmEnInfo[i] = new EvlavanServoPRMINFO();
                }
                // The field is reassigned on each pass, so after the loop PrmEnInfo and its
                // siblings hold only the last axis's arrays; the lists keep all of them.
                GetSigmaLinkIIEncoderPrm(comp, ref PrmEnInfo);
                ListPrmEnInfo.Add(PrmEnInfo);

                // レスポンスパラメータ
                PrmResInfo = new EvlavanServoPRMINFO[8];
                for (int i = 0; i < PrmResInfo.Length; i++)
                {
                    PrmResInfo[i] = new EvlavanServoPRMINFO();
                }
                GetSigmaLinkIIResPrm(comp, ref PrmResInfo);
                ListPrmResInfo.Add(PrmResInfo);

                // コマンドデータパラメータ
                if (IsCommandDataEnabled)
                {
                    // Built only when command data is enabled; otherwise ListPrmCmdInfo gets no
                    // entry for any axis.
                    PrmCmdInfo = new EvlavanServoPRMINFO[4];
                    for (int i = 0; i < PrmCmdInfo.Length; i++)
                    {
                        PrmCmdInfo[i] = new EvlavanServoPRMINFO();
                    }
                    GetSigmaLinkIICmdPrm(comp, ref PrmCmdInfo);
                    ListPrmCmdInfo.Add(PrmCmdInfo);
                }

                // シーケンス入力パラメータ
                PrmSeqInInfo = new EvlavanServoPRMINFO[2];
                for (int i = 0; i < PrmSeqInInfo.Length; i++)
                {
                    PrmSeqInInfo[i] = new EvlavanServoPRMINFO();
                }
                GetSigmaLinkIISeqInPrm(comp, ref PrmSeqInInfo);
                ListPrmSeqInInfo.Add(PrmSeqInInfo);

                // シーケンス出力パラメータ
                if (IsSequenceOutputEnabled)
                {
                    // Built only when sequence output is enabled; otherwise ListPrmSeqOutInfo gets
                    // no entry for any axis.
                    PrmSeqOutInfo = new EvlavanServoPRMINFO[1];
                    for (int i = 0; i < PrmSeqOutInfo.Length; i++)
                    {
                        PrmSeqOutInfo[i] = new EvlavanServoPRMINFO();
                    }
                    GetSigmaLinkIISeqOutPrm(comp, ref PrmSeqOutInfo);
                    ListPrmSeqOutInfo.Add(PrmSeqOutInfo);
                }

                // 入力信号選択パラメータ
                PrmInptSgnlInfo = new EvlavanServoPRMINFO[1];
                for (int i = 0; i < PrmInptSgnlInfo.Length; i++)
                {
                    PrmInptSgnlInfo[i] = new EvlavanServoPRMINFO();
                }
                GetSigmaLinkIIInputSignalSelPrm(comp, ref PrmInptSgnlInfo);
                ListPrmInptSgnlInfo.Add(PrmInptSgnlInfo);

                // The IDs filled into the input-signal definitions are collected so their current
                // values can be read from the servo.
                uint[] prmIds = new uint[PrmInptSgnlInfo.Length];
                for (int i = 0; i < PrmInptSgnlInfo.Length; i++)
                {
                    prmIds[i] = PrmInptSgnlInfo[i].id;
                }

                ItemParameterServoValue[] prmValues = new ItemParameterServoValue[PrmInptSgnlInfo.Length];
                for (int i = 0; i < PrmInptSgnlInfo.Length; i++)
                {
                    prmValues[i] = new ItemParameterServoValue();
                }

                // Values are kept only when ReadServoValue returns 1; otherwise nothing is
                // appended, so ListInptSgnlValInfo can hold fewer arrays than ListPrmInptSgnlInfo.
                if (ReadServoValue(comp, prmIds, ref prmValues) == 1)
                {
                    ListInptSgnlValInfo.Add(prmValues);
                }
            }
            updataFlg = true;

            ObservableCollection<ItemServoNodeInfo> servoNode = new ObservableCollection<ItemServoNodeInfo>();
            // Node and motor type are looked up on the axis component, and the servo name on the
            // servo component.
            if (GetServoNode(servoInfo.AxisComponentId, ref servoNode))
            {
                servoInfo.ServoNode = servoNode;
            }

            string motorTypeName = string.Empty;
            if (GetMotorTypeName(servoInfo.AxisComponentId, ref motorTypeName))
            {
                servoInfo.MotorTypeName = motorTypeName;
            }

            string servoName = string.Empty;
            if (GetServoName(servoInfo.ComponentId, ref servoName))
            {
                servoInfo.ServoName = servoName;
            }

            // The version and servo ID come from the servo component's axis info, not from the
            // axis component.
            axisInfo = _componentService.GetComponent(servoInfo.ComponentId).GetAxisInfo();
            m_Version = axisInfo.version;
            servoInfo.ServoId = axisInfo.servo;

            // Cached on the model as well as returned.
            ServoInfo = servoInfo;
            return servoInfo;
        }

        /// <summary>
        /// セミ・フルエンコーダデータ取得
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <returns>ObservableCollection<EncoderData></returns>
        public ObservableCollection<ItemEncoderData> GetSemiEncoderInfo(uint componentId)
        {
            ObservableCollection<ItemEncoderData> d_encoderInfo = new ObservableCollection<ItemEncoderData>();
            string strText = string.Empty;
            int lstCount = 0;
            // mscnt is nonzero when any node belongs to a master numbered above 1; that switches
            // combo Ids and labels to the master-qualified form.
            int mscnt = m_NodeAddressList.Count(x => x.MasterNo > 1);
            // Runs before the loop, which reads ListEnValInfo and ListPrmEnInfo by position.
            UpdateListPrmEnInfo();
            // lstCount advances only after a row is added, so it stays the current axis's position
            // in both encoder lists.
            foreach (uint comp in m_CompList)
            {
                ItemEncoderData encoderData = new ItemEncoderData();
                encoderData.ServoId = m_ServoId;
                encoderData.CompornentId = comp;

                strText = string.Empty;
                if (GetAxisName(comp, ref strText))
                {
                    encoderData.AxisName = strText;
                }
                encoderData.EncoderName = _resourceService.GetResourceString(_resxName, "GRID_SC_ENCODER");

                // Since this stops the loop before the first row is added, an empty collection is
                // returned in that case.
                if (0 == ListEnValInfo.Count)
                {
                    //ListEnValInfoが取れてないので以降の処理は実行しない
                    break;
                }

                //エンコーダデータ取得
                ItemParameterServoValue[] aEnPrmValue = ListEnValInfo[lstCount];
                // The first encoder value is split into a node address and a node format; below,
                // the format is used as a zero-based master index.
                uint node_add = SigmaLinkIICommon.GET_nibbleValue(aEnPrmValue[0].Value, 2, 0);
                uint node_format = SigmaLinkIICommon.GET_nibbleValue(aEnPrmValue[0].Value, 1, 2);
                // 初期値
                uint initial_value = 0;
                // The initial value is parsed from its text form; if parsing fails, initial_value
                // stays 0.
                uint.TryParse(ListPrmEnInfo[lstCount][0].initial_value.ToString(), out initial_value);

                List<ItemComboInfo> nodeno = new List<ItemComboInfo>();

                // The combo starts from GetNoDataCombo; its first item is the one selected when
                // the stored value equals the initial value.
                nodeno = GetNoDataCombo();

                // ノードNoコンボ作成
                foreach (NodeAddressItem item in m_NodeAddressList)
                {
                    //①内蔵アラーム転送モード（スレーブアドレスからのアラーム番号0000を送信）
                    bool f1 = false;
                    bool f2 = false;
                    // A node is offered only when ChkNodeFormat sets a flag for format 0x00 or
                    // 0x10.
                    ChkNodeFormat(item.NodeFormat, 0x00, ref f1);
                    ChkNodeFormat(item.NodeFormat, 0x10, ref f2);

                    if (f1 || f2)
                    {
                        uint val = 0;
                        string info;

                        val = item.NodeAddress;
                        if (mscnt > 0)
                        {
                            // With several masters the Id carries the master: MasterNo 2 and
                            // address 0x21 give 0x21 + 1 × 100000 = 100033, labelled with that
                            // master's name followed by -0x21.
                            val += (item.MasterNo - 1) * this.ID_BASE_100000;
                            info = string.Format("{0}-0x{1:x2}", GetMasterNm(item.MasterNo, false), item.NodeAddress);
                        }
                        else
                        {
                            // With one master the Id is the bare address and the label is only the
                            // hex address, e.g. 0x05.
                            info = string.Format("0x{0:x2}", item.NodeAddress);
                        }
                        nodeno.Add(new ItemComboInfo
                        {
                            Id = val,
                            Name = info,
                        });
                    }
                }
                encoderData.NodeNoItem = nodeno;

                // The stored setting is encoded the same way: format 1 and address 0x21 give
                // 100033, which matches the combo entry for MasterNo 2, and format 0 matches a
                // single-master entry directly.
                uint selectId = node_format * ID_BASE_100000 + node_add;
                var selectItem = nodeno.FirstOrDefault(x => x.Id == selectId);
                // With no match, a stored value that differs from the initial value gets an
                // unknown-node entry appended and selected, so the current setting stays visible;
                // otherwise the first combo item is selected. The master-qualified label is used
                // when several masters exist or the format is above 0.
                if (null == selectItem)
                {
                    //②マスターインデックスが１以上の時のアラーム転送モード（0100（4bit目：1）+スレーブアドレスからのアラーム番号）
                    if (mscnt > 0 || node_format > 0)
                    {
                        if (aEnPrmValue[0].Value != initial_value)
                        {
                            // 今の(node_format + 1)はマスターからの相対ではない。絶対位置の値（0,1,2）
                            string info = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE_UNKNOWN"), GetMasterNm(node_format+1, false) + string.Format("-0x{0:x2}", node_add));
                            //未定義の値だったのでリストに追加して選択状態とする(初期値は、未設定とする)
                            encoderData.NodeNoItem.Add(new ItemComboInfo
                            {
                                Id = selectId,
                                Name = info,
                            });
                            // Looked up again in the extended list, so the selection is the entry
                            // just added.
                            selectItem = encoderData.NodeNoItem.FirstOrDefault(x => x.Id == selectId);
                            encoderData.SelectNodeNo = selectItem;
                        }
                        else
                        {
                            selectItem = encoderData.NodeNoItem.FirstOrDefault();
                            encoderData.SelectNodeNo = selectItem;
                        }
   
                    }
                    else
                    {
                        // Single-master form of the same rule; the unknown label shows only the
                        // hex address.
                        if (aEnPrmValue[0].Value != initial_value)
                        {
                            string info = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE_UNKNOWN"), string.Format("0x{0:x2}", node_add));
                            //未定義の値だったのでリストに追加して選択状態とする(初期値は、未設定とする)
                            encoderData.NodeNoItem.Add(new ItemComboInfo
                            {
                                Id = selectId,
                                Name = info,
                            });
                            selectItem = encoderData.NodeNoItem.FirstOrDefault(x => x.Id == selectId);
                            encoderData.SelectNodeNo = selectItem;
                        }
                        else
                        {
                            selectItem = encoderData.NodeNoItem.FirstOrDefault();
                            encoderData.SelectNodeNo = selectItem;
                        }
                    }
                }
                else
                {
                    // An entry that matched by Id but has no Name is handled like an unmatched
                    // one, through the same two branches as above.
                    if (null == selectItem.Name)
                    {
                        //②マスターインデックスが１以上の時のアラーム転送モード（0100（4bit目：1）+スレーブアドレスからのアラーム番号）
                        if (mscnt > 0 || node_format > 0)
                        {
                            if (aEnPrmValue[0].Value != initial_value)
                            {
                                string info = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE_UNKNOWN"), GetMasterNm(node_format+1, false) + string.Format("-0x{0:x2}", node_add));
                                //未定義の値だったのでリストに追加して選択状態とする(初期値は、未設定とする)
                                encoderData.NodeNoItem.Add(new ItemComboInfo
                                {
                                    Id = selectId,
                                    Name = info,
                                });
                                selectItem = encoderData.NodeNoItem.FirstOrDefault(x => x.Id == selectId);
                                encoderData.SelectNodeNo = selectItem;
                            }
                            else
                            {
                                selectItem = encoderData.NodeNoItem.FirstOrDefault();
                                encoderData.SelectNodeNo = selectItem;
                            }
                        }
                        else
                        {
                            if (aEnPrmValue[0].Value != initial_value)
                            {
                                string info = string.Format(_resourceService.GetResourceString(_resxName, "COMBO_NODE_UNKNOWN"), string.Format("0x{0:x2}", node_add));
                                //未定義の値だったのでリストに追加して選択状態とする(初期値は、未設定とする)
                                encoderData.NodeNoItem.Add(new ItemComboInfo
                                {
                                    Id = selectId,
                                    Name = info,
                                });
                                selectItem = encoderData.NodeNoItem.FirstOrDefault(x => x.Id == selectId);
                                encoderData.SelectNodeNo = selectItem;
                            }
                            else
                            {
                                selectItem = encoderData.NodeNoItem.FirstOrDefault();
                                encoderData.SelectNodeNo = selectItem;
                            }
                        }
                    }
                    else
                    {
                        // A named match is selected as it is.
                        encoderData.SelectNodeNo = selectItem;
                    }
                }

                // SelectNodeNoVal mirrors the chosen item's Id, which is the combined master and
                // address value.
                encoderData.SelectNodeNoVal = encoderData.SelectNodeNo.Id;
                encoderData.IsVisibilityCbxNodeNo = Visibility.Visible;

                // Rows start unmodified because they reflect values just read.
                encoderData.ModifyFlg = false;

                d_encoderInfo.Add(encoderData);
                lstCount++;
            }

            return d_encoderInfo;
        }
    }
}
