// Stand-in for the servo drive's native library: the native structures that Module1 calls take
// and fill. FunctionServo reads and writes them by byte offset; the layouts here are the same
// (packed, char arrays as fixed sbyte arrays of the given length).
using System.Runtime.InteropServices;

/// <summary>YMOD entry, 12 bytes: type at 0, id at 4, version at 8.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct _ymod_info
{
    public uint type;
    public uint id;
    public uint version;
}

/// <summary>Parameter value entry, 6 bytes: success flag at 0, value at 2.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct _tagPRMVALUEINFO
{
    public ushort nSuccess;
    public int lValue;
}

/// <summary>Long parameter value entry, 10 bytes: success flag at 0, value at 2.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct _tagPRMLONGVALUEINFO
{
    public ushort nSuccess;
    public ulong lValue;
}

/// <summary>Status of a running sequence, 12 bytes: data at 0, execute_status at 4, error at 8.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct _tagMONITOR_STATUS
{
    public uint data;
    public uint execute_status;
    public uint error;
}

/// <summary>Gain level entry, 387 bytes: value at 0, name at 4, comment at 132.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct AATEX_GAINLEVELLIST
{
    public uint value;
    public fixed sbyte name[128];
    public fixed sbyte comment[255];
}

/// <summary>Gain level entry, 387 bytes: value at 0, name at 4, comment at 132.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct ADVTUNE2_GAINLEVELLIST
{
    public uint value;
    public fixed sbyte name[128];
    public fixed sbyte comment[255];
}

/// <summary>Mode list entry, 132 bytes: value at 0, name at 4.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct ADVTUNE2_MODELIST
{
    public uint value;
    public fixed sbyte name[128];
}

/// <summary>Program jog parameter entry, 14 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagPJOGPARAM
{
    public int funcID;
    public int paramID;
    public short nibblePos;
    public short type;
    public short write;
}

/// <summary>Trace option, 100 bytes: id, eight trace ids, name (50) and unit name (30).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct trace_option
{
    public uint id;
    public ushort trace1;
    public ushort trace2;
    public ushort trace3;
    public ushort trace4;
    public ushort io_trace1;
    public ushort io_trace2;
    public ushort io_trace3;
    public ushort io_trace4;
    public fixed sbyte name[50];
    public fixed sbyte unit_name[30];
}

/// <summary>The network port table the connect function layer keeps a pointer to.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMAPPortInfoManager
{
    public int nPortCount;
}

/// <summary>Option slot of an axis, 92 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagOPTION_INFO
{
    public ushort nType;                // 0
    public uint option;                 // 2
    public fixed sbyte option_str[64];  // 6
    public uint op_y_mod;               // 70
    public uint op_version;             // 74
    public uint op_ymod_type;           // 78
    public uint op_ymod_version;        // 82
    public ushort nExtension;           // 86
    public uint op_support;             // 88
}

/// <summary>Axis information, 654 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagAXIS_INFO
{
    public ushort axis;                 // 0
    public ushort axis_no;              // 2
    public uint servo;                  // 4
    public fixed sbyte servo_str[64];   // 8
    public uint y_mod;                  // 72
    public uint version;                // 76
    public uint devversion;             // 80
    public uint capacity;               // 84
    public uint option;                 // 88
    public fixed sbyte option_str[64];  // 92
    public uint op_y_mod;               // 156
    public uint op_version;             // 160
    public uint motor;                  // 164
    public fixed sbyte motor_str[64];   // 168
    public uint encoder;                // 232
    public uint en_version;             // 236
    public ushort spec_ver;             // 240
    public uint sv_control_type;        // 242
    public fixed sbyte cSerialNo[32];   // 246
    public uint lSeriesID;              // 278
    public ushort nOptionNum;           // 282
    public _tagOPTION_INFO option0;     // 284
    public _tagOPTION_INFO option1;     // 376
    public _tagOPTION_INFO option2;     // 468
    public ushort exaddr;               // 560
    public uint inputMask;              // 562
    public uint outputMask;             // 566
    public uint y_mod_version;          // 570
    public uint y_mod_type;             // 574
    public uint servo_state;            // 578
    public fixed sbyte logicalName[32]; // 582
    public uint op_version2;            // 614
    public uint search_cm_servoid;      // 618
    public fixed sbyte motor_serial_no[32]; // 622
}

