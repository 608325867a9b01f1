/*
 * Keeps the state of one registered component: a ComponentInfo object graph describing the device
 * and its connection, an axis index, several standalone status flags, a folder name and a map of
 * extra values keyed by string. The ComponentInfo accessors move data by value through a chain of
 * copy methods. CopyComponentInfo calls CopyMDLConInfo, which calls CopyAxisInfo, CopyMDLConInfo2,
 * CopyMpOpenInfo and CopyClientInfo, so GetComponentInfo and SetComponentInfo never share the
 * stored graph with the caller. GetMpOpenInfo, the BTO and special-spec setters and
 * SetAxisLogicalName work on the stored graph directly instead. Instances are created by
 * ComponentManager.AddComponent and reached through IComponent.
 */
using NorroBex.Infrastructure.Interfaces;
using System.Collections;
using System.Runtime.ExceptionServices;

namespace NorroBex.Components.Manager
{
    /// <summary>
    /// Every accessor is virtual, so a derived class can change how a value is stored or copied,
    /// but AddComponent only ever creates this base type.
    /// </summary>
    internal class ComponentBase : IComponent
    {
        #region MEMBER
        /// <summary>
        /// Kept as uint, while ComponentManager exposes it as Int32 and casts in both directions.
        /// </summary>
        private uint AxisIndex;                     // 制御対象軸の Index 番号
        /// <summary>
        /// Root of the stored object graph; it is created in the constructor and never set to null
        /// in this class, and several getters dereference it and its MDLConInfo without checks.
        /// </summary>
        private ComponentInfo componentInfo;        // コンポーネント情報
        /// <summary>
        /// Not assigned in the constructor, so it holds the C# default of false until SetIsOnline
        /// is called.
        /// </summary>
        private bool IsOnline;                      // オンラインフラグ
        private string FolderName;                  // フォルダ名
        private bool IsGoonConnect;                 // 切断継続ステータス
        private bool IsPnlCommandFlag;              // 通信制御用フラグ
        /// <summary>
        /// Starts false in the constructor; only SetIsMPEDeletedFlag changes it.
        /// </summary>
        private bool IsMPEDeletedFlag;              // 制御マネージャDeleteステータス
        /// <summary>
        /// Extra values keyed by string; SetAdditionalInfo replaces the value of a repeated key
        /// rather than adding a second entry.
        /// </summary>
        private Hashtable AdditionalInfo;           // 追加情報
        #endregion

        #region 軸コンポーネント情報設定/取得

        //---------------------------------------------------
        // コンストラクタ
        //---------------------------------------------------
        public ComponentBase()
        {
            AxisIndex = 0;
            // Created here so the accessors that dereference componentInfo have an object to work
            // on from the first call.
            componentInfo = new ComponentInfo();
            FolderName = "";
            IsGoonConnect = false;
            IsPnlCommandFlag = false;
            IsMPEDeletedFlag = false;              // 制御マネージャDelete済みフラグ:false 
            AdditionalInfo = new Hashtable();
        }

        //---------------------------------------------------
        // 動作データ取得(axisIndex)
        //---------------------------------------------------
        public virtual uint GetAxisIndex()
        {
            return AxisIndex;
        }

        //---------------------------------------------------
        // 動作データ設定(axisIndex)
        //---------------------------------------------------
        public virtual void SetAxisIndex(uint axisIndex)
        {
            // No range check; ComponentManager passes in the uint cast of its Int32 argument.
            AxisIndex = axisIndex;
        }

        //---------------------------------------------------
        // ComponentInfo取得
        //---------------------------------------------------
        public virtual ComponentInfo GetComponentInfo()
        {
            // Returns a detached copy: the stored info is copied value by value into a fresh
            // object, so edits the caller makes to the result do not reach this component.
            ComponentInfo res = new ComponentInfo();
            CopyComponentInfo(res, componentInfo);
            return res;
        }

