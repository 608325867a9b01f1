/*
 * Plain data holders for device connections, slot scans, parameter-table editing, trace setup,
 * monitoring lists and anomaly-detection headers. Nearly every type is a class with public fields
 * whose constructor sets numbers to zero and strings to empty, and allocates arrays at fixed
 * lengths, so callers can index into them at once. The connection types nest: ComponentInfo owns
 * an EvlavanServoMDL_CONINFO, which owns M2, MP, AxisInfo and Client objects, and each Clone
 * method calls the Clone of the level below to build a separate copy. EvlavanServoMP_SLOT_DATA_OUT
 * allocates a large set of arrays once, and Initialize then resets it in place.
 */
using System;

namespace NorroBex.Infrastructure.Interfaces
{
    #region fm_type_rt.h
    //------------------------------------------------------------------------------
    // MP Lib用  Message Open  引数情報
    public class EvlavanServoMP_MESSAGE_MASTER_OPEN_IN
    {
        public UInt16 usDeviceIndex;	        // [in] デバイスID (boardindex)
        public UInt32 MasterType;				// [in] マスタ種別
        public UInt32 bOpenMode;			    // [in] 動作モード
        public UInt32 BitRate;					// [in] 通信速度
        public UInt32 szIField;					// [in] インターフェースフィールドサイズ[byte]
        public UInt32 tTransCycle;				// [in] 通信周期[usec]
        public UInt32 nSlaves;					// [in] サーボ数
        public UInt32 bC2SlotWhenC1;			// [in] マスタ種別がC1の場合のC2スロットの使用の有無
        /// <summary>
        /// The constructor always gives this 255 entries, whatever nSlaves holds. Nothing in the
        /// class keeps nSlaves in step with how much of the array is filled, so loops over it
        /// should stop at nSlaves and never run past 255.
        /// </summary>
        public byte[] pSlaveAdrs;				// [in] スレーブアドレス配列
        /// <summary>
        /// Built eagerly so callers can set its fields without a null check. At construction it is
        /// a new object of its own and is not shared with any EvlavanServoMDL_CONINFO.MP.
        /// </summary>
        public EvlavanServoMP_OPEN_INFO MpOpenInfo;

        /// <summary>
        /// Besides zeroing the scalars, this allocates the 255-byte slave-address array and a new
        /// open-info object, so a fresh instance holds no null references.
        /// </summary>
        public EvlavanServoMP_MESSAGE_MASTER_OPEN_IN()
        {
            usDeviceIndex = 0;
            MasterType = 0;
            bOpenMode = 0;
            BitRate = 0;
            szIField = 0;
            tTransCycle = 0;
            nSlaves = 0;
            bC2SlotWhenC1 = 0;
            pSlaveAdrs = new byte[255];
            MpOpenInfo = new EvlavanServoMP_OPEN_INFO();
        }
    }

    // MP Lib用  Message Open  戻り値
    public class EvlavanServoMP_MESSAGE_MASTER_OPEN_OUT
    {
        public UInt16 usDeviceIndex;          // レジストボード・サーバの通信経路ID 0..7
        public UInt32 ErrCode;					// エラー-コード
        public UInt32 ErrSts;					// エラー状態
        public UInt32 MasterType;				// マスタ種別
        public UInt32 BitRate;					// 通信速度
        public UInt32 szIField;					// インターフェースフィールドサイズ[byte]
        public UInt32 tTransCycle;				// 通信周期[usec]
        public UInt32 nSlaves;					// サーボ数
        public UInt32 bC2SlotWhenC1;			// マスタ種別がC1の場合のC2スロットの使用の有無
        /// <summary>
        /// Sized 255 like the input side's pSlaveAdrs, so an input array can be copied into this
        /// one entry for entry with Array.Copy and no length check.
        /// </summary>
        public byte[] pSlaveAdrs;				// スレーブアドレス配列

        /// <summary>
        /// Zeroes the result fields and allocates the 255-byte address array, so a result that was
        /// never filled reads as all zeros rather than throwing.
        /// </summary>
        public EvlavanServoMP_MESSAGE_MASTER_OPEN_OUT()
        {
            usDeviceIndex = 0;
            ErrCode = 0;
            ErrSts = 0;
            MasterType = 0;
            BitRate = 0;
            szIField = 0;
            tTransCycle = 0;
            nSlaves = 0;
            bC2SlotWhenC1 = 0;
            pSlaveAdrs = new byte[255];
        }
    }

    // スロット走査 スレーブ情報型
    public class EvlavanServoSLOT_SCAN_SLAVE_INFO
    {
        public byte[] pCyclicSlaveAxisNo;  // 自分サーボのアドレス-IDを格納する場合は-2,他軸が対象の場合は-1、重複を認める場合は255,確定前は255
        public byte[] pCyclicSlaveAdrs;		// スレーブ SerCos-アドレス
        public byte[] pCyclicSlaveCode;    // スレーブ戻り値
        public string[] pCyclicSlaveName;	// スレーブ Name
        public string[] pCyclicSlaveStationName;	// スレーブ MP_LIB_Adrs_SetSlotパラメータ 局名
        public UInt32[] pCyclicSlaveState;	// スレーブ状態
        public UInt32[] ulType;				// スレーブ種別
        public byte[] pCyclicSlaveExAdrs;	// スレーブ 拡張SerCos-アドレス
        public UInt32[] pCyclicSlaveVendorCode;	// スレーブ ベンダコード
        public UInt32[] pCyclicSlaveDeviceCode;	// スレーブ デバイスコード
        public ushort[] pCyclicSlaveProfile;	// スレーブ プロファイル
        public UInt32[] pCyclicSlaveSeriesID;	// スレーブ SeriesID
        public string pSerialNo;			// シリアル番号
        public string[] pLogicaName;		// 論理軸名称
        public UInt32[] pCyclicSlaveSubDeviceCode;	// サブデバイスコード
        public ushort[] pCyclicSlaveProfileVer;	// プロファイルVer
        public UInt32[] ulServoID;			// サーボID

        /// <summary>
        /// Every per-slave array gets 255 entries, and Initialize clears position j in many of them
        /// together, so index j across the arrays describes one slave. The entries of the string
        /// arrays start as null, not empty, until something assigns them.
        /// </summary>
        public EvlavanServoSLOT_SCAN_SLAVE_INFO()
        {
            pCyclicSlaveAxisNo = new byte[255];
            pCyclicSlaveAdrs = new byte[255];
            pCyclicSlaveCode = new byte[255];
            pCyclicSlaveName = new string[255];
            pCyclicSlaveStationName = new string[255];
            pCyclicSlaveState = new UInt32[255];
            ulType = new UInt32[255];
            pCyclicSlaveExAdrs = new byte[255];
            pCyclicSlaveVendorCode = new UInt32[255];
            pCyclicSlaveDeviceCode = new UInt32[255];
            pCyclicSlaveProfile = new ushort[255];
            pCyclicSlaveSeriesID = new UInt32[255];
            pLogicaName = new string[255];

            // A single string for the whole entry, unlike the per-slave arrays around it; it
            // starts empty rather than null.
            pSerialNo = string.Empty;
            pCyclicSlaveSubDeviceCode = new UInt32[255];
            pCyclicSlaveProfileVer = new ushort[255];
            ulServoID = new UInt32[255];

        }
    }

    // MP Lib用  SLOT  備考
    public class EvlavanServoMP_SLOT_DATA_SPARE
    {
        public UInt32 BitRate;
        public UInt32 szIField;
        public UInt32 nCyclicSlaves;
        public byte[] pCyclicSlaveAdrs;
        public UInt32[] nSlaveTypeID;

        /// <summary>
        /// Holds a reduced copy of slot data: two scalars, a slave count and two 255-entry arrays,
        /// all zero at construction. EvlavanServoMP_SLOT_DATA_OUT keeps three of these and clears
        /// them in Initialize.
        /// </summary>
        public EvlavanServoMP_SLOT_DATA_SPARE()
        {
            BitRate = 0;
            szIField = 0;
            nCyclicSlaves = 0;
            pCyclicSlaveAdrs = new byte[255];
            nSlaveTypeID = new UInt32[255];
        }
    }