/// <summary>Auto-detect result, 724 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagDETECT_INFO
{
    public ushort nID;                  // 0
    public _tagAXIS_INFO axis;          // 2
    public fixed sbyte axis_name[64];   // 656
    public uint lNodeID;                // 720
}

/// <summary>USB port open result per device, 106 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagUSB_OPEN_OUT
{
    public ushort nID;                  // 0
    public uint lAxis;                  // 2
    public fixed sbyte cSerialNo[32];   // 6
    public uint lNodeID;                // 38
    public fixed sbyte cDeviceName[64]; // 42
}

/// <summary>Network controller message master open (in and out), 14 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct _tagCM_MESSAGE_MASTER_OPEN
{
    public ushort usDeviceIndex;        // 0
    public uint nCMID;                  // 2
    public uint SlaveAddr;              // 6
    public uint pHandle;                // 10
}

/// <summary>Connection to a network controller, 66 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagMP_OPEN_INFO
{
    public int nPortNo;                 // 0
    public int nCpuNo;                  // 4
    public short nNetworkNo;            // 8
    public short nStationNo;            // 10
    public int nUnitNo;                 // 12
    public fixed sbyte IPAddress[32];   // 16
    public int nTimeOut;                // 48
    public short nCirNo;                // 52
    public short nAxisNo;               // 54
    public short nAxisRangeStart;       // 56
    public short nAxisRangeEnd;         // 58
    public uint ulType;                 // 60
    public short nMasterType;           // 64
}

/// <summary>Message master open request, 351 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagMP_MESSAGE_MASTER_OPEN_IN
{
    public ushort usDeviceIndex;        // 0
    public uint MasterType;             // 2
    public uint bOpenMode;              // 6
    public uint BitRate;                // 10
    public uint szIField;               // 14
    public uint tTransCycle;            // 18
    public uint nSlaves;                // 22
    public uint bC2SlotWhenC1;          // 26
    public fixed byte pSlaveAdrs[255];  // 30
    public _tagMP_OPEN_INFO MpOpenInfo; // 285
}

/// <summary>Message master open result, 289 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagMP_MESSAGE_MASTER_OPEN_OUT
{
    public ushort usDeviceIndex;        // 0
    public uint ErrCode;                // 2
    public uint ErrSts;                 // 6
    public uint MasterType;             // 10
    public uint BitRate;                // 14
    public uint szIField;               // 18
    public uint tTransCycle;            // 22
    public uint nSlaves;                // 26
    public uint bC2SlotWhenC1;          // 30
    public fixed byte pSlaveAdrs[255];  // 34
}

/// <summary>One slave found by a slot scan, 132 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagSLOT_SLAVE
{
    public byte AxisNo;                 // 0
    public byte Adrs;                   // 1
    public byte Code;                   // 2
    public byte ExAdrs;                 // 3
    public uint State;                  // 4
    public uint Type;                   // 8
    public uint VendorCode;             // 12
    public uint DeviceCode;             // 16
    public ushort Profile;              // 20
    public ushort ProfileVer;           // 22
    public uint SeriesID;               // 24
    public uint SubDeviceCode;          // 28
    public uint ServoID;                // 32
    public fixed sbyte Name[32];        // 36
    public fixed sbyte StationName[32]; // 68
    public fixed sbyte LogicalName[32]; // 100
}