        //---------------------------------------------------
        // ComponentInfo設定
        //---------------------------------------------------
        public virtual void SetComponentInfo(ComponentInfo info)
        {
            // Recreates the root if it is missing, so the copy has a target; a null info leaves
            // the stored values unchanged because CopyComponentInfo skips when either side is
            // null.
            if (componentInfo == null)
            {
                componentInfo = new ComponentInfo();
            }
            CopyComponentInfo(componentInfo, info);
        }

        //---------------------------------------------------
        // ComponentInfo値コピー
        //---------------------------------------------------
        public virtual void CopyComponentInfo(ComponentInfo dist, ComponentInfo src)
        {
            // Copies nothing when either argument is null. Scalar and string fields are assigned
            // directly, while MDLConInfo is copied member by member into the destination's own
            // object.
            if (dist != null && src != null)
            {
                dist.DeviceType = src.DeviceType;
                dist.CMDeviceType = src.CMDeviceType;
                // The destination object is allocated first because CopyMDLConInfo does nothing
                // with a null destination, which would otherwise drop the source's connection
                // info.
                if (dist.MDLConInfo == null)
                {
                    dist.MDLConInfo = new EvlavanServoMDL_CONINFO();
                }
                // If src.MDLConInfo is null, the destination keeps the MDLConInfo it already had,
                // for example the empty one allocated just above.
                CopyMDLConInfo(dist.MDLConInfo, src.MDLConInfo);
                dist.CMID = src.CMID;
                dist.ProtocolType = src.ProtocolType;
                dist.LogicalName = src.LogicalName;
                dist.BTONumber = src.BTONumber;
                // BTONumber and SpecialSpecType travel with the copy, so SetComponentInfo replaces
                // any values set earlier through SetBTONumber and SetSpecialSpecType.
                dist.SpecialSpecType = src.SpecialSpecType;
            }
        }

        //---------------------------------------------------
        // 情報コンポーネント取得
        //---------------------------------------------------
        public virtual EvlavanServoAXIS_INFO GetAxisInfo()
        {
            // Copies the stored AxisInfo into a new object, so the caller gets a snapshot;
            // componentInfo.MDLConInfo must exist because it is dereferenced here.
            EvlavanServoAXIS_INFO res = new EvlavanServoAXIS_INFO();
            CopyAxisInfo(res, componentInfo.MDLConInfo.AxisInfo);
            return res;
        }

        //---------------------------------------------------
        // 情報コンポーネント設定
        //---------------------------------------------------
        public virtual void SetAxisInfo(EvlavanServoAXIS_INFO info)
        {
            // The root is null-checked, but MDLConInfo must exist; if the stored AxisInfo is null,
            // CopyAxisInfo gets a null destination and nothing is stored.
            ComponentInfo objTmp = componentInfo;
            if (objTmp != null)
            {
                CopyAxisInfo(objTmp.MDLConInfo.AxisInfo, info);
            }
        }

        //---------------------------------------------------
        // デバイスタイプ取得
        //---------------------------------------------------
        public virtual ComponentInfo.DeviceTypeNum GetDeviceType()
        {
            return componentInfo.DeviceType;
        }

        //---------------------------------------------------
        // デバイスタイプ（制御マネージャアクセス用）取得
        //---------------------------------------------------
        public virtual ComponentInfo.CMDeviceTypeNum GetCMDeviceType()
        {
            return componentInfo.CMDeviceType;
        }

        //---------------------------------------------------
        // EvlavanServoMP_OPEN_INFO情報コンポーネント取得
        //---------------------------------------------------
        public virtual EvlavanServoMP_OPEN_INFO GetMpOpenInfo()
        {
            // Unlike GetComponentInfo and GetAxisInfo, this returns the stored object itself, so
            // changes to the returned value alter this component's data directly.
            return componentInfo.MDLConInfo.MP;
        }

        //---------------------------------------------------
        // EvlavanServoMP_OPEN_INFO情報コンポーネント設定
        //---------------------------------------------------
        public virtual void SetMpOpenInfo(EvlavanServoMP_OPEN_INFO info)
        {
            // Copies into the stored MP object rather than keeping the caller's reference; with a
            // null info or a null stored MP nothing changes.
            CopyMpOpenInfo(componentInfo.MDLConInfo.MP, info);
        }