    // MP Lib用  SLOT  戻り値
    public class EvlavanServoMP_SLOT_DATA_OUT
    {
        public UInt32 ErrCode;			// エラー-コード
        public UInt32 ErrSts;			// エラー状態
        public UInt32 C1;	// C１･C2･C3、マスタの種類
        public UInt32 C2Slot;	    // C1で動作した場合のC2に該当するSLOT
        public UInt32 BitRate;			// 動作通信速度 (Mbps)
        public UInt32 szIField;			// 動作通信インターフェース-フィールド=サイズ
        public UInt32 tTransCycle;		// 実測通信周期 (nsec)
        public UInt32 tTimeSlot;		// タイムスロット
        /// <summary>
        /// Indexed in step with pSlaveInfo and nSlaveTypeID. Initialize clears entry i of all three
        /// in the same loop, for i from 0 to 15.
        /// </summary>
        public UInt32[] nCyclicSlaves;  // 実測スレーブ数(正常に応答したスレーブ数の合計)
        public UInt32 nRetrySlots;      // リトライスロット数(timeout、CRCエラーが多発した(16swait回数以上)の軸数
        // SLOTが見つかったスレーブの情報を格納するシステムが独自定義した型
        public EvlavanServoSLOT_SCAN_SLAVE_INFO[] pSlaveInfo;
        /// <summary>
        /// Jagged, 16 by 255. The outer index matches pSlaveInfo, and the inner index matches a
        /// slave's position in that entry's per-slave arrays, as the nested loop in Initialize
        /// shows.
        /// </summary>
        public uint[][] nSlaveTypeID;  // スレーブ 種別ID
        /// <summary>
        /// Exactly three entries. Initialize loops over Spare.Length, so a different count here is
        /// followed there automatically, unlike the literal 16 used for the other arrays.
        /// </summary>
        public EvlavanServoMP_SLOT_DATA_SPARE[] Spare;	// 0:C1用、1:他C1用、2:C2用

        public UInt32 ulOtherCirNo; // C1時に他回線のC1を検出したC1回線番号

        /// <summary>
        /// Allocates every nested object up front: 16 slave-info objects of 16 arrays of 255 each
        /// (65280 elements), 16 rows of 255 type IDs (4080), 3 spares of 510 and 16 counts, about
        /// 70,900 elements in all. Resetting an existing instance with Initialize avoids repeating
        /// this allocation for each scan.
        /// </summary>
        public EvlavanServoMP_SLOT_DATA_OUT()
        {
            ErrCode = 0;
            ErrSts = 0;
            C1 = 0;
            C2Slot = 0;
            BitRate = 0;
            szIField = 0;
            tTransCycle = 0;
            tTimeSlot = 0;
            // One count per slave-info entry. The length 16 matches the outer length of pSlaveInfo
            // and nSlaveTypeID below.
            nCyclicSlaves = new UInt32[16];
            nRetrySlots = 0;

            pSlaveInfo = new EvlavanServoSLOT_SCAN_SLAVE_INFO[16];
            // A new array of a class type holds only nulls, so each element is constructed here.
            // Initialize indexes into these objects without checking and would throw
            // NullReferenceException if any were missing.
            for (int i = 0; i < pSlaveInfo.Length; i++)
            {
                pSlaveInfo[i] = new EvlavanServoSLOT_SCAN_SLAVE_INFO();
            }
            // The outer allocation creates 16 null rows, so each row needs its own 255-entry array
            // before Initialize or a caller can write nSlaveTypeID[i][j].
            nSlaveTypeID = new uint[16][];
            for (int i = 0; i < nSlaveTypeID.Length; i++)
            {
                nSlaveTypeID[i] = new uint[255];
            }
            // As with pSlaveInfo, each spare must exist before Initialize touches its fields and
            // arrays.
            Spare = new EvlavanServoMP_SLOT_DATA_SPARE[3];
            for (int i = 0; i < Spare.Length; i++)
            {
                Spare[i] = new EvlavanServoMP_SLOT_DATA_SPARE();
            }
            ulOtherCirNo = 0;
        }

        //==============================================================================
        // Function     : Initialize
        // Description  : スロット走査結果を初期化する
        // Parameters   : なし
        // Returns      : なし
        //==============================================================================
        public void Initialize()
        {
            // Overwrites values in place and keeps every array and nested object. References taken
            // from this instance earlier therefore stay valid and see the cleared values, where
            // reallocating would leave them pointing at stale data.
            ErrCode = 0;
            ErrSts = 0;
            C1 = 0;
            C2Slot = 0;
            BitRate = 0;
            szIField = 0;
            tTransCycle = 0;
            tTimeSlot = 0;
            nRetrySlots = 0;

            // The bounds are the literals 16 and 255, not the array lengths, so this loop relies
            // on the constructor's sizes. Replacing pSlaveInfo, nSlaveTypeID or one of the cleared
            // per-slave arrays with a shorter array makes it throw IndexOutOfRangeException.
            for (int i = 0; i < 16; i++)
            {
                nCyclicSlaves[i] = 0;
                // Clears position j across the listed per-slave arrays and the matching type ID
                // together. A slave that answered in an earlier scan therefore leaves no values
                // behind in these arrays.
                for (int j = 0; j < 255; j++)
                {
                    pSlaveInfo[i].pCyclicSlaveAdrs[j] = 0;
                    pSlaveInfo[i].pCyclicSlaveAxisNo[j] = 0;
                    pSlaveInfo[i].pCyclicSlaveCode[j] = 0;
                    pSlaveInfo[i].pCyclicSlaveDeviceCode[j] = 0;
                    pSlaveInfo[i].pCyclicSlaveExAdrs[j] = 0;
                    // Set to the empty string rather than null, so after Initialize these two name
                    // arrays can be compared or printed without a null check.
                    pSlaveInfo[i].pCyclicSlaveName[j] = "";
                    pSlaveInfo[i].pCyclicSlaveProfile[j] = 0;
                    pSlaveInfo[i].pCyclicSlaveState[j] = 0;
                    pSlaveInfo[i].pCyclicSlaveStationName[j] = "";
                    pSlaveInfo[i].pCyclicSlaveVendorCode[j] = 0;
                    pSlaveInfo[i].ulType[j] = 0;
                    nSlaveTypeID[i][j] = 0;
                }
            }

            // Follows Spare.Length for the outer loop, but each spare's two arrays are still
            // cleared with the fixed bound 255, which matches their constructor size.
            for (int i = 0; i < Spare.Length; i++)
            {
                Spare[i].BitRate = 0;
                Spare[i].szIField = 0;
                Spare[i].nCyclicSlaves = 0;
                for (int j = 0; j < 255; j++)
                {
                    Spare[i].pCyclicSlaveAdrs[j] = 0;
                    Spare[i].nSlaveTypeID[j] = 0;
                }
            }

            ulOtherCirNo = 0;
        }



    }


    // サーボ名称構造体
    public class EvlavanServoAXIS_NAME
    {
        public string axis_name;            // 軸名称

        public EvlavanServoAXIS_NAME()
        {
            axis_name = string.Empty;
        }
    }

    //------------------------------------------------------------------------------
    //--- MDL_CONINFOM2 ------------------------------------------------------------
    //--- コントロールモジュール -------------------------------------------------
    //------------------------------------------------------------------------------
    //--- モジュールコネクション情報 -----------------------------------------------
    public class EvlavanServoMDL_CONINFOM2 : ICloneable
    {
        public UInt32 MasterType;
        public UInt32 OpenMode;
        public UInt32 BitRate;
        public UInt32 IField;
        public UInt32 TransCycle;
        public UInt32 C2SlotWhenC1;

        public EvlavanServoMDL_CONINFOM2()
        {
            MasterType = 0;
            OpenMode = 0;
            BitRate = 0;
            IField = 0;
            TransCycle = 0;
            C2SlotWhenC1 = 0;
        }
        /// <summary>
        /// MemberwiseClone gives a fully independent copy here because every field is a UInt32
        /// value. Changing the copy never affects the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
    // CPC通信クライアント情報
    public class EvlavanServoCMAP_CpcClient : ICloneable
    {
        public string ServerIPAddress;	                // IPアドレス
        public UInt16 ServerPortNo;			            // ポート番号
        public string Password;		                    // パスワード
        public UInt16 nServerPortId;		            // サーバ側ID
        public UInt16 nKind;							// 0:CPCコントローラ、1:PCI-CPC
        public string MachineAdr;		                // コントローラ制御アドレス
        public UInt16 nMachineCpu;						// コントローラ制御-CPU番号