/// <summary>
/// Slot scan result: a 104-byte head (codes, timing, nCyclicSlaves[16] at 40), the serial
/// number of each of the 16 slots (32 bytes each, at 104), then 16 slots of 255 slaves
/// (_tagSLOT_SLAVE, at 616). 539176 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagMP_SLOT_DATA_OUT
{
    public uint ErrCode;                // 0
    public uint ErrSts;                 // 4
    public uint C1;                     // 8
    public uint C2Slot;                 // 12
    public uint BitRate;                // 16
    public uint szIField;               // 20
    public uint tTransCycle;            // 24
    public uint tTimeSlot;              // 28
    public uint nRetrySlots;            // 32
    public uint ulOtherCirNo;           // 36
    public fixed uint nCyclicSlaves[16]; // 40
    public fixed sbyte SerialNo[512];   // 104
    public fixed byte Slaves[16 * 255 * 132]; // 616

    public const int Size = 616 + 16 * 255 * 132;

    public static _tagSLOT_SLAVE* Slave(_tagMP_SLOT_DATA_OUT* p, int slot, int index)
    {
        return (_tagSLOT_SLAVE*)((byte*)p + 616 + (slot * 255 + index) * 132);
    }
}

/// <summary>Parameter information, 370 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagPRMINFO
{
    public uint id;                     // 0
    public fixed sbyte prm_number[16];  // 4
    public fixed sbyte category[64];    // 20
    public fixed sbyte prm_name[128];   // 84
    public int nibble_id;               // 212
    public uint decdata_id;             // 216
    public uint decdata_num;            // 220
    public uint volatile_addr;          // 224
    public uint nonvolatile_addr;       // 228
    public ushort size;                 // 232
    public fixed sbyte unit[32];        // 234
    public float unit_multiplier;       // 266
    public fixed sbyte unit_name[32];   // 270
    public int max;                     // 302
    public int min;                     // 306
    public ushort max_check;            // 310
    public ushort min_check;            // 312
    public int initial_value;           // 314
    public ushort edit_type;            // 318
    public ushort disp_type;            // 320
    public ushort user_level;           // 322
    public ushort access_level;         // 324
    public uint sv_control_type;        // 326
    public ushort control_mode;         // 330
    public ushort effective_timing;     // 332
    public uint fixed_id;               // 334
    public fixed sbyte help_id[32];     // 338
}

/// <summary>Parameter range information, 172 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagPRMRANGEINFO
{
    public uint id;                     // 0
    public uint extaxis;                // 4
    public ushort sv_control_type;      // 8
    public ushort range_type;           // 10
    public fixed sbyte max_off[32];     // 12
    public fixed sbyte max_on[32];      // 44
    public fixed sbyte min_off[32];     // 76
    public fixed sbyte min_on[32];      // 108
    public fixed sbyte initial_value[32]; // 140
}

/// <summary>Parameter limit information, 266 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagPRMLIMITINFO
{
    public uint id;                     // 0
    public uint extaxis;                // 4
    public ushort sv_control_type;      // 8
    public fixed sbyte script[256];     // 10
}

/// <summary>One digit of a nibble switch, 74 bytes (its settings come as _tagNIBBLE_ELEM).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagNIBBLE_EX_INFO
{
    public ushort pos;                  // 0
    public ushort size;                 // 2
    public ushort access_level;         // 4
    public ushort initial_value;        // 6
    public fixed sbyte nibble_name[64]; // 8
    public ushort num;                  // 72
}

/// <summary>One setting of a nibble switch digit, 198 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagNIBBLE_ELEM
{
    public ushort access_level;         // 0
    public ushort value;                // 2
    public fixed sbyte nibble_val_name[64]; // 4
    public fixed sbyte message_str[128];    // 68
    public ushort message_type;         // 196
}

/// <summary>Value and text of a selectable setting, 68 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagSELECTPRMINFO
{
    public uint value;                  // 0
    public fixed sbyte description[64]; // 4
}

/// <summary>Nibble switch function: parameter, digit and value, 8 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct _tagNIBBLEPRM_INFO
{
    public uint prm_id;                 // 0
    public ushort digit;                // 4
    public ushort value;                // 6
}

/// <summary>User parameter group, 102 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagUSER_PRM_GPINFO
{
    public uint lID;                    // 0
    public fixed sbyte cName[64];       // 4
    public ushort nPrmNum;              // 68
    public fixed sbyte cHelpID[32];     // 70
}