        //---------------------------------------------------
        // EvlavanServoMDL_CONINFO値コピー
        //---------------------------------------------------
        public virtual void CopyMDLConInfo(EvlavanServoMDL_CONINFO dist, EvlavanServoMDL_CONINFO src)
        {
            // Copies every connection member. Each nested object (AxisInfo, M2, MP, Client) is
            // allocated in the destination when missing and then filled by its own copy method, so
            // the destination ends up with its own nested objects rather than the source's.
            if (dist != null && src != null)
            {
                dist.OnLine = src.OnLine;
                dist.ComPort = src.ComPort;
                dist.ComType = src.ComType;
                dist.AxisAdrs = src.AxisAdrs;
                dist.SelectModuleID = src.SelectModuleID;
                if (dist.AxisInfo == null)
                {
                    dist.AxisInfo = new EvlavanServoAXIS_INFO();
                }
                // This is the deepest part of the copy, because CopyAxisInfo also rebuilds the
                // option entries.
                CopyAxisInfo(dist.AxisInfo, src.AxisInfo);
                dist.ModInfo_nCommType = src.ModInfo_nCommType;
                if (dist.M2 == null)
                {
                    dist.M2 = new EvlavanServoMDL_CONINFOM2();
                }
                CopyMDLConInfo2(dist.M2, src.M2);
                dist.MessageProtocol = src.MessageProtocol;
                dist.SerialNo = src.SerialNo;
                if (dist.MP == null)
                {
                    dist.MP = new EvlavanServoMP_OPEN_INFO();
                }
                CopyMpOpenInfo(dist.MP, src.MP);
                if (dist.Client == null)
                {
                    dist.Client = new EvlavanServoCMAP_CpcClient();
                }
                CopyClientInfo(dist.Client, src.Client);
            }
        }

        //---------------------------------------------------
        // EvlavanServoMDL_CONINFOM2値コピー
        //---------------------------------------------------
        public virtual void CopyMDLConInfo2(EvlavanServoMDL_CONINFOM2 dist, EvlavanServoMDL_CONINFOM2 src)
        {
            // Copies the six M2 settings by assignment; a null on either side leaves the
            // destination untouched, which is why CopyMDLConInfo allocates M2 before calling it.
            if (dist != null && src != null)
            {
                dist.MasterType = src.MasterType;
                dist.OpenMode = src.OpenMode;
                dist.BitRate = src.BitRate;
                dist.IField = src.IField;
                dist.TransCycle = src.TransCycle;
                dist.C2SlotWhenC1 = src.C2SlotWhenC1;
            }
        }

        //---------------------------------------------------
        // EvlavanServoMP_OPEN_INFO値コピー
        //---------------------------------------------------
        public virtual void CopyMpOpenInfo(EvlavanServoMP_OPEN_INFO dist, EvlavanServoMP_OPEN_INFO src)
        {
            // Copies the thirteen MP open settings by plain assignment, including the axis range
            // start and end.
            if (dist != null && src != null)
            {
                dist.nPortNo = src.nPortNo;
                dist.nCpuNo = src.nCpuNo;
                dist.nNetworkNo = src.nNetworkNo;
                dist.nStationNo = src.nStationNo;
                dist.nUnitNo = src.nUnitNo;
                dist.IPAddress = src.IPAddress;
                dist.nTimeOut = src.nTimeOut;
                dist.nCirNo = src.nCirNo;
                dist.nAxisNo = src.nAxisNo;
                dist.ulType = src.ulType;
                dist.nMasterType = src.nMasterType;
                dist.nAxisRangeStart = src.nAxisRangeStart;
                dist.nAxisRangeEnd = src.nAxisRangeEnd;
            }
        }

        //---------------------------------------------------
        // EvlavanServoCMAP_CpcClient値コピー
        //---------------------------------------------------
        public virtual void CopyClientInfo(EvlavanServoCMAP_CpcClient dist, EvlavanServoCMAP_CpcClient src)
        {
            // Copies the seven client connection fields by plain assignment, with the same null
            // guard as the other copy methods.
            if (dist != null && src != null)
            {
                dist.ServerIPAddress = src.ServerIPAddress;
                dist.ServerPortNo = src.ServerPortNo;
                dist.Password = src.Password;
                dist.nServerPortId = src.nServerPortId;
                dist.nKind = src.nKind;
                dist.MachineAdr = src.MachineAdr;
                dist.nMachineCpu = src.nMachineCpu;
            }
        }