        public EvlavanServoCMAP_CpcClient()
        {
            // 初期化
            ServerIPAddress = string.Empty;
            ServerPortNo = 0;
            Password = string.Empty;
            nServerPortId = 0;
            nKind = 0;
            MachineAdr = string.Empty;
            nMachineCpu = 0;
        }

        /// <summary>
        /// MemberwiseClone copies the numbers and the string references. Strings are immutable in
        /// .NET, so assigning a new string to a field of either copy never changes the other.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
    // Component Manager 用 情報
    public class EvlavanServoMDL_CONINFO : ICloneable
    {
        public UInt32 OnLine;				    // M1:0、M2:1、SR:2、IA:3の2本の送信バッファ
        public UInt32 ComPort;				    // コネクションポート
        public UInt32 ComType;				    // 通信タイプ
        public UInt32 AxisAdrs;				    // SerCos-アドレス
        public int SelectModuleID;              // モジュールID
        public EvlavanServoAXIS_INFO AxisInfo;    // 軸構成情報
        public UInt32 ModInfo_nCommType;        // 通信タイプ
        public EvlavanServoMDL_CONINFOM2 M2;      // M2タイプ通信情報
        public UInt16 MessageProtocol;          // 通信プロトコル
        public string SerialNo;                 // シリアル番号
        public EvlavanServoMP_OPEN_INFO MP;       // MP Lib用  通信路オープン情報
        public EvlavanServoCMAP_CpcClient Client; // CPC通信クライアント情報


        /// <summary>
        /// Every reference field gets a new object, so Clone below can call Clone on each one
        /// without a null check, as long as no caller has assigned null since.
        /// </summary>
        public EvlavanServoMDL_CONINFO()
        {
            OnLine = 0;
            ComPort = 0;
            ComType = 0;
            AxisAdrs = 0;
            SelectModuleID = 0;
            AxisInfo = new EvlavanServoAXIS_INFO();
            ModInfo_nCommType = 0;
            M2 = new EvlavanServoMDL_CONINFOM2();
            MessageProtocol = 0;
            SerialNo = "";
            MP = new EvlavanServoMP_OPEN_INFO();
            Client = new EvlavanServoCMAP_CpcClient();
        }

        public object Clone()
        {
            // Starts from a freshly constructed instance, then replaces its default nested objects
            // with clones of this instance's. M2 and Client hold only values and strings, so their
            // copies are independent. How deeply AxisInfo and MP are copied depends on their own
            // Clone methods.
            EvlavanServoMDL_CONINFO resultmdlconinfo = new EvlavanServoMDL_CONINFO();
            resultmdlconinfo.OnLine = this.OnLine;
            resultmdlconinfo.ComPort = this.ComPort;
            resultmdlconinfo.ComType = this.ComType;
            resultmdlconinfo.AxisAdrs = this.AxisAdrs;
            resultmdlconinfo.SelectModuleID = this.SelectModuleID;
            // Throws NullReferenceException if AxisInfo has been set to null; the same holds for
            // M2, SerialNo, MP and Client below.
            resultmdlconinfo.AxisInfo = (EvlavanServoAXIS_INFO)this.AxisInfo.Clone();
            resultmdlconinfo.ModInfo_nCommType = this.ModInfo_nCommType;
            resultmdlconinfo.M2 = (EvlavanServoMDL_CONINFOM2)this.M2.Clone();
            resultmdlconinfo.MessageProtocol = this.MessageProtocol;
            // String.Clone returns the same string instance, which does no harm because strings
            // cannot change. The cast is needed because Clone returns object.
            resultmdlconinfo.SerialNo = (String)(this.SerialNo.Clone());
            resultmdlconinfo.MP = (EvlavanServoMP_OPEN_INFO)this.MP.Clone();
            resultmdlconinfo.Client = (EvlavanServoCMAP_CpcClient)this.Client.Clone();

            return resultmdlconinfo;
        }
    }


    /// <summary>
    /// Describes one connected component and its connection; Clone copies it deeply through
    /// EvlavanServoMDL_CONINFO.Clone.
    /// </summary>
    public class ComponentInfo : ICloneable
    {
        /// <summary>
        /// Members without an initializer count up from the one before: DEVICE_SERIAL 1, DEVICE_MII
        /// 2, DEVICE_ETHER 3, DEVICE_USB 4, DEVICE_MP 5, DEVICE_CM 6. Inserting a member in the
        /// middle renumbers every later one and changes any value that has been stored as a number.
        /// </summary>
        public enum DeviceTypeNum
        {
            DEVICE_NONE = 0,
            DEVICE_SERIAL,//シリアル I/Oボード
            DEVICE_MII,   //MII        I/Oボード
            DEVICE_ETHER, //Ethernet
            DEVICE_USB,   //USB

            DEVICE_MP,//HMI以外からMP
            DEVICE_CM,//CM HMI以外

            //以下　ネット系で使用 ※ネット系でもDEVICE_SERIALなどを使用している部分があるので注意
            DEVICE_DUMMY = -1,

            //以下　サーボのインターフェース種別（YeGetDeviceIDIF、パラメータ転送のデバイス指定）
            PULSE = 0x100,            //パルス列指令
            /// <summary>
            /// This explicit block runs from 256 to 259 (PULSE 0x100, this member 0x101, II 0x102,
            /// SIII 0x103). It sits well apart from the connection kinds 0 to 6 and from -1, so
            /// both groups share one enum without overlapping values.
            /// </summary>
            ANALOG_VELOCITY = 0x101,  //アナログ電圧・速度指令
            II = 0x102,               //MECHATROLINK-II
            SIII = 0x103,             //MECHATROLINK-III
        }

        /// <summary>
        /// Numbered implicitly from DEVICE_NONE 0: DEVICE_MPCONTROLLER 1, DEVICE_PCI 2, DEVICE_PLC
        /// 3, and so on up to 13 for the last member. New members belong at the end so that
        /// existing numbers stay the same.
        /// </summary>
        public enum CMDeviceTypeNum
        {
            DEVICE_NONE = 0,
            DEVICE_MPCONTROLLER,    //MPコントローラ
            DEVICE_PCI,             //PCI-MP
            DEVICE_PLC,             //PLC
            DEVICE_ETHERDIRECT,     //MPコントローラ(Ethernet制御)
            DEVICE_ETHERDIRECT_SVD, //MPコントローラ(Sercos制御)
            DEVICE_PCI_EX,          //PCI-MP-EX
            SGDV_CM,                //サーボパック直結CM
            SGDV_CM_485,            //サーボパック直結CM(RS-485)
            SGDV_CM_422,            //サーボパック直結CM(RS-422)
            INTERFACEMODULE_SIGMA_LINK_II,      //Σ-LINKⅡインターフェースモジュール
            INTERFACEUNIT_SIGMA_LINK_II,        //Σ-LINKⅡインターフェースユニット
            CM_M3_SIGMA_LINK_II_HW_RESERVED,    //MECHATROLINK-Ⅲ Σ-LINKⅡ(予約)
            CM_MICRO_SIGMA_LINK_II_HW_RESERVED, //マイクロ Σ-LINKⅡ(予約)
        }
        /// <summary>
        /// The constructor sets both device fields to DEVICE_NONE (0). The two fields use separate
        /// enums, each with its own DEVICE_NONE, so their values cannot be compared with each other
        /// directly.
        /// </summary>
        public DeviceTypeNum DeviceType;
        public CMDeviceTypeNum CMDeviceType;
        public EvlavanServoMDL_CONINFO MDLConInfo;
        public UInt32 CMID;
        public UInt32 ProtocolType;
        public string LogicalName;
        /// <summary>
        /// The constructor leaves this and SpecialSpecType unassigned, so both start at the UInt32
        /// default 0. Clone copies both.
        /// </summary>
        public UInt32 BTONumber;
        public UInt32 SpecialSpecType;

        public ComponentInfo()
        {
            DeviceType = DeviceTypeNum.DEVICE_NONE;
            CMDeviceType = CMDeviceTypeNum.DEVICE_NONE;
            // Always a new object, so Clone can call MDLConInfo.Clone straight away unless a
            // caller has replaced it with null.
            MDLConInfo = new EvlavanServoMDL_CONINFO();
            CMID = 0;
            ProtocolType = 0;
            LogicalName = "";
        }