/// <summary>Monitor item information, 400 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagMONINFO
{
    public uint id;                     // 0
    public fixed sbyte mon_number[16];  // 4
    public fixed sbyte category[64];    // 20
    public fixed sbyte mon_name[128];   // 84
    public ushort disp_type;            // 212
    public fixed sbyte on_content[32];  // 214
    public fixed sbyte off_content[32]; // 246
    public ushort size;                 // 278
    public fixed sbyte unit[32];        // 280
    public float unit_multiplier;       // 312
    public fixed sbyte unit_name[32];   // 316
    public ushort bit_position;         // 348
    public uint address;                // 350
    public ushort access_level;         // 354
    public uint sv_control_type;        // 356
    public fixed sbyte help_id[32];     // 360
    public uint decdata_id;             // 392
    public uint decdata_num;            // 396
}

/// <summary>Monitor group entry, 8 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct _tagGROUPINFO
{
    public ushort action;               // 0
    public ushort axis;                 // 2
    public uint mon_id;                 // 4
}

/// <summary>Monitor list/setting entry, 82 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagMONITORSETTING
{
    public uint monitor_id;             // 0
    public uint mon_name_id;            // 4
    public fixed sbyte mon_name[64];    // 8
    public ushort disp_type;            // 72
    public uint disp_order;             // 74
    public uint active;                 // 78
}

/// <summary>Item text of an index value, 72 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagINDEXVALUETOITEM
{
    public uint id;                     // 0
    public int value;                   // 4
    public fixed sbyte str[64];         // 8
}

/// <summary>Meaning-named monitor entry, 10 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct _tagMEANINGMON_INFO
{
    public ushort func_id;              // 0
    public uint mon_id;                 // 2
    public ushort figure;               // 6
    public ushort value;                // 8
}

/// <summary>Alarm information, 216 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagALARMINFO
{
    public uint id;                     // 0
    public fixed sbyte name[64];        // 4
    public ushort alo;                  // 68
    public fixed sbyte path[128];       // 70
    public fixed sbyte codename[16];    // 198
    public ushort alarm_level;          // 214
}

/// <summary>Servopack capacity, 56 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagSVCAPACITYINFO
{
    public fixed sbyte capacity_str[32]; // 0
    public uint voltage;                // 32
    public uint capacity;               // 36
    public fixed sbyte symbol_str[16];  // 40
}

/// <summary>Servopack model of the offline list, 470 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagOFF_MODEL_INFO
{
    public uint lServoID;               // 0
    public uint lOptionID;              // 4
    public uint lSeriesID;              // 8
    public ushort nOptionSupport;       // 12
    public ushort nLinearFlag;          // 14
    public ushort nType;                // 16
    public uint lSrvAxisNum;            // 18
    public fixed sbyte strSrvFormInfo[64];   // 22
    public fixed sbyte strSrvFormatName[64]; // 86
    public fixed sbyte strSeriesName[64];    // 150
    public fixed sbyte strSrvBasicName[64];  // 214
    public fixed sbyte strSrvIFName[64];     // 278
    public fixed sbyte strSrvImageFile[128]; // 342
}

/// <summary>Option module of the catalogue, 334 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagOPTION_MODULE
{
    public ushort nType;                // 0
    public uint lID;                    // 2
    public uint lInfo;                  // 6
    public uint lArea;                  // 10
    public fixed sbyte name[64];        // 14
    public fixed sbyte comment[128];    // 78
    public fixed sbyte path[128];       // 206
}

/// <summary>Build-to-order information of an axis, 68 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagBTO_AXIS_INFO
{
    public fixed sbyte szServoSerialNo[32]; // 0
    public ushort nServoYmodClass;      // 32
    public ushort nBtoFlag;             // 34
    public fixed sbyte szServoBtoNo[32];    // 36
}

/// <summary>Logical input or output signal, 120 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagSIGNALLIST
{
    public fixed sbyte name[64];        // 0
    public ushort mark;                 // 64
    public uint id;                     // 66
    public uint digit_place;            // 70
    public ushort riverse;              // 74
    public uint initial_value;          // 76
    public fixed sbyte help_id[32];     // 80
    public ushort ExtAxis;              // 112
    public ushort group;                // 114
    public uint mode;                   // 116
}

