using NorroBex.Infrastructure.Interfaces;

// 製品情報取得で使用するドライブライブラリの定義 (ProductInfoDataModel が使用する値のみ)
namespace NorroBex.Infrastructure.Enum
{
    /// <summary>
    /// 製品情報取得 (YeGetProductName/YeGetProductValue/YeGetServopackName/YeGetOptionCardName) の戻り値
    /// </summary>
    public enum YeEtServoInfo : uint
    {
        MC_YE_INF_OK = 1,                       // 正常
    }

    /// <summary>
    /// 軸情報取得 (YeGetConnectAxisInfo/YeConnectGetOfflineAxisInfo) の戻り値
    /// </summary>
    public enum YeEtSERVOAXIS_INFO : uint
    {
        YE_AXIS_INF_OK = 1,                     // 正常
    }

    /// <summary>
    /// 関数の戻り値
    /// </summary>
    public enum YeEtNRESULT : uint
    {
        MC_YE_OK = 1,                           // 正常
    }

    /// <summary>
    /// YeGetServoConnectStatus の状態 (0:オンライン接続中)
    /// </summary>
    public enum YeEtPROTOCOL : uint
    {
        MC_YE_INF_OFFLINE = 1,                  // オフライン
    }

    /// <summary>
    /// YeGetSupportProductSN の対象機器
    /// </summary>
    public enum YeEtSUPPORT : uint
    {
        MC_YE_INF_CONNECT_SERVOPACK = 0,        // サーボパック
        MC_YE_INF_CONNECT_MOTOR = 1,            // モータ
    }

    /// <summary>
    /// YeGetSupportProductSN の結果
    /// </summary>
    public enum YeEtSUPP_FLG : uint
    {
        MC_YE_INF_SUPP = 1,                     // サポート文字列あり
    }

    /// <summary>
    /// 設計ファイルの項目ID (CHARA:文字列 YeGetProductName, NUM:数値 YeGetProductValue)。値は ProductTypeId の項目
    /// </summary>
    public enum YeSdDesignFile : uint
    {
        MC_YE_SD_CHARA_NO_A = ProductTypeId.GPV_SVYNUMBER,           // サーボ形式Y番号
        MC_YE_SD_CHARA_NO_S = ProductTypeId.GPN_SVDATE,              // サーボ製造年月
        MC_YE_SD_CHARA_NO_D = ProductTypeId.GPN_PGTYPE,              // エンコーダ形式
        MC_YE_SD_CHARA_NO_U = ProductTypeId.GPV_PGPULSE,             // エンコーダ分解能
        MC_YE_SD_CHARA_NO_H = ProductTypeId.GPN_PGMODELTYPE,         // エンコーダタイプ
        MC_YE_SD_CHARA_NO_J = ProductTypeId.GPN_MTSERIALNO,          // モータ製造番号
        MC_YE_SD_CHARA_NO_K = ProductTypeId.GPN_MTDATE,              // モータ製造年月
        MC_YE_SD_CHARA_NO_L = ProductTypeId.GPN_PGSERIALNO,          // エンコーダ製造番号
        MC_YE_SD_CHARA_NO_M = ProductTypeId.GPN_PGDATE,              // エンコーダ製造年月
        MC_YE_SD_CHARA_NO_E = ProductTypeId.GPN_OPTYPE_CM,           // オプション(VVV)形式
        MC_YE_SD_CHARA_NO_F = ProductTypeId.GPN_OPSERIALNO_CM,       // オプション(VVV)製造番号
        MC_YE_SD_CHARA_NO_G = ProductTypeId.GPN_OPDATE_CM,           // オプション(VVV)製造年月
        MC_YE_SD_CHARA_NO_W = ProductTypeId.GPN_OPSERIALNO_SF,       // オプション(F-Safety)製造番号
        MC_YE_SD_CHARA_NO_X = ProductTypeId.GPN_OPDATE_SF,           // オプション(F-Safety)製造年月
        MC_YE_SD_CHARA_NO_B = ProductTypeId.GPN_OPSERIALNO_FB,       // オプション(F-OPT)製造番号
        MC_YE_SD_CHARA_NO_C = ProductTypeId.GPN_OPDATE_FB,           // オプション(F-OPT)製造年月
        MC_YE_SD_CHARA_NO_FMotor = ProductTypeId.GPN_OPMTTYPE_FB,    // オプション(F-OPT)モータ形式
        MC_YE_SD_CHARA_NO_P = ProductTypeId.GPN_OPMTSERIALNO_FB,     // オプション(F-OPT)モータ製造番号
        MC_YE_SD_CHARA_NO_Q = ProductTypeId.GPN_OPMTDATE_FB,         // オプション(F-OPT)モータ製造年月
        MC_YE_SD_CHARA_NO_FEncoder = ProductTypeId.GPN_OPPGTYPE_FB,  // オプション(F-OPT)エンコーダ形式
        MC_YE_SD_CHARA_NO_N = ProductTypeId.GPN_OPPGSERIALNO_FB,     // オプション(F-OPT)エンコーダ製造番号
        MC_YE_SD_CHARA_NO_O = ProductTypeId.GPN_OPPGDATE_FB,         // オプション(F-OPT)エンコーダ製造年月
        MC_YE_SD_CHARA_NO_I = ProductTypeId.GPN_OPPGPULSE_FB,        // オプション(F-OPT)エンコーダ分解能
        MC_YE_SD_CHARA_NO_R = ProductTypeId.GPN_OPPGID_FB,           // オプション(F-OPT)エンコーダタイプ
        MC_YE_SD_NUM_J = ProductTypeId.GPN_OPYNUMBER_CM,             // オプション形式Y番号
        MC_YE_SD_NUM_T = ProductTypeId.GPN_OPYNUMBER_SF,             // オプション(F-Safety)形式Y番号
        MC_YE_SD_NUM_Q = ProductTypeId.GPN_OPPGVER_FB,               // オプション(F-OPT)エンコーダバージョン
    }

    /// <summary>
    /// 接続機器の種別 (ComponentInfo.DeviceTypeNum と比較する)
    /// </summary>
    public enum EtDevice
    {
        MC_YE_IN_SERVO_MASTER = ComponentInfo.DeviceTypeNum.DEVICE_MP,     // 上位コントローラ経由
    }

    /// <summary>
    /// サーボID (EvlavanServoAXIS_INFO.servo)
    /// </summary>
    public enum ServoID : uint
    {
        YDKE_DRV_ID_ETYPE = 0x000E0001,         // サーボモータ(ドライブ一体型)
        YDKE_DRV_ID_LTYPE = 0x000C0001,         // コンバータ
    }
}