        /// <summary>
        /// Enums and numbers copy by value. The nested connection record is copied through its own
        /// Clone. LogicalName.Clone returns the same immutable string, and it throws
        /// NullReferenceException if LogicalName has been set to null.
        /// </summary>
        public object Clone()
        {
            ComponentInfo result = new ComponentInfo();
            result.DeviceType = DeviceType;
            result.CMDeviceType = CMDeviceType;
            result.MDLConInfo = (EvlavanServoMDL_CONINFO)MDLConInfo.Clone();
            result.CMID = CMID;
            result.ProtocolType = ProtocolType;
            result.LogicalName = (String)LogicalName.Clone();
            result.BTONumber = BTONumber;
            result.SpecialSpecType = SpecialSpecType;

            return result;
        }
    }
    // サーボ形名情報
    public class EvlavanServoOFF_MODEL_INFO
    {
        public UInt32 lServoID;		        // サーボID
        public UInt32 lOptionID;		    // オプションID
        public UInt32 lSeriesID;		    // サーボシリーズID
        public UInt16 nOptionSupport;		// web サポートオプション種類
        public UInt16 nLinearFlag;		    // サーボ：0、リニア：1
        public UInt16 nType;			    // サーボ種別
        public UInt32 lSrvAxisNum;		    // 1アンプ内軸数
        public string strSrvFormInfo;		// サーボ形名情報
        public string strSrvFormatName;	    // サーボ形式名称
        public string strSeriesName;		// サーボシリーズ名称
        public string strSrvBasicName;	    // サーボ基本名称
        public string strSrvIFName;		    // サーボアンプインターフェース名称
        public string strSrvImageFile;	    // サーボアンプファイル名

        /// <summary>
        /// Numbers start at 0 and strings at empty, never null, so display code can use a fresh
        /// instance directly.
        /// </summary>
        public EvlavanServoOFF_MODEL_INFO()
        {
            lServoID = 0;
            lOptionID = 0;
            lSeriesID = 0;
            nOptionSupport = 0;
            nLinearFlag = 0;
            nType = 0;
            strSrvFormInfo = string.Empty;
            strSrvFormatName = string.Empty;
            strSeriesName = string.Empty;
            strSrvBasicName = string.Empty;
            lSrvAxisNum = 0;
            strSrvIFName = string.Empty;
            strSrvImageFile = string.Empty;
        }
    };
    //---------------------------------------------------
    // YMOD情報
    public class EvlavanServoYMOF_INFO
    {
        public UInt32 lYmodID;
        public UInt32 lYmofType;
        public UInt32 lYmodVer;

        public EvlavanServoYMOF_INFO()
        {
            lYmodID = 0;
            lYmofType = 0;
            lYmodVer = 0;
        }
    };

    //---------------------------------------------------
    // テーブル編集 パラメータ情報
    public class EvlavanServoTableEditINFO
    {
        public UInt32 parameter_id;
        public string parameter_name;
        public Int32 nibble_id;
        public UInt32 list_id;
        public UInt32 list_num;
        public UInt32 nonvolatile_addr;
        public UInt32 nonvolatile_offset;
        public UInt32 nonvolatile_offset_bit;
        public UInt32 nonvolatile_valid_bit;
        public UInt32 nonvolatile_num;
        public UInt16 size;
        public string unit;
        /// <summary>
        /// Starts at 0. Multiplying by it before a real value is loaded gives 0. Dividing by it
        /// gives infinity for a nonzero float and NaN for 0 divided by 0.
        /// </summary>
        public float unit_multiplier;
        public string unit_name;
        /// <summary>
        /// The bounds are double while initial_value is Int32. Comparing them converts the integer
        /// to double exactly, since every Int32 fits a double without rounding.
        /// </summary>
        public double max;
        public double min;
        public UInt16 max_check;
        public UInt16 min_check;
        public Int32 initial_value;
        public UInt16 isEditable;
        public UInt16 isVisible;
        public UInt16 isReadOnly;
        public UInt16 flash;
        public UInt16 disp_type;
        public UInt16 access_level;
        public UInt32 sv_control_type;
        public UInt16 control_mode;
        public UInt16 effective_timing;
        public UInt32 fixed_id;
        public Int32 help_id;

        /// <summary>
        /// nibble_id is not assigned here and keeps the Int32 default 0, the same value every other
        /// numeric field receives. String fields start empty rather than null.
        /// </summary>
        public EvlavanServoTableEditINFO()
        {
            parameter_id = 0;
            parameter_name = string.Empty;
            list_id = 0;
            list_num = 0;
            nonvolatile_addr = 0;
            nonvolatile_offset = 0;
            nonvolatile_offset_bit = 0;
            nonvolatile_valid_bit = 0;
            nonvolatile_num = 0;
            size = 0;
            unit = string.Empty;
            unit_multiplier = 0;
            unit_name = string.Empty;
            max = 0;
            min = 0;
            max_check = 0;
            min_check = 0;
            initial_value = 0;
            isEditable = 0;
            isVisible = 0;
            isReadOnly = 0;
            flash = 0;
            disp_type = 0;
            access_level = 0;
            sv_control_type = 0;
            control_mode = 0;
            effective_timing = 0;
            fixed_id = 0;
            help_id = 0;
        }
    }

    // テーブル編集 ラベル情報
    public class EvlavanServoTableEditLabelINFO
    {
        public UInt32 label_id;
        public string label;

        public EvlavanServoTableEditLabelINFO()
        {
            label_id = 0;
            label = string.Empty;
        }
    }

    // テーブル編集 レイアウトファイル情報
    public class EvlavanServoTableEditLayoutFileINFO
    {
        public string model_name;
        public string db_date;
        public string dbfilename;

        public EvlavanServoTableEditLayoutFileINFO()
        {
            model_name = string.Empty;
            db_date = string.Empty;
            dbfilename = string.Empty;
        }
    }

    // テーブル編集 スロットレジスタ情報
    public class EvlavanServoTableEditSlotRegisterINFO
    {
        public UInt32 com_start_addr;
        public UInt32 com_size;
        public UInt32 first_axis_start_addr;
        public UInt32 first_axis_size;
        public UInt32 axis_offset;

        /// <summary>
        /// All five register values start at 0, so an unfilled instance describes empty ranges.
        /// </summary>
        public EvlavanServoTableEditSlotRegisterINFO()
        {
            com_start_addr = 0;
            com_size = 0;
            first_axis_start_addr = 0;
            first_axis_size = 0;
            axis_offset = 0;
        }
    }

    // テーブル編集 読み書き対象情報
    public class EvlavanServoTableEditRWTargetINFO
    {
        public UInt32 address;
        public UInt16 size;
        public UInt16 disp;
        public UInt16 success;
        public UInt32 value;

        /// <summary>
        /// Every field starts at 0, so success reads 0 until something records an outcome.
        /// </summary>
        public EvlavanServoTableEditRWTargetINFO()
        {
            address = 0;
            size = 0;
            disp = 0;
            success = 0;
            value = 0;
        }
    }
    #endregion
    #region fm_type_rt.h
    //------------------------------------------------------------------------------
    //--- ダンピング2設定 ----------------------------------------------------------
    //------------------------------------------------------------------------------
    // 周波数特性情報
    public class EvlavanDAMPING2_FREQINFO
    {
        public Int32 max;		///< 周波数（最大値）	
        public Int32 min;		///< 周波数（最小値）	
        public UInt32 unit_id;	///< 軸ごとの単位ＩＤ	
        /** constructor. */
        public EvlavanDAMPING2_FREQINFO()
        {
            // Both bounds start at 0, which gives an empty range until real limits are loaded.
            max = 0;
            min = 0;
            unit_id = 0;
        }
    };

    //------------------------------------------------------------------------------
    //--- 動作表示用構造体 --------------------------------------------------------
    //------------------------------------------------------------------------------
    // 動作表示用ステータス取得コマンド
    public class EvlavanMONITOR_STATUS
    {
        public UInt32 data;				// データ
        public UInt32 execute_status;	// 実行ステータス
        public UInt32 error;			// エラー
        /** constructor. */
        public EvlavanMONITOR_STATUS ()
        {
            // All three fields start at 0, so a fresh status reads the same as a reply whose
            // fields are all zero.
            data = 0;
            execute_status = 0;
            error = 0;
        }
    };