        //---------------------------------------------------
        // EvlavanServoAXIS_INFO値コピー
        //---------------------------------------------------
        public virtual void CopyAxisInfo(EvlavanServoAXIS_INFO dist, EvlavanServoAXIS_INFO src)
        {
            // Scalars and strings are assigned, while the option list is rebuilt, so the
            // destination never shares option entries with the source.
            if (dist != null && src != null)
            {
                dist.axis = src.axis;
                dist.axis_no = src.axis_no;
                dist.servo = src.servo;
                dist.servo_str = src.servo_str;
                dist.y_mod = src.y_mod;
                dist.version = src.version;
                dist.devversion = src.devversion;
                dist.capacity = src.capacity;
                dist.option = src.option;
                dist.option_str = src.option_str;
                dist.op_y_mod = src.op_y_mod;
                dist.op_version = src.op_version;
                dist.motor = src.motor;
                dist.motor_str = src.motor_str;
                dist.encoder = src.encoder;
                dist.en_version = src.en_version;
                dist.spec_ver = src.spec_ver;
                dist.sv_control_type = src.sv_control_type;
                dist.cSerialNo = src.cSerialNo;
                dist.lSeriesID = src.lSeriesID;
                dist.nOptionNum = src.nOptionNum;
                // A new three-slot array replaces whatever the destination held on every call, so
                // options from an earlier copy do not linger; slots past the source array's length
                // stay null, e.g. a two-entry source leaves index 2 null.
                dist.clsOption = new EvlavanServoOPTION_INFO[3];
                for (int i = 0; i < src.clsOption.Length; i++)
                {
                    // Each entry is a fresh object filled field by field, so later edits to a
                    // source option do not show in the copy; every source entry up to its length
                    // must be non-null.
                    dist.clsOption[i] = new EvlavanServoOPTION_INFO();
                    dist.clsOption[i].nType = src.clsOption[i].nType;
                    dist.clsOption[i].option = src.clsOption[i].option;
                    dist.clsOption[i].option_str = src.clsOption[i].option_str;
                    dist.clsOption[i].op_y_mod = src.clsOption[i].op_y_mod;
                    dist.clsOption[i].op_version = src.clsOption[i].op_version;
                    dist.clsOption[i].op_ymod_type = src.clsOption[i].op_ymod_type;
                    dist.clsOption[i].op_ymod_version = src.clsOption[i].op_ymod_version;
                    dist.clsOption[i].nExtension = src.clsOption[i].nExtension;
                    dist.clsOption[i].op_support = src.clsOption[i].op_support;
                }
                dist.exaddr = src.exaddr;
                dist.inputMask = src.inputMask;
                dist.outputMask = src.outputMask;
                dist.y_mod_type = src.y_mod_type;
                dist.y_mod_version = src.y_mod_version;
                dist.servo_state = src.servo_state;
                // logicalName is copied too, so a name set through SetAxisLogicalName survives
                // later GetAxisInfo and SetAxisInfo round trips.
                dist.logicalName = src.logicalName;
                dist.search_cm_servoid = src.search_cm_servoid;
            }
        }

        #endregion

        #region ComponentInfo用の情報取得/情報設定

        //---------------------------------------------------
        // オンラインフラグ取得
        //---------------------------------------------------
        public virtual bool GetIsOnline()
        {
            return IsOnline;
        }

        //---------------------------------------------------
        // オンラインフラグ設定
        //---------------------------------------------------
        public virtual void SetIsOnline(bool isOnline)
        {
            IsOnline = isOnline;
        }

        //---------------------------------------------------
        // BTO番号取得
        //---------------------------------------------------
        public virtual uint GetBTONumber()
        {
            // The BTO number and special spec type live inside componentInfo rather than in their
            // own fields, so they are also carried by the GetComponentInfo and SetComponentInfo
            // copies.
            return componentInfo.BTONumber;
        }