/// <summary>Physical input or output terminal, 94 bytes (id and digit_place are used by outputs).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagPHYSICALINFO
{
    public fixed sbyte name[64];        // 0
    public fixed sbyte pinNo[16];       // 64
    public uint id;                     // 80
    public ushort digit_place;          // 84
    public ushort ExtAxis;              // 86
    public ushort group;                // 88
    public uint mode;                   // 90
}

/// <summary>Table edit page of a function, 98 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagTableEditEXTENSIONINFO
{
    public ushort func_no;              // 0
    public fixed sbyte extension[32];   // 2
    public fixed sbyte extension_name[64]; // 34
}

/// <summary>Table edit parameter cell, 286 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagTableEditINFO
{
    public uint parameter_id;           // 0
    public fixed sbyte parameter_name[128]; // 4
    public int nibble_id;               // 132
    public uint list_id;                // 136
    public uint list_num;               // 140
    public uint nonvolatile_addr;       // 144
    public uint nonvolatile_offset;     // 148
    public uint nonvolatile_offset_bit; // 152
    public uint nonvolatile_valid_bit;  // 156
    public uint nonvolatile_num;        // 160
    public ushort size;                 // 164
    public fixed sbyte unit[32];        // 166
    public float unit_multiplier;       // 198
    public fixed sbyte unit_name[32];   // 202
    public double max;                  // 234
    public double min;                  // 242
    public ushort max_check;            // 250
    public ushort min_check;            // 252
    public int initial_value;           // 254
    public ushort isEditable;           // 258
    public ushort isVisible;            // 260
    public ushort isReadOnly;           // 262
    public ushort flash;                // 264
    public ushort disp_type;            // 266
    public ushort access_level;         // 268
    public uint sv_control_type;        // 270
    public ushort control_mode;         // 274
    public ushort effective_timing;     // 276
    public uint fixed_id;               // 278
    public int help_id;                 // 282
}

/// <summary>Table edit label, 132 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagTableEditLabelINFO
{
    public uint label_id;               // 0
    public fixed sbyte label[128];      // 4
}

/// <summary>Table edit layout database entry, 208 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagTableEditLayoutFileINFO
{
    public fixed sbyte model_name[64];  // 0
    public fixed sbyte db_date[16];     // 64
    public fixed sbyte dbfilename[128]; // 80
}

/// <summary>Register areas of a table edit function, 20 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct _tagTableEditSlotRegisterINFO
{
    public uint com_start_addr;         // 0
    public uint com_size;               // 4
    public uint first_axis_start_addr;  // 8
    public uint first_axis_size;        // 12
    public uint axis_offset;            // 16
}

/// <summary>Table edit read/write cell, 14 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct _tagTableEditRWTargetINFO
{
    public uint address;                // 0
    public ushort size;                 // 4
    public ushort disp;                 // 6
    public ushort success;              // 8
    public uint value;                  // 10
}

/// <summary>Dynamic menu entry, 212 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagDynamicMenuInfo
{
    public uint sfunction_id;           // 0
    public ushort func_no;              // 4
    public fixed sbyte func_name[64];   // 6
    public fixed sbyte func_name_detail[128]; // 70
    public uint category_no;            // 198
    public ushort is_multi_control;     // 202
    public ushort tree_parent_no;       // 204
    public ushort tree_child_no;        // 206
    public ushort online_use;           // 208
    public ushort offline_use;          // 210
}

/// <summary>Extended addresses of an axis, 84 bytes: 16 flags, count, offset, 16 slot entries.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct _tagEXADDR_INFO
{
    public fixed byte bStatus[16];      // 0
    public ushort MaxExAddrCount;       // 16
    public ushort ExAddrDisplayOffset;  // 18
    public fixed ushort PwmAmp[32];     // 20: SlotNo, SlotCapacity per slot
}

/// <summary>Unset-parameter check of a group, 4 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct _tagSETTING_STAT
{
    public ushort stat;                 // 0
    public ushort num;                  // 2
}