    //------------------------------------------------------------------------------
    //--- 調整支援2ゲイン値ドロップダウンリスト情報 --------------------------------
    //------------------------------------------------------------------------------
    // ゲンイ値リストの各行の情報
    public class EvlavanADVTUNE2_GAINLEVELLIST
    {
        public UInt32 value;       /// ゲイン値
        public string name;		   /// ゲイン値の表示名称
        public string comment;	   /// ゲイン値の説明文

	    /** constructor. */
        public EvlavanADVTUNE2_GAINLEVELLIST()
        {
            // Name and comment start empty rather than null, so a list row can be shown before it
            // is filled.
            value = 0;
            name = string.Empty;
            comment = string.Empty;
        }
    };

    //------------------------------------------------------------------------------
    //--- LEVEL_RANGE -------------------------------------------------------------
    //------------------------------------------------------------------------------
    // DAC電流幅
    public class EvlavanLEVEL_RANGE
    {
        public UInt32 lMin;		///< 電流幅判定用テーブル-最小値(軸数分)
        public UInt32 lMax;		///< 電流幅判定用テーブル-最大値(軸数分)

	    /** constructor. */
        public EvlavanLEVEL_RANGE()
        {
            // Both limits start at 0, so any level other than 0 falls outside a fresh range.
            lMin = 0;
            lMax = 0;
        }
    };
    #endregion
    #region fm_fea_mapping.h
    //--- 名称モニタ用情報構造体 -------------------------- -------------------------
    // コネクタ
    //	主アンプ、従アンプ1、従アンプ2の名称を表す番地の情報構造体
    public class EvlavanServoALLOCINFO
    {
        public string logicname;			// [局ID]-論理名称
        public UInt32 stsmon_id;			// 論理名称起動モニタID（0xffffffff:存在しない）
        /** constructor. */
        public EvlavanServoALLOCINFO()
        {
            logicname = string.Empty;
            // A fresh object holds 0 here, not 0xffffffff. Code that tests for 0xffffffff must set
            // it explicitly.
            stsmon_id = 0;
        }
    }
    // 外部I/Oチェック
    public class EvlavanServoIOCHKLIST
    {
        public UInt16 io_id;				// 外部I/OのID
        public UInt32 iomon_id;				// ステータスモニタのID
        public String pinname;				// 局名情報
        public UInt16 io_type;				// 外部I/O種別
        public UInt16 alloc_num;			// 外部I/O接続先情報配列長
        public EvlavanServoALLOCINFO [] allocinfo;	// I/O接続先情報
        public UInt16 forced_type;			// 強制出力種別

        /** constructor. */
        public EvlavanServoIOCHKLIST()
        {
            io_id = 0;
            iomon_id = 0;
            pinname = string.Empty;
            io_type = 0;
            alloc_num = 0;
            // allocinfo starts null, and nothing here ties alloc_num to its length. Whoever fills
            // the list must allocate the array and set the count. Readers should check for null
            // and bound loops by the array length, not only by alloc_num.
            allocinfo = null;
            forced_type = 0;
        }
    }
    //--- 他局監視用情報構造体 ---------------------------
    // 通信監視
    public class EvlavanServoOTHERSTATIONMONITORLIST
    {
        public String station_name;			// 局名情報
        /// <summary>
        /// The fields after station_name come in four triples sharing a prefix: station_address,
        /// transmission_bytes, offset_address and data_size. Each triple holds a parameter number,
        /// a digit and a size, which together locate one setting within a parameter. All of them
        /// start at 0.
        /// </summary>
        public UInt32 station_address_prm_id;// 局アドレスの対象パラメータ番号
        public UInt16 station_address_digit;	// 局アドレスの対象パラメータの何桁目か
        public UInt16 station_address_size;	// 対象パラメータの何桁から始まるか
        public UInt32 transmission_bytes_prm_id;// 転送バイト数の対象パラメータ番号
        public UInt16 transmission_bytes_digit;// 転送バイト数の対象パラメータの何桁目か
        public UInt16 transmission_bytes_size;// 対象パラメータの何桁から始まるか
        public UInt32 offset_address_prm_id; // オフセットアドレスの対象パラメータ番号
        public UInt16 offset_address_digit;	// オフセットアドレスの対象パラメータの何桁目か
        public UInt16 offset_address_size;	// 対象パラメータの何桁から始まるか
        public UInt32 data_size_prm_id;		// データサイズの対象パラメータ番号
        public UInt16 data_size_digit;		// データサイズの対象パラメータの何桁目か
        public UInt16 data_size_size;		// 対象パラメータの何桁から始まるか

        /** constructor. */
        public EvlavanServoOTHERSTATIONMONITORLIST()
        {
            station_name = string.Empty;
            station_address_prm_id = 0;
            station_address_digit = 0;
            station_address_size = 0;
            transmission_bytes_prm_id = 0;
            transmission_bytes_digit = 0;
            transmission_bytes_size = 0;
            offset_address_prm_id = 0;
            offset_address_digit = 0;
            offset_address_size = 0;
            data_size_prm_id = 0;
            data_size_digit = 0;
            data_size_size = 0;
        }
    }
    // Io監視
    public class EvlavanServoOTHERSTATIONMONITORIOLIST
    {
        public string io_name;				// ＩＯ情報
        public UInt16 io_type;				// IO種別
        /// <summary>
        /// The same parameter-number, digit and size triple as in the monitor list above, used
        /// twice: for bit_position and for select_station.
        /// </summary>
        public UInt32 bit_position_prm_id;	// ビット位置の対象パラメータ番号
        public UInt16 bit_position_digit;	// ビット位置の対象パラメータの何桁目か
        public UInt16 bit_position_size;		// 対象パラメータの何桁から始まるか
        public UInt32 select_station_prm_id;	// 選択局の対象パラメータ番号
        public UInt16 select_station_digit;	// 選択局の対象パラメータの何桁目か
        public UInt16 select_station_size;	// 対象パラメータの何桁から始まるか
        public UInt32 mon_id;				// 起動モニタＩＤ

        /** constructor. */
        public EvlavanServoOTHERSTATIONMONITORIOLIST()
        {
            io_name = string.Empty;
            io_type = 0;
            bit_position_prm_id = 0;
            bit_position_digit = 0;
            bit_position_size = 0;
            select_station_prm_id = 0;
            select_station_digit = 0;
            select_station_size = 0;
            mon_id = 0;
        }
    }
    // 信号
    public class EvlavanServoOTHERSTATIONMONITORSIGNALLIST
    {
        public String signal_name;			// 信号情報
        public UInt16 signal_type;			// 信号種別
        /// <summary>
        /// Two more triples of parameter number, digit and size, for allocation_location and
        /// polarity, followed by the monitor ID. Everything starts at 0 and the name starts empty.
        /// </summary>
        public UInt32 allocation_location_prm_id;// 割当位置の対象パラメータ番号
        public UInt16 allocation_location_digit;// 割当位置の対象パラメータの何桁目か
        public UInt16 allocation_location_size;// 対象パラメータの何桁から始まるか
        public UInt32 polarity_prm_id;       // 極性の対象パラメータ番号
        public UInt16 polarity_digit;		// 極性の対象パラメータの何桁目か
        public UInt16 polarity_size;			// 対象パラメータの何桁から始まるか
        public UInt32 mon_id;				// 起動モニタＩＤ

        /** constructor. */
        public EvlavanServoOTHERSTATIONMONITORSIGNALLIST()
        {
            signal_name = string.Empty;
            signal_type = 0;
            allocation_location_prm_id = 0;
            allocation_location_digit = 0;
            allocation_location_size = 0;
            polarity_prm_id = 0;
            polarity_digit = 0;
            polarity_size = 0;
            mon_id = 0;
        }
    }
    #endregion
    #region fm_type_rt.h
    //--- アナログトレース選択肢 --------------------------------------------------
    public class EvlavanServoTRACEANALOGTYPE
    {
        public UInt16 data;					// 温度を選択したときのコード
        public String trace_str;				// トレース選択文字列
        public String unit_str;				// 温度出力時などには参照しない
        public UInt32 limit;					// トレース数制限の要否
        /// <summary>
        /// Both levels are Int32, while data and size are UInt16. A fresh instance has max_level
        /// equal to min_level at 0.
        /// </summary>
        public Int32 max_level;				// 最大値
        public Int32 min_level;				// 最小値
        public UInt16 default_flag;			// 上級者向け表示を有効にした場合の「表示/GUI簡易設定専用フラグ」
        public UInt16 size;					// 0:8ビット、1:16ビット、2:32ビット
        public UInt16 access_level;			// アクセスレベル
        public UInt32 info;					// トレース情報
        public UInt16 conversion_type;		// 変換種別	// 0:値+符号 1:AC + 値 2 DC + 値