        //---------------------------------------------------
        // BTO番号設定
        //---------------------------------------------------
        public virtual void SetBTONumber(uint btoNumber)
        {
            // Writes straight into the stored info; a later SetComponentInfo call overwrites it
            // with the incoming BTONumber.
            componentInfo.BTONumber = btoNumber;
        }
        
        //---------------------------------------------------
        // 特注仕様の種別取得
        //---------------------------------------------------
        public virtual uint GetSpecialSpecType()
        {
            return componentInfo.SpecialSpecType;
        }

        //---------------------------------------------------
        // 特注仕様の種別設定
        //---------------------------------------------------
        public virtual void SetSpecialSpecType(uint specType)
        {
            componentInfo.SpecialSpecType = specType;
        }

        //---------------------------------------------------
        // フォルダ名取得
        //---------------------------------------------------
        public virtual string GetFolderName()
        {
            // Starts empty rather than null from the constructor.
            return FolderName;
        }

        //---------------------------------------------------
        // フォルダ名設定
        //---------------------------------------------------
        public virtual void SetFolderName(string strFolderName)
        {
            FolderName = strFolderName;
        }

        //---------------------------------------------------
        // 通信中切断継続ステータス取得
        //---------------------------------------------------
        public virtual bool GetIsGoonConnect()
        {
            return IsGoonConnect;
        }

        //---------------------------------------------------
        // 通信中切断継続ステータス設定
        //---------------------------------------------------
        public virtual void SetIsGoonConnect(bool isGoonConnect)
        {
            IsGoonConnect = isGoonConnect;
        }

        //---------------------------------------------------
        // 通信制御用フラグ取得
        //---------------------------------------------------
        public virtual bool GetIsPnlCommandFlag()
        {
            return IsPnlCommandFlag;
        }

        //---------------------------------------------------
        // 通信制御用フラグ設定
        //---------------------------------------------------
        public virtual void SetIsPnlCommandFlag(bool isPnlCommandFlag)
        {
            IsPnlCommandFlag = isPnlCommandFlag;
        }

        //---------------------------------------------------
        //  対象コンポーネントAxisInfo.logicalNameに設定
        //---------------------------------------------------
        public virtual void SetAxisLogicalName(string logicalName)
        {
            // Writes into the stored AxisInfo directly, so componentInfo.MDLConInfo and its
            // AxisInfo must both exist.
            componentInfo.MDLConInfo.AxisInfo.logicalName = logicalName;
        }

        //---------------------------------------------------
        //  制御マネージャDeleteステータス取得
        //---------------------------------------------------
        public virtual bool GetIsMPEDeletedFlag()
        {
            return IsMPEDeletedFlag;
        }
        
        //---------------------------------------------------
        //  制御マネージャDeleteステータス設定
        //  true:'CS_nLServoCMIF.Clse' 	を行った
        //       'CS_nLServoCMIF.Delet'	を行った
        //  false: 初期状態あるいは
        //'CS_nLServoCMIF.Delet'	を行う前の状態（Openした状態)
        //---------------------------------------------------
        public virtual void SetIsMPEDeletedFlag(bool bValue)
        {
            IsMPEDeletedFlag = bValue;
        }

        //---------------------------------------------------
        // 追加情報設定
        //---------------------------------------------------
        public virtual void SetAdditionalInfo(string sKey, object objectVal)
        {
            // ContainsKey chooses between Add and the indexer, so a repeated key replaces its
            // value; Hashtable rejects a null key with an exception.
            if (!AdditionalInfo.ContainsKey(sKey))
            {
                AdditionalInfo.Add(sKey, objectVal);
            }
            else
            {
                AdditionalInfo[sKey] = objectVal;
            }
        }

        //---------------------------------------------------
        // 追加情報取得
        //---------------------------------------------------
        public virtual object GetAdditionalInfo(string sKey)
        {
            // Hashtable's indexer returns null for a key that was never set, so callers cannot
            // tell a missing key from a stored null.
            return AdditionalInfo[sKey];
        }
        #endregion
    }
}