        /** constructor. */
        public EvlavanServoTRACEANALOGTYPE()
        {
            data = 0;					// 温度を選択したときのコード
            trace_str = string.Empty;			// トレース選択文字列
            unit_str = string.Empty;				// 温度出力時などには参照しない
            limit = 0;					// トレース数制限の要否
            max_level = 0;				// 最大値
            min_level = 0;				// 最小値
            default_flag = 0;			// 上級者向け表示を有効にした場合の「表示/GUI簡易設定専用フラグ」
            size = 0;					// 0:8ビット、1:16ビット、2:32ビット
            access_level = 0;			// アクセスレベル
            info = 0;					// トレース情報
            conversion_type = 0;			// 変換種別	// 0:値+符号 1:AC + 値 2 DC + 値
        }
    }
    //--- デジタルトレース選択肢 ----------------------------------------
    public class EvlavanServoTRACEIOTYPE
    {
        public UInt16 data;					// トレース結果としてのコード
        public String trace_str;				// トレース選択文字列

        public UInt16 default_flag;			// 上級者向け表示を有効にした場合の「表示/GUI簡易設定専用フラグ」
        public UInt16 access_level;			// アクセスレベル
        public UInt32 info;					// トレース情報
        public UInt32 value;					// 値
        public UInt16 reverse;				// 反転の要否

        /** constructor. */
        public EvlavanServoTRACEIOTYPE()
        {
            // The two strings start empty; every number starts at 0.
            data = 0;
            trace_str = string.Empty;

            default_flag = 0;
            access_level = 0;
            info = 0;
            value = 0;
            reverse = 0;
        }
    }
    //------------------------------------------------------------------------------
    //--- アナログトレース設定 -----------------------------------------------------
    // アナログトレースコマンドで使用する、トレース種別は、トレースタイプ一覧の物
    // デジタルトレースも同じ
    public class EvlavanServoTRACE_CONDITION_EX : IEquatable<EvlavanServoTRACE_CONDITION_EX>
    {
        public UInt16 trace1;			///< トレース/トレース1番号
        public UInt16 trace2;			///< トレース/トレース2番号
        public UInt16 trace3;			///< トレース/トレース3番号
        public UInt16 trace4;			///< トレース/トレース4番号
        public UInt16 io_trace1;		///< デジタルトレース/トレース1番号
        public UInt16 io_trace2;		///< デジタルトレース/トレース2番号
        public UInt16 io_trace3;		///< デジタルトレース/トレース3番号
        public UInt16 io_trace4;		///< デジタルトレース/トレース4番号
        public UInt16 period;			///< トレース/トレース周期
        public UInt16 size;			///< トレース/トレースサイズ	remap
        public UInt16 multi_trg;			///< トレース/多段トリガ有無	onoff	remap
        public UInt16 pre_trig;			///< トレース/トリガタイミング	remap
        public UInt16 trg_sel;				///< トレース/トリガ1条件	remap
        public Int32 trg_level;			///< トレース/トリガ1レベル
        public UInt16 trg_edge;			///< トレース/トリガ1エッジ	remap
        public UInt16 trg_sel2;			///< トレース/トリガ2条件	onoff	remap
        public Int32 trg_level2;			///< トレース/トリガ2レベル
        public UInt16 trg_edge2;			///< トレース/トリガ2エッジ	remap

        /** constructor. */
        public EvlavanServoTRACE_CONDITION_EX()
        {
            trace1 = 0;
            trace2 = 0;
            trace3 = 0;
            trace4 = 0;
            io_trace1 = 0;
            io_trace2 = 0;
            io_trace3 = 0;
            io_trace4 = 0;
            period = 0;
            size = 0;
            multi_trg = 0;
            pre_trig = 0;
            trg_sel = 0;
            trg_level = 0;
            trg_edge = 0;
            trg_sel2 = 0;
            trg_level2 = 0;
            trg_edge2 = 0;
        }

        /// <summary>
        /// Compares all eighteen fields by value; a null argument gives false. Only this typed
        /// overload is defined, so Equals(object) and == still compare references. Two conditions
        /// built separately with the same values give true here but false with ==.
        /// List&lt;T&gt;.Contains and similar generic lookups use this overload through
        /// EqualityComparer&lt;T&gt;.Default, while GetHashCode is the inherited reference-based
        /// one.
        /// </summary>
        public bool Equals(EvlavanServoTRACE_CONDITION_EX other)
        {
            // other == null is a reference check, because the class defines no == operator.
            if (other == null)
            {
                return false;
            }            
            // Stops at the first field that differs. The order of the comparisons changes only how
            // soon it stops, not the result.
            return trace1 == other.trace1 &&
                   trace2 == other.trace2 &&
                   trace3 == other.trace3 &&
                   trace4 == other.trace4 &&
                   io_trace1 == other.io_trace1 &&
                   io_trace2 == other.io_trace2 &&
                   io_trace3 == other.io_trace3 &&
                   io_trace4 == other.io_trace4 &&
                   period == other.period &&
                   size == other.size &&
                   multi_trg == other.multi_trg &&
                   pre_trig == other.pre_trig &&
                   trg_sel == other.trg_sel &&
                   trg_level == other.trg_level &&
                   trg_edge == other.trg_edge &&
                   trg_sel2 == other.trg_sel2 &&
                   trg_level2 == other.trg_level2 &&
                   trg_edge2 == other.trg_edge2;
        }
    };
    //------------------------------------------------------------------------------
    //--- 計測用情報 ---------------------------------------------------------------
    // 計測軸　情報構造体
    public class EvlavanServoMEASUREAXIS_INFO
    {

        public UInt16 MaxAxisCount;			// 指定可能 軸数
        public UInt16 TriggerAxis_Index;		// トリガー軸１　軸番号　(ハードウェア軸指定番号)
        public UInt16 TriggerAxis2_Index;	// トリガー軸２　軸番号　(ハードウェア軸指定番号)
        public UInt16[] check;					// 計測軸チェック用

        /** constructor. */
        public EvlavanServoMEASUREAXIS_INFO()
        {
            MaxAxisCount = 0;			// 指定可能 軸数
            TriggerAxis_Index = 0;		// トリガー軸１　軸番号　(ハードウェア軸指定番号)
            TriggerAxis2_Index = 0;	// トリガー軸２　軸番号　(ハードウェア軸指定番号)
            // Sixteen check slots, whatever MaxAxisCount holds, and MaxAxisCount starts at 0.
            // Loops that use both should stop at the smaller of the two.
            check = new UInt16[16];					// 計測軸チェック用
        }
    };
    #endregion
    #region fm_type.h
    //------------------------------------------------------------------------------
    //--- トレースカード情報 -------------------------------------------------------
    //------------------------------------------------------------------------------
    public class EvlavanServoTRIGTYPE
    {
        public UInt16 data;					// カード上でのトリガ条件
        public string trace_str;			// 条件文字列
        public UInt16 trigger;				// トリガ設定値

        /** constructor. */
        public EvlavanServoTRIGTYPE()
        {
            // Both numbers start at 0 and the text starts empty.
            data = 0;
            trace_str = string.Empty;
            trigger = 0;
        }
    }
    //------------------------------------------------------------------------------
    //--- データ取得 ---------------------------------------------------------------
    public class EvlavanServoTRACEIDINFO
    {
        public UInt16 nTraceID;			// トレースID
        public UInt16 nRegType;			// 種別 ( 0:制御用レジスタ、1:サーボ回路アルゴリズム )
        public UInt32 lServoID;	    	// サーボ仕様情報 アンプ種別
        public UInt32 lFirmVer;	    	// サーボ仕様情報 ファーム・ウェアバージョン
        public UInt32 lOptionID;	    	// サーボ仕様情報 オプション識別名

        /** constructor. */
        public EvlavanServoTRACEIDINFO()
        {
            // Every field starts at 0, so a fresh instance has nTraceID 0 and nRegType 0.
            nTraceID = 0;			// トレースID
            nRegType = 0;			// 種別 ( 0:制御用レジスタ、1:サーボ回路アルゴリズム )
            lServoID = 0;      	// サーボ仕様情報 アンプ種
            lFirmVer = 0;        	// サーボ仕様情報 ファーム・ウェアバージョン
            lOptionID = 0;     	// サーボ仕様情報 オプション識別名
        }
    }
    //------------------------------------------------------------------------------
    //--- トレース選択情報 ---------------------------------------------------------
    public class EvlavanServoTRACE_OPTION
    {
        /// <summary>
        /// Has the same eight trace-number fields, by name and UInt16 type, as
        /// EvlavanServoTRACE_CONDITION_EX, plus an id and two display strings.
        /// </summary>
        public UInt32 id;				///< トレースID仕様のID
        public UInt16 trace1;			///< アナログトレース1番号
        public UInt16 trace2;			///< アナログトレース2番号
        public UInt16 trace3;			///< アナログトレース3番号
        public UInt16 trace4;			///< アナログトレース4番号
        public UInt16 io_trace1;		///< デジタルトレース1番号
        public UInt16 io_trace2;		///< デジタルトレース2番号
        public UInt16 io_trace3;		///< デジタルトレース3番号
        public UInt16 io_trace4;		///< デジタルトレース4番号
        public String name;			///< トレース設定の表示名称
        public String unit_name;		///< トレース計測単位の表示名称

        /** constructor. */
        public EvlavanServoTRACE_OPTION()
        {
            id = 0;				///< トレースID仕様のID
            trace1 = 0;			///< アナログトレース1番号
            trace2 = 0;			///< アナログトレース2番号
            trace3 = 0;			///< アナログトレース3番号
            trace4 = 0;			///< アナログトレース4番号
            io_trace1 = 0;		///< デジタルトレース1番号
            io_trace2 = 0;		///< デジタルトレース2番号
            io_trace3 = 0;		///< デジタルトレース3番号
            io_trace4 = 0;		///< デジタルトレース4番号
            name = string.Empty;			///< トレース設定の表示名称
            unit_name = string.Empty;		///< トレース計測単位の表示名称
        }
    }
    //--- トレースデータ情報種別-------------------
    // wavhドレース詳細情報構造体
    public class EvlavanServoANOMALYDETECTTRACEHEADERINFO
    {
        public		 UInt16 anomalydetect_data_counter;	///<ﾄﾚｰｽﾃﾞｰﾀのｶｳﾝﾀを取得する         5           
	    public       UInt16 alarm_number;               ///<ｱﾗｰﾑ番号では"0x0071"が格納される 6           
	    /// <summary>
	    /// timestampL and timestampH are separate UInt16 fields. Nothing here joins them, so code
	    /// that needs a single value must combine them itself.
	    /// </summary>
	    public       UInt16 timestampL;                 ///<ﾀｲﾑｽﾀﾝﾌﾟを取得する(LO側)           7           
	    public       UInt16 timestampH;					///<ﾀｲﾑｽﾀﾝﾌﾟを取得する(HI側)           8           
	    public       UInt16 axisno;						///<軸番号を取得する                    1           
	    public		 UInt16 mode;						///<動作ﾓｰﾄﾞを取得する                  1           
	    public		 UInt16 data_length;				///<計測ﾃﾞｰﾀ長を取得する                1           
	    public       UInt16 areasize;                   ///<計測ﾃﾞｰﾀﾌﾚｰﾑ1 個のﾃﾞｰﾀ量を格納する 1           
	    public       UInt16 sampling_period;            ///<ｻﾝﾌﾟﾘﾝｸﾞ周期を設定する             1           
	    public       UInt16 sampling_time;              ///<ｻﾝﾌﾟﾘﾝｸﾞ時間を設定する(0 は無制限) 1           
	    public       UInt16 buffer_length;              ///<ﾏﾙﾁﾌﾚｰﾑｻﾝﾌﾟﾘﾝｸﾞ時ﾊﾞｯﾌｧ長を取得する   1           
	    public       UInt16 pretrigger;                 ///<0% ～ 100%を設定する                3           
	    public       UInt16 trigger_point;              ///<0 ～ 65535を設定する                1           
	    public       UInt16 trigger_condi;              ///<0:指定しない、1:立ち上がり、2:立ち  1           
	    /// <summary>
	    /// The trigger level is likewise split into two UInt16 fields, as are the second-stage
	    /// levels below.
	    /// </summary>
	    public       UInt16 trigger_levL;              ///<トリガーレベル（Lo）を取得する      1           
	    public       UInt16 trigger_levH;               ///<トリガーレベル（Hi）を取得する      1           
	    public       UInt16[] target_trace;       //1           
        public       UInt16[] judgment_result;    //1           
        public       UInt16[] reserve;         ///<予約                                5           
	    public		 UInt16[] target_iotrace;     //1           
	    public       UInt16[] judgment_flag;       //1           
	    public       UInt16[] reserve2;        ///<予約                                5           
	    public       UInt16  multi_trigger;             ///<多段トリガー有無を取得する          1           
	    public       UInt16  trigger2_condi;            ///<2 段目トリガ条件を取得する          1           
	    public       UInt16  trigger2_levL;             ///<2 段目トリガレベル（Lo）を取得する  1           
	    public       UInt16  trigger2_levH;             ///<2 段目トリガレベル（Hi）を取得する  1           
	    public       UInt16[] reserve3;        ///<予約                                6           
	    /// <summary>
	    /// Held as UInt16 values, not as a string, so turning it into text is up to the code that
	    /// reads this object; eleven entries are allocated.
	    /// </summary>
	    public       UInt16[] motorstring;        ///<モータ名称を取得する                11          
	    public       UInt16[] reserve4;        ///<予約                                5           
	    public       UInt16 select_speciment_data;    ///ﾏﾊﾗﾉﾋﾞｽ距離の計算に使用する標準ﾃﾞｰﾀを選択する。
	    public       UInt16 error_rate;                 ///<異常度の判定基準のしきい値を格納する 1           
	    public       UInt16 speciment_data_num;        ///マハラノビス距離の計算に使用した(第1)標準データ
	    public       UInt16 judgment_anomaly_lev;      ///異常度判定基準値から求めた異常度のレベル                                                  
	    public       UInt16 anomaly_warning_lev;       ///最新の異常度判定時の「異常度警告の有無(ON=1,OFF=0)」        
	    public       UInt16 error_rate2;                ///<異常度の判定基準のしきい値を格納する 1           
	    public       UInt16 speciment_data_num2;       ///マハラ２ノビス距離の計算に使用した(第2)標準データ
	    public       UInt16 judgment_anomaly_lev2;     ///異常度判定基準値から求めた異常度のレベル                                                  
	    public       UInt16 anomaly_warning_lev2;      ///最新の異常度判定時の「異常度警告の有無(ON=1,OFF=0)」        
	    public       UInt16 reserve5;                        ///<予約                                7           
	    public       UInt16 reserve6;                        ///<予約                                7           
        public       UInt16 reserve7;                        ///<予約                                7           
        public       UInt16 reserve8;                        ///<予約                                7           
        public       UInt16[] reserve9;       ///<予約                                33          
	    public       UInt16 formatver;                  ///<フォーマットバージョンを取得する    1           
	    public       UInt16 checksum;                   ///<チェックサムを取得する              1
        
        /// <summary>
        /// Allocates the ten array fields at fixed lengths. Counting each scalar as one UInt16 and
        /// each array by its length, the header comes to 35 scalars plus 93 array entries, 128
        /// UInt16 values or 256 bytes. That is the same total as
        /// EvlavanServoANOMALYDETECTSPECDATAHEADERINFO below.
        /// </summary>
        public EvlavanServoANOMALYDETECTTRACEHEADERINFO()
        {
            anomalydetect_data_counter = 0;	// 5           
            alarm_number = 0;               // 6           
            timestampL = 0;                 // 7           
            timestampH = 0;							// 8           
            axisno = 0;							// 1           
            mode = 0;							// 1           
            data_length = 0;							// 1           
            areasize = 0;
            sampling_period = 0;
            sampling_time = 0;
            buffer_length = 0;
            pretrigger = 0;
            trigger_point = 0;
            trigger_condi = 0;
            trigger_levL = 0;
            trigger_levH = 0;       //1           

            // Four entries, one for each analog trace channel in EvlavanServoTRACE_CONDITION_EX;
            // target_iotrace below does the same for the four digital channels.
            target_trace = new UInt16[4];
            // judgment_result and judgment_flag each get two entries; every reserve array starts
            // all zero.
            judgment_result = new UInt16[2];
            reserve = new UInt16[10];
            target_iotrace = new UInt16[4];  //1           
            judgment_flag = new UInt16[2];   //1           
            reserve2 = new UInt16[10];
            multi_trigger = 0;
            trigger2_condi = 0;
            trigger2_levL = 0;
            trigger2_levH = 0; 
            reserve3 = new UInt16[12];
            motorstring = new UInt16[11];
            reserve4 = new UInt16[5];
            select_speciment_data = 0; ///マハラノビス距離の計算に使用する標準データを選択する。
            error_rate = 0;
            speciment_data_num=0; //マハラノビス距離の計算に使用した(第1)標準データのﾃﾞｰﾀ番号        
            judgment_anomaly_lev = 0; //異常度判定基準値から求めた異常度のレベル                        
            anomaly_warning_lev = 0;  ///<最新の異常度判定時の「異常度警告の有無(ON=1,OFF=0)」        
            error_rate2 = 0;
            speciment_data_num2 = 0;
            judgment_anomaly_lev2 = 0;
            anomaly_warning_lev2 = 0;
            reserve5 = 0;  
            reserve6 = 0;                        
            reserve7 = 0;
            reserve8 = 0;
            // Largest reserve block, 33 entries. Changing any of these lengths changes the
            // 128-value total noted above.
            reserve9 = new UInt16[33];
            formatver = 0;
            checksum = 0;
        }
    };
    // 標準データヘッダー
    public class EvlavanServoANOMALYDETECTSPECDATAHEADERINFO
    {
        public UInt16[] reserve;	            //1               
        public UInt16 axisno;						//1            
        public UInt16 mode;							//1            
        public UInt16 data_length;					//1            
        public UInt16 areasize;						//1            
        public UInt16 sampling_period;				//1            
        public UInt16 sampling_time;					//1            
        public UInt16 buffer_length;					//1            
        public UInt16 pretrigger;						//1           
        public UInt16 trigger_point;					//1            
        public UInt16 trigger_condi;					//1            
        public UInt16 trigger_levL;					//1            
        public UInt16 trigger_levH;					//1            
        public UInt16[] target_trace;   //1              
        public UInt16 mahaset1;						//1            
        public UInt16 mahaset2;						//1            
        public UInt16[] reserve1;//1                 
        public UInt16[] target_iotrace; //1     
        public UInt16 mahaset3;						//1            
        public UInt16 mahaset4;						//1            
        public UInt16[] reserve2;//1               
        public UInt16 multi_trigger;					//1            
        public UInt16 trigger2_condi;					//1            
        public UInt16 trigger2_levL;					//1            
        public UInt16 trigger2_levH;					//1            
        public UInt16[] reserve3;//1                
        public UInt16 formatver;						//1            
        public UInt16 checksum;						//1            
    
        public EvlavanServoANOMALYDETECTSPECDATAHEADERINFO()
        {
            // Declared lengths (reserve 4, target_trace 4, reserve1 10, target_iotrace 4, reserve2
            // 10, reserve3 74) come to 106 entries. With 22 scalars that gives 128 UInt16 values,
            // 256 bytes.
            reserve = new UInt16[4];
            axisno = 0;
            mode = 0;
            data_length = 0;         
            areasize = 0;
            sampling_period = 0;
            sampling_time = 0;
            buffer_length = 0;
            pretrigger = 0;
            trigger_point = 0;
            trigger_condi = 0;
            trigger_levL = 0;
            trigger_levH = 0;
            target_trace = new UInt16[4];
            // mahaset1 to mahaset4 are the only fields with nonzero starting values, so a new
            // header is not all zeros. Changing these constants changes every header built without
            // setting them explicitly.
            mahaset1 = 512;
            mahaset2 = 513;
            reserve1 = new UInt16[10];
            target_iotrace = new UInt16[4];       
            mahaset3 = 139;
            mahaset4 = 140;
            reserve2 = new UInt16[10];
            multi_trigger = 0;
            trigger2_condi = 0;
            trigger2_levL = 0;
            trigger2_levH = 0; 
            reserve3 = new UInt16[74];
            formatver = 0;
            checksum = 0;
        }
    };
    // 標準データヘッダー＋標準データ数分の割り付け情報＋標準データ
    public class EvlavanServoANOMALYDETECTSPECIMDATASETINFO
    {
        /// <summary>
        /// Constructed with the header's nonzero mahaset defaults, not with all zeros.
        /// </summary>
        public EvlavanServoANOMALYDETECTSPECDATAHEADERINFO specimen_data_header;//      3 標準データヘッダーデータ                              
        public byte[] blank;//                                            3 ウォータマーク分ブランクバイト(格納時書かない)  
        public UInt16[] specimen_data1_ave;//						    1024 標準データ１用 平均ｺﾝﾊﾟｸﾄ形式                       
        public UInt16[] specimen_data1_var;					//        1024 標準データ１用 分散ｺﾝﾊﾟｸﾄ形式      
        public UInt16[] specimen_data2_ave;					//        1024 標準データ２用 平均ｺﾝﾊﾟｸﾄ形式      
        public UInt16[] specimen_data2_var;					//        1024 標準データ２用 分散ｺﾝﾊﾟｸﾄ形式      
        public UInt16[] reserve1;						//        1024 予約                                 
        public UInt16[] reserve2;						//        1024 予約                                 
        public UInt16[] reserve3;						//        1024 予約                                 

        public EvlavanServoANOMALYDETECTSPECIMDATASETINFO()
        {
            specimen_data_header = new EvlavanServoANOMALYDETECTSPECDATAHEADERINFO();
            // blank is 1792 bytes. With the 256-byte header that makes 2048 bytes before the seven
            // 1024-entry UInt16 arrays, which add 14336 bytes, 16384 bytes in all.
            blank = new byte[1792];
            specimen_data1_ave = new UInt16[1024];
            specimen_data1_var = new UInt16[1024];
            specimen_data2_ave = new UInt16[1024];
            specimen_data2_var = new UInt16[1024];
            reserve1 = new UInt16[1024];
            reserve2 = new UInt16[1024];
            reserve3 = new UInt16[1024];

            for (int i = 0; i < 1024; i++)
            {
                reserve1[i] = 0;
                reserve2[i] = 0;
                reserve3[i] = 0;
            }
        }
    };
        // 標準データヘッダー＋標準データ数分の割り付け情報＋標準データ
    public class EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7
    {
        public EvlavanServoANOMALYDETECTSPECDATAHEADERINFO specimen_data_header;//      3 標準データヘッダーデータ                              
        public byte[] blank;//                                            3 ウォータマーク分ブランクバイト(格納時書かない)  
        public UInt16[] specimen_data1_ave;						//    1024 標準データ１用 平均ｺﾝﾊﾟｸﾄ形式                       
        public float[] specimen_data1_var;					    //US成分 分散ｺﾝﾊﾟｸﾄ形式(2048目はMT成分)
        public UInt16[] specimen_data2_ave;						//    1024 標準データ２用 平均ｺﾝﾊﾟｸﾄ形式      
        public float[] specimen_data2_var;					    //LS成分 分散ｺﾝﾊﾟｸﾄ形式(2048目はMT成分)   
        public UInt16[] reserve3;						//        1024 予約                                 

        public EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7()
        {
            // Uses the same header type and the same 1792-byte blank as
            // EvlavanServoANOMALYDETECTSPECIMDATASETINFO. Nothing here converts between the two
            // set types.
            specimen_data_header = new EvlavanServoANOMALYDETECTSPECDATAHEADERINFO();
            blank = new byte[1792];
            specimen_data1_ave = new UInt16[1024];
            // The two variance arrays are float here instead of UInt16, which doubles each to 4096
            // bytes, and reserve1 and reserve2 are gone. Header 256, blank 1792, averages 4096,
            // variances 8192 and reserve3 2048 add up to 16384 bytes, the same total as the UInt16
            // variant.
            specimen_data1_var = new float[1024];
            specimen_data2_ave = new UInt16[1024];
            specimen_data2_var = new float[1024];
            reserve3 = new UInt16[1024];

            for (int i = 0; i < 1024; i++)
            {
                reserve3[i] = 0;
            }
        }
    };
    #endregion
}
