using System;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// IO情報構造体
    /// </summary>
    public class EvlavanServoIOINFO
    {
        /// <summary>
        /// 論理名称
        /// </summary>
        public string LogicalName;
        /// <summary>
        /// 物理名称
        /// </summary>
        public string PhysicalName;
        /// <summary>
        /// 極性
        /// </summary>
        public ushort PositiveLogic;
        /// <summary>
        /// 反転
        /// </summary>
        public ushort reverse;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoIOINFO()
        {
            // The strings start empty, not null, so they can be compared or displayed without a
            // null check.
            LogicalName = string.Empty;
            PhysicalName = string.Empty;
            PositiveLogic = 0;
            reverse = 0;
        }
    }
    /// <summary>
    /// 電源電圧情報構造体
    /// </summary>
    public class EvlavanServoVOLTAGEINFO
    {
        /// <summary>
        /// 電源電圧文字列
        /// </summary>
        public string voltage_str;
        /// <summary>
        /// 電源電圧コード
        /// </summary>
        public uint voltage;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoVOLTAGEINFO()
        {
            voltage_str = string.Empty;
            voltage = 0;
        }
    }
    /// <summary>
    /// 適用モータ容量情報
    /// </summary>
    public class EvlavanServoMTCAPACITYINFO
    {
        /// <summary>
        /// 適用モータ容量文字列
        /// </summary>
        public string capacity_str;
        /// <summary>
        /// 適用モータ容量コード
        /// </summary>
        public uint capacity;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoMTCAPACITYINFO()
        {
            capacity_str = string.Empty;
            capacity = 0;
        }
    }
    /// <summary>
    /// 定格仕様構造体
    /// </summary>
    public class EvlavanServoSPECITEM
    {
        /// <summary>
        /// 使用有無
        /// </summary>
        public ushort use;
        /// <summary>
        /// 項目名
        /// </summary>
        public string name_str;
        /// <summary>
        /// 値
        /// </summary>
        public double value;
        /// <summary>
        /// 単位文字列
        /// </summary>
        public string unit_str;
        /// <summary>
        /// 最大値
        /// </summary>
        public double max;
        /// <summary>
        /// 最小値
        /// </summary>
        public double min;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoSPECITEM()
        {
            use = 0;
            name_str = string.Empty;
            value = 0;
            unit_str = string.Empty;
            max = 0;
            // max and min both start at 0, so a new item allows only the value 0 until the limits
            // are set.
            min = 0;
        }
    }
    /// <summary>
    /// モータ仕様情報構造体
    /// </summary>
    public class EvlavanServoMTSPEC
    {
        /// <summary>
        /// モータ種類
        /// </summary>
        public ushort motor_type;
        /// <summary>
        /// 定格トルク
        /// </summary>
        public EvlavanServoSPECITEM rated_torque;
        /// <summary>
        /// 最大出力トルク
        /// </summary>
        public EvlavanServoSPECITEM peak_torque;
        /// <summary>
        /// 定格電流
        /// </summary>
        public EvlavanServoSPECITEM rated_current;
        /// <summary>
        /// 最大瞬時電流
        /// </summary>
        public EvlavanServoSPECITEM max_current;
        /// <summary>
        /// 定格回転速度
        /// </summary>
        public EvlavanServoSPECITEM rated_speed;
        /// <summary>
        /// 最大回転速度
        /// </summary>
        public EvlavanServoSPECITEM max_speed;
        /// <summary>
        /// トルク定数
        /// </summary>
        public EvlavanServoSPECITEM torque_constant;
        /// <summary>
        /// ローターモーメント
        /// </summary>
        public EvlavanServoSPECITEM roter_moment;
        /// <summary>
        /// 定格パワーレート
        /// </summary>
        public EvlavanServoSPECITEM rated_power_rate;
        /// <summary>
        /// 定格角加速度
        /// </summary>
        public EvlavanServoSPECITEM rated_angluler_acc;
        /// <summary>
        /// 機械的時定数
        /// </summary>
        public EvlavanServoSPECITEM inertia_time_constant;
        /// <summary>
        /// 電気的時定数
        /// </summary>
        public EvlavanServoSPECITEM inductive_time_constant;
        /// <summary>
        /// モータ別保持ブレーキ補正係数
        /// </summary>
        public EvlavanServoSPECITEM brake_compensation;
        /// <summary>
        /// モータ別オイルシール補正係数
        /// </summary>
        public EvlavanServoSPECITEM oilseal_compensation;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoMTSPEC()
        {
            motor_type = 0;
            // Each rating item is a separate instance, so changing one item never changes another.
            // All of them start with use 0, value 0 and min = max = 0.
            rated_torque = new EvlavanServoSPECITEM();
            peak_torque = new EvlavanServoSPECITEM();
            rated_current = new EvlavanServoSPECITEM();
            max_current = new EvlavanServoSPECITEM();
            rated_speed = new EvlavanServoSPECITEM();
            max_speed = new EvlavanServoSPECITEM();
            torque_constant = new EvlavanServoSPECITEM();
            roter_moment = new EvlavanServoSPECITEM();
            rated_power_rate = new EvlavanServoSPECITEM();
            rated_angluler_acc = new EvlavanServoSPECITEM();
            inertia_time_constant = new EvlavanServoSPECITEM();
            inductive_time_constant = new EvlavanServoSPECITEM();
            brake_compensation = new EvlavanServoSPECITEM();
            oilseal_compensation = new EvlavanServoSPECITEM();
        }
    }
    /// <summary>
    /// モータエンコーダ情報構造体
    /// </summary>
    public class EvlavanServoPGINFO
    {
        /// <summary>
        /// モータエンコーダパルス数文字列
        /// </summary>
        public string pg_str;
        /// <summary>
        /// モータエンコーダパルス数
        /// </summary>
        public uint pg;
        /// <summary>
        /// 分解能
        /// </summary>
        public uint resolution;
        /// <summary>
        /// エンコーダ種別
        /// </summary>
        public ushort type;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoPGINFO()
        {
            pg_str = string.Empty;
            pg = 0;
            resolution = 0;
            type = 0;
        }
    }
    /// <summary>
    /// モータオプション情報構造体
    /// </summary>
    public class EvlavanServoMOTOROPTIONINFO
    {
        /// <summary>
        /// オプション文字列
        /// </summary>
        public string option_str;
        /// <summary>
        /// オプションID
        /// </summary>
        public uint option_id;
        /// <summary>
        /// ブレーキ
        /// </summary>
        public ushort brake;
        /// <summary>
        /// オイルシール
        /// </summary>
        public ushort oilseal;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoMOTOROPTIONINFO()
        {
            option_str = string.Empty;
            option_id = 0;
            brake = 0;
            oilseal = 0;
        }
    }
    /// <summary>
    /// 単位情報構造体
    /// </summary>
    public class EvlavanServoUNITINFO
    {
        /// <summary>
        /// 指令・ユーザ単位系
        /// </summary>
        public string unit;
        /// <summary>
        /// 指令・ユーザ単位系倍率
        /// </summary>
        public double unit_multiplier;
        /// <summary>
        /// 単位系文字列
        /// </summary>
        public string unit_str;
        /// <summary>
        /// 単位系キーワード
        /// </summary>
        public string unit_key;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoUNITINFO()
        {
            unit = string.Empty;
            // unit_multiplier starts at 0, so a value scaled by it reads as 0 until the multiplier
            // is set.
            unit_multiplier = 0;
            unit_str = string.Empty;
            unit_key = string.Empty;
        }
    }
    /// <summary>
    /// パルス列形態情報構造体
    /// </summary>
    public class EvlavanServoPULSEFORMINFO
    {
        /// <summary>
        /// パルス形態表示文字列配列
        /// </summary>
        public string[,] pulse_str;
        /// <summary>
        /// パルス形態
        /// </summary>
        public uint pulse;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoPULSEFORMINFO()
        {
            // The table is 3 rows by 64 columns, and every element starts as null, not
            // string.Empty. Readers should allow for unset entries.
            pulse_str = new string[3, 64];
            pulse = 0;
        }
    }
    /// <summary>
    /// パルス形態論理切替え情報構造体
    /// </summary>
    public class EvlavanServoLOGICINFO
    {
        /// <summary>
        /// パルス形態論理切替え表示文字列配列
        /// </summary>
        public string[,] logic_str;
        /// <summary>
        /// パルス形態論理切替えフラグ
        /// </summary>
        public uint logic;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoLOGICINFO()
        {
            // The table is 2 rows by 32 columns, and every element starts as null.
            logic_str = new string[2, 32];
            logic = 0;
        }
    }
    /// <summary>
    /// 1回転あたりのパルス数情報構造体
    /// </summary>
    public class EvlavanServoMULTIINFO
    {
        /// <summary>
        /// 1回転あたりのパルス数表示文字列配列
        /// </summary>
        public string[,] multi_str;
        /// <summary>
        /// １回転あたりのパルス数
        /// </summary>
        public uint multi;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoMULTIINFO()
        {
            // The table is 3 rows by 32 columns, and every element starts as null.
            multi_str = new string[3, 32];
            multi = 0;
        }
    }
    /// <summary>
    /// 指令パルス情報構造体
    /// </summary>
    public class EvlavanServoREFPULSEFORMINFO
    {
        /// <summary>
        /// 指令パルス形態入力
        /// </summary>
        public EvlavanServoPULSEFORMINFO pulse_form;
        /// <summary>
        /// 指令パルス形態論理切替え情報
        /// </summary>
        public EvlavanServoLOGICINFO logic;
        /// <summary>
        /// 1回転あたりのパルス数情報
        /// </summary>
        public EvlavanServoMULTIINFO multi;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoREFPULSEFORMINFO()
        {
            // The three parts are always created, so a new instance never holds null sub-objects.
            pulse_form = new EvlavanServoPULSEFORMINFO();
            logic = new EvlavanServoLOGICINFO();
            multi = new EvlavanServoMULTIINFO();
        }
    }
    /// <summary>
    /// 方向設定情報構造体
    /// </summary>
    public class EvlavanServoDIRECTIONINFO
    {
        /// <summary>
        /// 方向設定表示文字列配列
        /// </summary>
        public string[,] direction_str;
        /// <summary>
        /// 方向設定
        /// </summary>
        public uint direction;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoDIRECTIONINFO()
        {
            // The table is 2 rows by 64 columns, and every element starts as null.
            direction_str = new string[2, 64];
            direction = 0;
        }
    }
    /// <summary>
    /// 完全閉ループ制御設定情報構造体
    /// </summary>
    public class EvlavanServoFCCINFO
    {
        /// <summary>
        /// 完全閉ループ制御設定表示文字列配列
        /// </summary>
        public string[,] c_str;
        /// <summary>
        /// 完全閉ループ制御設定
        /// </summary>
        public uint c;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoFCCINFO()
        {
            // The table is 2 rows by 32 columns, and every element starts as null.
            c_str = new string[2, 32];
            c = 0;
        }
    }
    /// <summary>
    /// 外部スケール使用有無構造体
    /// </summary>
    public class EvlavanServoFCUSAGEINFO
    {
        /// <summary>
        /// 完全閉ループ制御設定
        /// </summary>
        public EvlavanServoFCCINFO c;
        /// <summary>
        /// 方向設定
        /// </summary>
        public EvlavanServoDIRECTIONINFO direct;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoFCUSAGEINFO()
        {
            // Both parts are created here, along with their fixed-size string tables.
            c = new EvlavanServoFCCINFO();
            direct = new EvlavanServoDIRECTIONINFO();
        }
    }
    /// <summary>
    /// 制御モード選択用情報
    /// </summary>
    public class EvlavanServoCTRLLIST
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// コメント
        /// </summary>
        public string comment;
        /// <summary>
        /// バイナリーコード有効ビット
        /// </summary>
        public ushort mask;
        /// <summary>
        /// バイナリーコード
        /// </summary>
        public uint value;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoCTRLLIST()
        {
            name = string.Empty;
            comment = string.Empty;
            mask = 0;
            value = 0;
        }
    }
    /// <summary>
    /// 長さ単位系
    /// </summary>
    public class EvlavanServoLENGTHUNITLIST
    {
        /// <summary>
        /// 単位系文字列
        /// </summary>
        public string unit_str;
        /// <summary>
        /// 単位系
        /// </summary>
        public uint unit;

        public EvlavanServoLENGTHUNITLIST()
        {
            unit_str = string.Empty;
            unit = 0;
        }
    }
    /// <summary>
    /// 電子ギア比情報
    /// </summary>
    public class EvlavanServoEGEARRATIOINFO
    {
        /// <summary>
        /// モーター１回転あたりパルス
        /// </summary>
        public uint resolution;
        /// <summary>
        /// (P)分子
        /// </summary>
        public uint p;
        /// <summary>
        /// (P)の少数部桁数
        /// </summary>
        public int p_point;
        /// <summary>
        /// (M)
        /// </summary>
        public uint m;
        /// <summary>
        /// (N)
        /// </summary>
        public uint n;
        /// <summary>
        /// 単位
        /// </summary>
        public uint unit;
        /// <summary>
        /// 指令単位
        /// </summary>
        public uint refunit;
        /// <summary>
        /// 指令単位の少数部桁数
        /// </summary>
        public int refunit_point;
        /// <summary>
        /// 送り量
        /// </summary>
        public uint movement;
        /// <summary>
        /// 送り量の少数部桁数
        /// </summary>
        public int movement_point;
        /// <summary>
        /// 電子ギア比（分子）
        /// </summary>
        public uint egear_nume;
        /// <summary>
        /// 電子ギア比（分母）
        /// </summary>
        public uint egear_deno;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoEGEARRATIOINFO()
        {
            // All ratio inputs start at 0, which includes egear_deno. Any division by egear_deno
            // needs a value set first.
            resolution = 0;
            p = 0;
            // The *_point fields hold the number of decimal digits in the paired integer. For
            // example, p = 125 with p_point = 2 stands for 1.25.
            p_point = 0;
            m = 0;
            n = 0;
            unit = 0;
            refunit = 0;
            // refunit_point applies to refunit the same way, so refunit 5 with refunit_point 1
            // stands for 0.5.
            refunit_point = 0;
            movement = 0;
            // movement_point applies to movement the same way, so movement 10000 with
            // movement_point 3 stands for 10.000.
            movement_point = 0;
            // The numerator and denominator are stored as separate integers so that the ratio
            // keeps its exact value.
            egear_nume = 0;
            egear_deno = 0;
        }
    }
    /// <summary>
    /// DI割付選択肢情報
    /// </summary>
    public class EvlavanServoINPUTLIST
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// 常時ON選択肢フラグ
        /// </summary>
        public ushort mark;
        /// <summary>
        /// 列挙値
        /// </summary>
        public uint id;
        /// <summary>
        /// 桁番号
        /// </summary>
        public uint digit_place;
        /// <summary>
        /// 反転フラグ
        /// </summary>
        public ushort riverse;
        /// <summary>
        /// 割り当て値
        /// </summary>
        public uint initial_value;
        /// <summary>
        /// ヘルプID
        /// </summary>
        public string help_id;
        /// <summary>
        /// 外部アクシス専用フラグ
        /// </summary>
        public ushort ExtAxis;
        /// <summary>
        /// グループ
        /// </summary>
        public ushort group;
        /// <summary>
        /// モード
        /// </summary>
        public uint mode;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoINPUTLIST()
        {
            name = string.Empty;
            mark = 0;
            id = 0;
            digit_place = 0;
            riverse = 0;
            initial_value = 0;
            help_id = string.Empty;
            ExtAxis = 0;
            group = 0;
            mode = 0;
        }
    }
    /// <summary>
    /// サーボ出力情報
    /// </summary>
    public class EvlavanServoSGDBINFO
    {
        /// <summary>
        /// サーボ出力文字列
        /// </summary>
        public string sgdb_str;
        /// <summary>
        /// 電気的特性(ON時)
        /// </summary>
        public ushort on;
        /// <summary>
        /// 電気的特性 (OFF時)
        /// </summary>
        public ushort off;
        /// <summary>
        /// 信号ID
        /// </summary>
        public uint id;
        /// <summary>
        /// 桁
        /// </summary>
        public uint digit_place;
        /// <summary>
        /// 割り当て値
        /// </summary>
        public uint initial_value;
        /// <summary>
        /// 入力割付モード
        /// </summary>
        public ushort in_assign_mode;
        /// <summary>
        /// 出力割付モード
        /// </summary>
        public ushort out_assign_mode;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoSGDBINFO()
        {
            sgdb_str = string.Empty;
            on = 0;
            off = 0;
            id = 0;
            digit_place = 0;
            initial_value = 0;
            in_assign_mode = 0;
            out_assign_mode = 0;
        }
    }
    /// <summary>
    /// DO割付選択肢情報構造体
    /// </summary>
    public class EvlavanServoOUTPUTLIST
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// 信号ON条件検出ビット
        /// </summary>
        public ushort mark;
        /// <summary>
        /// 列挙値
        /// </summary>
        public uint id;
        /// <summary>
        /// 桁番号
        /// </summary>
        public uint digit_place;
        /// <summary>
        /// 反転フラグ
        /// </summary>
        public ushort riverse;
        /// <summary>
        /// 割り当て値
        /// </summary>
        public uint initial_value;
        /// <summary>
        /// ヘルプID
        /// </summary>
        public string help_id;
        /// <summary>
        /// 外部アクシス専用フラグ
        /// </summary>
        public ushort ExtAxis;
        /// <summary>
        /// グループ
        /// </summary>
        public ushort group;
        /// <summary>
        /// モード
        /// </summary>
        public uint mode;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoOUTPUTLIST()
        {
            name = string.Empty;
            mark = 0;
            id = 0;
            digit_place = 0;
            riverse = 0;
            initial_value = 0;
            help_id = string.Empty;
            ExtAxis = 0;
            group = 0;
            mode = 0;
        }
    }
    /// <summary>
    /// DI割付選択肢 物理ピン情報構造体
    /// </summary>
    public class EvlavanServoINPUTPHYSICALINFO
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// ピン番号
        /// </summary>
        public string pinNo;
        /// <summary>
        /// 外部アクシス専用フラグ
        /// </summary>
        public ushort ExtAxis;
        /// <summary>
        /// グループ
        /// </summary>
        public ushort group;
        /// <summary>
        /// モード
        /// </summary>
        public uint mode;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoINPUTPHYSICALINFO()
        {
            name = string.Empty;
            pinNo = string.Empty;
            ExtAxis = 0;
            group = 0;
            mode = 0;
        }
    }
    /// <summary>
    /// アラーム情報構造体
    /// </summary>
    public class EvlavanServoIDXALARMINFO
    {
        /// <summary>
        /// alarm id
        /// </summary>
        public uint id;
        /// <summary>
        /// サーボ側ID
        /// </summary>
        public uint sv_id;
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// ALOフラグ
        /// </summary>
        public ushort alo;
        /// <summary>
        /// パス
        /// </summary>
        public string path;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoIDXALARMINFO()
        {
            id = 0;
            sv_id = 0;
            name = string.Empty;
            alo = 0;
            path = string.Empty;
        }
    }
    ///<summary>
    /// パラメータ値情報選択値情報
    /// </summary>
    public class EvlavanServoSELECTPRMINFO
    {
        /// <summary>
        /// パラメータ値情報選択値
        /// </summary>
        public uint value;
        /// <summary>
        /// パラメータ値情報選択値文字列
        /// </summary>
        public string description;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoSELECTPRMINFO()
        {
            value = 0;
            description = string.Empty;
        }
    }
    /// <summary>
    /// テーブル編集パラメータ値情報選択値情報
    /// </summary>
    public class EvlavanServoTableEditSELECTLISTINFO
    {
        /// <summary>
        /// パラメータ値情報選択値
        /// </summary>
        public uint value;
        /// <summary>
        /// パラメータ値情報選択値文字列
        /// </summary>
        public string description;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoTableEditSELECTLISTINFO()
        {
            value = 0;
            description = string.Empty;
        }
    }
    ///<summary>
    /// モニタ値情報選択値情報
    /// </summary>
    public class EvlavanServoSELECTMONINFO
    {
        /// <summary>
        /// モニタ値情報選択値
        /// </summary>
        public uint value;
        /// <summary>
        /// モニタ値情報選択値文字列
        /// </summary>
        public string description;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoSELECTMONINFO()
        {
            value = 0;
            description = string.Empty;
        }
    }
    ///<summary>
    /// テーブル編集拡張情報構造体
    /// </summary>
    public class EvlavanServoTableEditEXTENSIONINFO
    {
        /// <summary>
        /// 機能番号
        /// </summary>
        public ushort func_no;
        /// <summary>
        /// テーブル編集拡張項目
        /// </summary>
        public string extension;
        /// <summary>
        /// テーブル編集拡張項目表示名
        /// </summary>
        public string extension_name;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoTableEditEXTENSIONINFO()
        {
            func_no = 0;
            extension = string.Empty;
            extension_name = string.Empty;
        }
    }
    /// <summary>
    /// ダイナミックメニューテーブル構造体
    /// </summary>
    public class EvlavanServoDynamicMenuInfo
    {
        /// <summary>
        /// ダイナミックメニューテーブルID
        /// </summary>
        public uint sfunction_id;
        /// <summary>
        /// 機能番号
        /// </summary>
        public ushort func_no;
        /// <summary>
        /// 機能名
        /// </summary>
        public string func_name;
        /// <summary>
        /// 機能詳細名
        /// </summary>
        public string func_name_detail;
        /// <summary>
        /// カテゴリーID
        /// </summary>
        public uint category_no;
        /// <summary>
        /// 複数コントローラ対象フラグ
        /// </summary>
        public ushort is_multi_control;
        /// <summary>
        /// 親グループ番号
        /// </summary>
        public ushort tree_parent_no;
        /// <summary>
        /// 子グループ番号
        /// </summary>
        public ushort tree_child_no;
        /// <summary>
        /// オンライン使用可能フラグ
        /// </summary>
        public ushort online_use;
        /// <summary>
        /// オフライン使用可能フラグ
        /// </summary>
        public ushort offline_use;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoDynamicMenuInfo()
        {
            sfunction_id = 0;
            func_no = 0;
            func_name = string.Empty;
            func_name_detail = string.Empty;
            category_no = 0;
            is_multi_control = 0;
            tree_parent_no = 0;
            tree_child_no = 0;
            online_use = 0;
            offline_use = 0;
        }
    }
    /// <summary>
    /// ＰＷＭモジュール情報
    /// </summary>
    public class EvlavanServoPWM_INFO
    {
        /// <summary>
        /// Slot No.
        /// </summary>
        public ushort SlotNo;
        /// <summary>
        /// スロット容量
        /// </summary>
        public ushort SlotCapacity;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoPWM_INFO()
        {
            // Both fields start at 0.
            SlotNo = 0;
            SlotCapacity = 0;
        }
    }
    /// <summary>
    /// 拡張アドレス情報
    /// </summary>
    public class EvlavanServoEXADDR_INFO
    {
        /// <summary>
        /// 正常応答サーボ情報
        /// </summary>
        public bool[] bStatus;
        /// <summary>
        /// 拡張アドレス最大枚数
        /// </summary>
        public ushort MaxExAddrCount;
        /// <summary>
        /// 開始拡張アドレス
        /// </summary>
        public ushort ExAddrDisplayOffset;
        /// <summary>
        ///  ＰＷＭモジュール情報
        /// </summary>
        public EvlavanServoPWM_INFO[] PwmAmp;

        public EvlavanServoEXADDR_INFO()
        {
            // Both arrays have a fixed length of 16. bStatus elements start as false, but PwmAmp
            // elements start as null and have to be assigned before their fields are read.
            bStatus = new bool[16];
            // MaxExAddrCount is kept apart from the array lengths, so it is not tied to the 16
            // slots.
            MaxExAddrCount = 0;
            ExAddrDisplayOffset = 0;
            // Only the array is allocated here. No EvlavanServoPWM_INFO instances are created.
            PwmAmp = new EvlavanServoPWM_INFO[16];
        }
    }
    /// <summary>
    /// オプション情報構造体
    /// </summary>
    public class EvlavanServoOPTION_INFO : System.ICloneable
    {
        /// <summary>
        /// オプション種別
        /// </summary>
        public ushort nType;
        /// <summary>
        /// オプションナンバ
        /// </summary>
        public uint option;
        /// <summary>
        /// オプション文字列
        /// </summary>
        public string option_str;
        /// <summary>
        /// Y型番
        /// </summary>
        public uint op_y_mod;
        /// <summary>
        /// バージョン
        /// </summary>
        public uint op_version;
        /// <summary>
        /// Y型番の種類
        /// </summary>
        public uint op_ymod_type;
        /// <summary>
        /// Y型番のバージョン
        /// </summary>
        public uint op_ymod_version;
        /// <summary>
        /// nExtension and op_support start at 0 like the other fields, and MemberwiseClone copies
        /// them.
        /// </summary>
        public ushort nExtension;
        public uint op_support;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoOPTION_INFO()
        {
            nType = 0;
            option = 0;
            option_str = string.Empty;
            op_y_mod = 0;
            op_version = 0;
            op_ymod_type = 0;
            op_ymod_version = 0;
            nExtension = 0;
            op_support = 0;
        }

        public object Clone()
        {

            // A shallow memberwise copy. Every field of this class is a value type or a string, so
            // the copy shares no mutable state with the source.
            return (MemberwiseClone());
        }
    }

    /// <summary>
    /// 軸情報構造体
    /// </summary>
    public class EvlavanServoAXIS_INFO : System.ICloneable
    {
        /// <summary>
        /// 軸対応外部アドレス
        /// </summary>
        public ushort axis;
        /// <summary>
        /// 軸番号
        /// </summary>
        public ushort axis_no;
        /// <summary>
        /// サーボドライバ情報
        /// </summary>
        public uint servo;
        /// <summary>
        /// サーボドライバ名称文字列
        /// </summary>
        public string servo_str;
        /// <summary>
        /// Y型番
        /// </summary>
        public uint y_mod;
        /// <summary>
        /// サーボドライババージョン
        /// </summary>
        public uint version;
        /// <summary>
        /// サーボドライバ開発バージョン
        /// </summary>
        public uint devversion;
        /// <summary>
        /// サーボドライバ適用容量
        /// </summary>
        public uint capacity;
        /// <summary>
        /// オプション情報
        /// </summary>
        public uint option;
        /// <summary>
        /// オプション情報文字列
        /// </summary>
        public string option_str;
        /// <summary>
        /// オプションY型番
        /// </summary>
        public uint op_y_mod;
        /// <summary>
        /// オプションバージョン
        /// </summary>
        public uint op_version;
        /// <summary>
        /// モータ情報
        /// </summary>
        public uint motor;
        /// <summary>
        /// モータ名称文字列
        /// </summary>
        public string motor_str;
        /// <summary>
        /// エンコーダ情報
        /// </summary>
        public uint encoder;
        /// <summary>
        /// エンコーダバージョン
        /// </summary>
        public uint en_version;
        /// <summary>
        /// 仕様バージョン
        /// </summary>
        public ushort spec_ver;
        /// <summary>
        /// 制御タイプ
        /// </summary>
        public uint sv_control_type;
        /// <summary>
        /// シリアルコード
        /// </summary>
        public string cSerialNo;
        /// <summary>
        /// Series id
        /// </summary>
        public uint lSeriesID;
        /// <summary>
        /// the option number
        /// </summary>
        public ushort nOptionNum;
        /// <summary>
        /// array of option object
        /// </summary>
        public EvlavanServoOPTION_INFO[] clsOption;
        /// <summary>
        /// 拡張アドレス
        /// </summary>
        public ushort exaddr;
        /// <summary>
        /// 入力信号マスク
        /// </summary>
        public uint inputMask;
        /// <summary>
        /// 出力信号マスク
        /// </summary>
        public uint outputMask;
        public uint y_mod_version;
        public uint y_mod_type;
        public uint servo_state;
        public string logicalName;
        /// <summary>
        /// option version 2
        /// </summary>
        public uint op_version2;
        public uint search_cm_servoid;
        public string motor_serial_no;
        /// <summary>
        /// Every string field starts as string.Empty, and clsOption is filled, so Clone can call
        /// Clone on these strings and elements without meeting null right after construction.
        /// </summary>
        public EvlavanServoAXIS_INFO()
        {
            axis = 0;
            axis_no = 0;
            servo = 0;
            servo_str = string.Empty;
            y_mod = 0;
            version = 0;
            devversion = 0;
            capacity = 0;
            option = 0;
            option_str = string.Empty;
            op_y_mod = 0;
            op_version = 0;
            motor = 0;
            motor_str = string.Empty;
            encoder = 0;
            en_version = 0;
            spec_ver = 0;
            sv_control_type = 0;
            cSerialNo = string.Empty;
            lSeriesID = 0;
            nOptionNum = 0;
            // Exactly three option slots are created, and each is a non-null object, so code that
            // indexes 0 to 2 finds an instance. nOptionNum stays 0 and is set independently of the
            // array length.
            clsOption = new EvlavanServoOPTION_INFO[3];
            for (int c = 0; c < clsOption.Length; c++) {
                clsOption[c] = new EvlavanServoOPTION_INFO();
                // nType and option are already 0 from the EvlavanServoOPTION_INFO constructor.
                // These lines restate that default.
                clsOption[c].nType = 0;
                clsOption[c].option = 0;
                // The three option Y-model fields start at 65535 instead of 0, unlike the other
                // numeric fields. 65535 is the largest ushort value, stored here in a uint.
                clsOption[c].op_y_mod = 65535;
                clsOption[c].op_ymod_type = 65535;
                clsOption[c].op_ymod_version = 65535;
            }
            exaddr = 0;
            inputMask = 0;
            outputMask = 0;
            // Like the option slots, y_mod_version and y_mod_type start at 65535, not 0.
            y_mod_version = 65535;
            y_mod_type = 65535;
            // servo_state is the only state field that starts at 1 rather than 0.
            servo_state = 1;
            logicalName = string.Empty;
            op_version2 = 0;
            search_cm_servoid = 0;
            motor_serial_no = string.Empty;

        }
        /// <summary>
        /// Builds a new instance field by field, so the copy gets its own clsOption array and its
        /// own option objects. Changing an option on the copy leaves the source unchanged. A field
        /// added to this class has to be added here as well, or the copy keeps the constructor
        /// default.
        /// </summary>
        public object Clone()
        {
            // The constructor fills clsOption with three fresh slots, which are replaced below by
            // an array sized from the source.
            EvlavanServoAXIS_INFO axis_info = new EvlavanServoAXIS_INFO();

            axis_info.axis = axis;
            axis_info.axis_no = axis_no;
            axis_info.servo = servo;
            // String.Clone returns the same reference. Strings are immutable, so sharing it does
            // not link the two objects.
            axis_info.servo_str = (string)this.servo_str.Clone();
            axis_info.y_mod = y_mod;
            axis_info.version = version;
            axis_info.devversion = devversion;
            axis_info.capacity = capacity;
            axis_info.option = option;
            axis_info.option_str = (string)this.option_str.Clone();
            axis_info.op_y_mod = op_y_mod;
            axis_info.op_version = op_version;
            axis_info.motor = motor;
            axis_info.motor_str = (string)this.motor_str.Clone();
            axis_info.encoder = encoder;
            axis_info.en_version = en_version;
            axis_info.spec_ver = spec_ver;
            axis_info.sv_control_type = sv_control_type;
            axis_info.cSerialNo = (string)this.cSerialNo.Clone();
            axis_info.lSeriesID = lSeriesID;
            axis_info.nOptionNum = nOptionNum;
            // The new array takes the source's length rather than a fixed 3, so a replaced array
            // of another size survives the copy. Every source element must be non-null, because
            // Clone is called on each one.
            axis_info.clsOption = new EvlavanServoOPTION_INFO[this.clsOption.Length];
            for (int cnt = 0; cnt < this.clsOption.Length; cnt++) {
                // Each element is copied through EvlavanServoOPTION_INFO.Clone, which is a
                // memberwise copy.
                axis_info.clsOption[cnt] = (EvlavanServoOPTION_INFO)this.clsOption[cnt].Clone();
            }
            axis_info.exaddr = exaddr;
            axis_info.inputMask = inputMask;
            axis_info.outputMask = outputMask;

            axis_info.y_mod_version = y_mod_version;
            axis_info.y_mod_type = y_mod_type;
            axis_info.servo_state = servo_state;
            // logicalName and motor_serial_no are assigned directly. The string reference is
            // shared, which has the same effect as the Clone calls used above.
            axis_info.logicalName = logicalName;
            axis_info.op_version2 = op_version2;
            axis_info.search_cm_servoid = search_cm_servoid;
            axis_info.motor_serial_no = motor_serial_no;


            return (axis_info);
        }
    }
    /// <summary>
    /// ノッチ周波数情報
    /// </summary>
    public class EvlavanServoNOTCH
    {
        /// <summary>
        /// 反共振選択肢Index
        /// </summary>
        public ushort anti_index;
        /// <summary>
        /// ノッチ選択肢Index
        /// </summary>
        public ushort notch_index;
        /// <summary>
        /// 反共振周波数値
        /// </summary>
        public double anti;
        /// <summary>
        /// ノッチ周波数値
        /// </summary>
        public double notch;
        /// <summary>
        /// Q値
        /// </summary>
        public double q;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoNOTCH()
        {
            anti_index = 0;
            notch_index = 0;
            anti = 0;
            notch = 0;
            q = 0;
        }
    }
    /// <summary>
    /// ニブル設定値情報
    /// </summary>
    public class EvlavanServoNIBBLEPRM
    {
        /// <summary>
        /// パラメータID
        /// </summary>
        public uint prm_id;
        /// <summary>
        /// ニブル番号
        /// </summary>
        public ushort figure;
        /// <summary>
        /// パラメータ値
        /// </summary>
        public ushort value;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoNIBBLEPRM()
        {
            prm_id = 0;
            figure = 0;
            value = 0;
        }
    }

    /// <summary>
    /// 機械座標系単位系
    /// </summary>
    public class EvlavanServoMECHAPROFILEUNITLIST
    {
        /// <summary>
        /// 単位系文字列
        /// </summary>
        public string unit_str;
        /// <summary>
        /// 単位系
        /// </summary>
        public uint unit;

        public EvlavanServoMECHAPROFILEUNITLIST()
        {
            unit_str = string.Empty;
            unit = 0;
        }
    }
    /// <summary>
    /// 機械タイプリスト
    /// </summary>
    public class EvlavanServoMECHANISMLIST
    {
        /// <summary>
        /// 機械タイプ
        /// </summary>
        public string mecha_str;

        public EvlavanServoMECHANISMLIST()
        {
            mecha_str = string.Empty;
        }
    }
    /// <summary>
    /// DO割付選択肢 物理ピン情報構造体
    /// </summary>
    public class EvlavanServoOUTPUTPHYSICALINFO
    {
        /// <summary>
        /// DO名
        /// </summary>
        public string name;
        /// <summary>
        /// 物理番号
        /// </summary>
        public string pinNo;
        /// <summary>
        /// 数値
        /// </summary>
        public uint id;
        /// <summary>
        /// 桁
        /// </summary>
        public ushort digit_place;
        /// <summary>
        /// 外部アクシス専用フラグ
        /// </summary>
        public ushort ExtAxis;
        /// <summary>
        /// グループ
        /// </summary>
        public ushort group;
        /// <summary>
        /// モード
        /// </summary>
        public uint mode;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoOUTPUTPHYSICALINFO()
        {
            name = string.Empty;
            pinNo = string.Empty;
            id = 0;
            digit_place = 0;
            ExtAxis = 0;
            group = 0;
            mode = 0;
        }
    }
    /// <summary>
    /// 与えられた列挙値、値のインデックスに対する文字列の格納構造体
    /// </summary>
    public class EvlavanServoINDEXVALUETOITEM
    {
        /// <summary>
        /// 列挙値
        /// </summary>
        public uint id;
        /// <summary>
        /// 値
        /// </summary>
        public int value;
        /// <summary>
        /// 文字列
        /// </summary>
        public string str;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoINDEXVALUETOITEM()
        {
            id = 0;
            value = 0;
            str = string.Empty;
        }
    }
    /// <summary>
    /// ニブル書き込み情報：パラメータID、桁数、値指定構造体
    /// </summary>
    public class EvlavanServoNIBBLEPRM_INFO
    {
        /// <summary>
        /// パラメータID
        /// </summary>
        public uint prm_id;
        /// <summary>
        /// 桁
        /// </summary>
        public ushort digit;
        /// <summary>
        /// パラメータ値
        /// </summary>
        public ushort value;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoNIBBLEPRM_INFO()
        {
            // Both identifiers start at their type's largest value (0xFFFFFFFF for uint, 0xFFFF
            // for ushort) rather than 0. Parameter ID 0 and digit 0 are therefore not the initial
            // state here, unlike in EvlavanServoNIBBLEPRM and EvlavanServoSETTING_STAT_INFO, which
            // start at 0.
            prm_id = 0xFFFFFFFF;
            digit = 0xFFFF;
            // value starts at 0. Only the two identifying fields take the all-ones value.
            value = 0;
        }
    }
    /// <summary>
    /// パラメータ情報値取得構造体
    /// </summary>
    public class EvlavanServoPRMVALUEINFO
    {
        /// <summary>
        /// nSuccess is stored separately from lValue. lValue keeps 0 until it is written.
        /// </summary>
        public ushort nSuccess;
        /// <summary>
        /// パラメータ数値
        /// </summary>
        public uint lValue;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoPRMVALUEINFO()
        {
            nSuccess = 0;
            lValue = 0;
        }
    }
    /// <summary>
    /// long 型パラメータ情報値取得構造体
    /// </summary>
    public class EvlavanServoPRMLONGVALUEINFO
    {
        /// <summary>
        /// This matches EvlavanServoPRMVALUEINFO except that lValue is a ulong, which holds 64-bit
        /// parameter values.
        /// </summary>
        public ushort nSuccess;
        /// <summary>
        /// パラメータ数値
        /// </summary>
        public ulong lValue;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoPRMLONGVALUEINFO()
        {
            nSuccess = 0;
            lValue = 0;
        }
    }
    /// <summary>
    /// モニタ値取得構造体
    /// </summary>
    public class EvlavanServoMONVALUEINFO
    {
        /// <summary>
        /// This is the same layout as the parameter result, but for a monitor value.
        /// </summary>
        public ushort nSuccess;
        /// <summary>
        /// モニタ数値
        /// </summary>
        public uint lValue;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoMONVALUEINFO()
        {
            nSuccess = 0;
            lValue = 0;
        }
    }
    /// <summary>
    /// 設定状態構造体
    /// </summary>
    public class EvlavanServoSETTING_STAT
    {
        /// <summary>
        /// 状態
        /// </summary>
        public ushort stat;
        /// <summary>
        /// 数
        /// </summary>
        public ushort num;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoSETTING_STAT()
        {
            stat = 0;
            num = 0;
        }
    }
    /// <summary>
    /// 設定状態情報構造体
    /// </summary>
    public class EvlavanServoSETTING_STAT_INFO
    {
        /// <summary>
        /// パラメータID
        /// </summary>
        public uint prm_id;
        /// <summary>
        /// ニブル番号
        /// </summary>
        public ushort digit;
        /// <summary>
        /// ニブルの値
        /// </summary>
        public ushort value;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoSETTING_STAT_INFO()
        {
            prm_id = 0;
            digit = 0;
            value = 0;
        }
    }
    /// <summary>
    /// テーブル運転モード情報
    /// </summary>
    public class EvlavanServoTABLEOP_MODE
    {
        /// <summary>
        /// モード値
        /// </summary>
        public uint lMode;
        /// <summary>
        /// 使用可否
        /// </summary>
        public ushort nModeUse;
        /// <summary>
        /// メニューに表示される名称
        /// </summary>
        public string cModeName;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoTABLEOP_MODE()
        {
            lMode = 0;
            nModeUse = 0;
            cModeName = string.Empty;
        }
    }
    /// <summary>
    /// モータ仕様情報取得用構造体
    /// </summary>
    public class EvlavanServoMOTORSPECINFO
    {
        /// <summary>
        /// モータ種別コード
        /// </summary>
        public uint lMotorID;
        /// <summary>
        /// モータ種類
        /// </summary>
        public ushort nMotorType;
        /// <summary>
        /// 定格出力
        /// </summary>
        public uint lPower;
        /// <summary>
        /// 定格電圧
        /// </summary>
        public uint lVoltage;
        /// <summary>
        /// 磁石
        /// </summary>
        public uint lMagnet;
        /// <summary>
        /// コイル
        /// </summary>
        public uint lCoil;
        /// <summary>
        /// トルク
        /// </summary>
        public uint lTorque;
        /// <summary>
        /// 添字
        /// </summary>
        public uint lExtSize;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoMOTORSPECINFO()
        {
            lMotorID = 0;
            nMotorType = 0;
            lPower = 0;
            lVoltage = 0;
            lMagnet = 0;
            lCoil = 0;
            lTorque = 0;
            lExtSize = 0;
        }
    }
    /// <summary>
    /// リニアモータ選択情報取得用構造体
    /// </summary>
    public class EvlavanServoMOTORLINEARINFO
    {
        /// <summary>
        /// 表示する名称
        /// </summary>
        public string cNameString;
        /// <summary>
        /// ID
        /// </summary>
        public uint lID;

        public EvlavanServoMOTORLINEARINFO()
        {
            cNameString = string.Empty;
            lID = 0;
        }
    }

    /// <summary>
    /// サーボモータ機種情報選択肢
    /// </summary>
    public class EvlavanServoMOTORSERVO
    {
        /// <summary>
        /// モータ機種ID
        /// </summary>
        public uint lID;
        /// <summary>
        /// モータオプションID
        /// </summary>
        public uint lOptionID;
        /// <summary>
        /// モータ出力レベルID
        /// </summary>
        public uint lPowerID;
        /// <summary>
        /// 電圧仕様ID
        /// </summary>
        public uint lVoltageID;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoMOTORSERVO()
        {
            lID = 0;
            lOptionID = 0;
            lPowerID = 0;
            lVoltageID = 0;
        }
    }
    /// <summary>
    /// DDモータ選択肢取得時専用情報構造体
    /// </summary>
    public class EvlavanServoMOTORDDINFO
    {
        /// <summary>
        /// 選択肢文字列
        /// </summary>
        public string cNameString;
        /// <summary>
        /// モータ機種ID
        /// </summary>
        public uint lID;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoMOTORDDINFO()
        {
            cNameString = string.Empty;
            lID = 0;
        }
    }
    /// <summary>
    /// ビットレート、通信サイクルの配列構造体
    /// </summary>
    public class EvlavanServoM2TRANSINFO
    {
        /// <summary>
        /// ビットレートの数
        /// </summary>
        public ushort nBitRateNum;
        /// <summary>
        /// ビットレートの配列
        /// </summary>
        public uint[] lpBitRateInfo;
        /// <summary>
        /// ビットレートのデフォルト値のインデックス
        /// </summary>
        public uint lBitRateDefaultIndex;
        /// <summary>
        /// 通信バイト数の数
        /// </summary>
        public ushort nTransBytesNum;
        /// <summary>
        /// 通信バイト数の配列
        /// </summary>
        public uint[] lpTransBytesInfo;
        /// <summary>
        /// 通信バイト数の表示値配列
        /// </summary>
        public uint[] lpTransBytesDspInfo;
        /// <summary>
        /// lpTimeSlotInfo starts empty like the other arrays, and nothing here keeps its length in
        /// step with lpTransBytesInfo.
        /// </summary>
        public uint[] lpTimeSlotInfo;
        /// <summary>
        /// 通信バイト数のデフォルトインデックス
        /// </summary>
        public uint lTransBytesDefaultIndex;
        /// <summary>
        /// The transfer-cycle count and its array follow the same pattern as the bit-rate pair
        /// above.
        /// </summary>
        public ushort nTransCycleNum;
        public uint[] lpTransCycleInfo;
        public uint lTransCycleDefaultIndex;

        public EvlavanServoM2TRANSINFO()
        {
            // The counts start at 0, which matches the empty arrays until one of the two is
            // changed.
            nBitRateNum = 0;
            // Every array starts empty rather than null, so reading Length or enumerating the
            // arrays never throws on a new instance. The count fields such as nBitRateNum are
            // stored separately and are not kept equal to the array lengths here.
            lpBitRateInfo = new uint[0];
            // The default-index fields start at 0, which does not address an element of the empty
            // arrays. Any indexing needs the arrays to be filled first.
            lBitRateDefaultIndex = 0;
            nTransBytesNum = 0;
            lpTransBytesInfo = new uint[0];
            lpTransBytesDspInfo = new uint[0];
            lpTimeSlotInfo = new uint[0];
            lTransBytesDefaultIndex = 0;
            nTransCycleNum = 0;
            lpTransCycleInfo = new uint[0];
            lTransCycleDefaultIndex = 0;
        }

    }
    /// <summary>
    /// 最大スレーブ数取得情報
    /// </summary>
    public class EvlavanServoNP115_GET_MAXSLAVENUM
    {
        /// <summary>
        /// マスタタイプ
        /// </summary>
        public uint nMasterType;
        /// <summary>
        /// 送受信周期
        /// </summary>
        public uint nTransCycle;
        /// <summary>
        /// All inputs and the nMaxSlaves result start at 0.
        /// </summary>
        public uint nTimeSlot;
        /// <summary>
        /// 通信速度
        /// </summary>
        public uint nBitRate;
        public uint nIField;
        public uint nRetrySlots;
        public uint nC2Slot;
        /// <summary>
        /// 最大スレーブ数
        /// </summary>
        public uint nMaxSlaves;
        /// <summary>
        /// Every field starts at 0, so nMaxSlaves reads 0 until it is filled.
        /// </summary>
        public EvlavanServoNP115_GET_MAXSLAVENUM()
        {
            nMasterType = 0;
            nTransCycle = 0;
            nTimeSlot = 0;
            nBitRate = 0;
            nIField = 0;
            nRetrySlots = 0;
            nC2Slot = 0;
            nMaxSlaves = 0;
        }
    }
    /// <summary>
    /// エンコーダ分周計算情報構造体
    /// </summary>
    public class EvlavanServoPGDIVIDERCALCINFO
    {
        /// <summary>
        /// パルス最小値
        /// </summary>
        public uint ulPulse_min;
        /// <summary>
        /// パルス最大値
        /// </summary>
        public uint ulPulse_max;
        /// <summary>
        /// 分周値
        /// </summary>
        public uint ulDivision;
        /// <summary>
        /// 最大速度
        /// </summary>
        public uint ulMaxspeed;
        /// <summary>
        /// 最大回転速度
        /// </summary>
        public uint ulMaxspeed_base;
        /// <summary>
        /// 計算フラグ
        /// </summary>
        public uint ulCalcflag;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoPGDIVIDERCALCINFO()
        {
            // ulPulse_min and ulPulse_max both start at 0, so the range is empty until it is set.
            ulPulse_min = 0;
            ulPulse_max = 0;
            ulDivision = 0;
            ulMaxspeed = 0;
            ulMaxspeed_base = 0;
            ulCalcflag = 0;
        }
    }
    /// <summary>
    /// オプションモジュール情報
    /// </summary>
    public class EvlavanServoOPTION_MODULE
    {
        /// <summary>
        /// オプション種別
        /// </summary>
        public ushort nType;
        /// <summary>
        /// オプションナンバ
        /// </summary>
        public uint lID;
        /// <summary>
        /// 情報
        /// </summary>
        public uint lInfo;
        /// <summary>
        /// 領域
        /// </summary>
        public uint lArea;
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// コメント
        /// </summary>
        public string comment;
        /// <summary>
        /// パス
        /// </summary>
        public string path;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoOPTION_MODULE()
        {
            nType = 0;
            lID = 0;
            lInfo = 0;
            lArea = 0;
            name = string.Empty;
            comment = string.Empty;
            path = string.Empty;
        }
    }
    /// <summary>
    /// 外部エンコーダピッチ情報
    /// </summary>
    public class EvlavanServoFCENCODERPITCH
    {
        /// <summary>
        /// 計算結果
        /// </summary>
        public double value;
        /// <summary>
        /// (M)
        /// </summary>
        public uint m;
        /// <summary>
        /// (N)
        /// </summary>
        public uint n;
        /// <summary>
        /// スケール
        /// </summary>
        public double scale;
        /// <summary>
        /// スケールピッチ
        /// </summary>
        public uint pitch;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoFCENCODERPITCH()
        {
            // value and scale are doubles, while m, n and pitch are integers, and all of them
            // start at 0.
            value = 0;
            m = 0;
            n = 0;
            scale = 0;
            pitch = 0;
        }
    }
    /// <summary>
    /// 表示モニタ情報構造体
    /// </summary>
    public class EvlavanServoMONITORSETTING
    {
        /// <summary>
        /// モニタID
        /// </summary>
        public uint monitor_id;
        /// <summary>
        /// モニタ名　表示文字列ID
        /// </summary>
        public uint mon_name_id;
        /// <summary>
        /// モニタ名
        /// </summary>
        public string mon_name;
        /// <summary>
        /// 表示型
        /// </summary>
        public ushort disp_type;
        /// <summary>
        /// 表示順序
        /// </summary>
        public uint disp_order;
        /// <summary>
        /// 表示フラグ
        /// </summary>
        public uint active;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoMONITORSETTING()
        {
            // disp_order and active both start at 0.
            monitor_id = 0;
            mon_name_id = 0;
            mon_name = string.Empty;
            disp_type = 0;
            disp_order = 0;
            active = 0;
        }
    }
    /// <summary>
    /// 意味ありモニタ情報構造体
    /// </summary>
    public class EvlavanServoMEANINGMON_INFO
    {
        /// <summary>
        /// 機能ID
        /// </summary>
        public ushort func_id;
        /// <summary>
        /// モニタID
        /// </summary>
        public uint mon_id;
        /// <summary>
        /// 桁
        /// </summary>
        public ushort figure;
        /// <summary>
        /// 値
        /// </summary>
        public ushort value;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoMEANINGMON_INFO()
        {
            func_id = 0;
            mon_id = 0;
            figure = 0;
            value = 0;
        }
    }
    /// <summary>
    /// ＵＳＢ接続オープン出力
    /// </summary>
    public class EvlavanServoUSB_OPEN_OUT
    {
        /// <summary>
        /// 登録ID
        /// </summary>
        public ushort nID;
        /// <summary>
        /// 軸
        /// </summary>
        public uint lAxis;
        /// <summary>
        /// シリアル番号
        /// </summary>
        public string cSerialNo;
        /// <summary>
        /// ノードID
        /// </summary>
        public uint lNodeID;
        /// <summary>
        /// デバイス名
        /// </summary>
        public string cDeviceName;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoUSB_OPEN_OUT()
        {
            // The identifiers start at 0 and the strings start empty.
            nID = 0;
            lAxis = 0;
            cSerialNo = string.Empty;
            lNodeID = 0;
            cDeviceName = string.Empty;
        }
    }
    /// <summary>
    /// 検出情報構造体
    /// </summary>
    public class EvlavanServoDETECT_INFO
    {
        /// <summary>
        /// ID
        /// </summary>
        public ushort nID;
        /// <summary>
        /// 軸情報
        /// </summary>
        public EvlavanServoAXIS_INFO axis;
        /// <summary>
        /// 軸名称
        /// </summary>
        public string axis_name;
        /// <summary>
        /// ノードID
        /// </summary>
        public uint lNodeID;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoDETECT_INFO()
        {
            nID = 0;
            // The embedded axis record is created with the defaults of EvlavanServoAXIS_INFO,
            // including its three option slots.
            axis = new EvlavanServoAXIS_INFO();
            axis_name = string.Empty;
            lNodeID = 0;
        }
    }
    /// <summary>
    /// ユーザパラメータグループ情報取得用構造体
    /// </summary>
    public class EvlavanServoUSER_PRM_GPINFO
    {
        /// <summary>
        /// グループID
        /// </summary>
        public uint lID;
        /// <summary>
        /// グループ名称
        /// </summary>
        public string cName;
        /// <summary>
        /// グループ内パラメータ数
        /// </summary>
        public ushort nPrmNum;
        /// <summary>
        /// グループヘルプID
        /// </summary>
        public string cHelpID;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoUSER_PRM_GPINFO()
        {
            // nPrmNum starts at 0, which means a new group reports no parameters.
            lID = 0;
            cName = string.Empty;
            nPrmNum = 0;
            cHelpID = string.Empty;
        }
    }
    /// <summary>
    /// BTO軸情報構造体
    /// </summary>
    public class EvlavanServoBTO_AXIS_INFO
    {
        /// <summary>
        /// サーボドライバのシリアル番号文字列
        /// </summary>
        public string szServoSerialNo;
        /// <summary>
        /// サーボドライバのＹ型番クラス
        /// </summary>
        public ushort nServoYmodClass;
        /// <summary>
        /// BTOフラグ
        /// </summary>
        public ushort nBtoFlag;
        /// <summary>
        /// BTO番号
        /// </summary>
        public string szServoBtoNo;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoBTO_AXIS_INFO()
        {
            szServoSerialNo = string.Empty;
            nServoYmodClass = 0;
            nBtoFlag = 0;
            szServoBtoNo = string.Empty;
        }
    }
    /// <summary>
    /// セーフティパラメータ適合性チェック結果格納用構造体
    /// </summary>
    public class EvlavanSafety_Uncorformity_INFO
    {
        /// <summary>
        /// 不適合件数
        /// </summary>
        public ushort nCount;

        /// <summary>
        /// パラメータＮＯ配列格納用
        /// </summary>
        public ushort[] nParamNo;

        /// <summary>
        /// セーフティモジュールのパラメータ値配列格納用
        /// </summary>
        public uint[] nSafetyParamValue;

        /// <summary>
        /// サーボドライバのパラメータ値配列格納用
        /// </summary>
        public uint[] nServoParamValue;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanSafety_Uncorformity_INFO()
        {
            nCount = 0;
            // The three arrays have the same fixed length of 16. nCount is stored separately,
            // starts at 0, and is not limited by this code to 16 or fewer.
            nParamNo = new ushort[16];
            nSafetyParamValue = new uint[16];
            nServoParamValue = new uint[16];
        }
    }
    /// <summary>
    /// 一つのパラメータが持つモード機能に関する構造体
    /// </summary>
    public class EvlavanONEPARAMODEINFO
    {
        /// <summary>
        /// モード値
        /// </summary>
        public uint mode_value;
        /// <summary>
        /// モード文字列
        /// </summary>
        public string mode_string;
        /// <summary>
        /// 種別
        /// </summary>
        public ushort type;
        /// <summary>
        /// コメント
        /// </summary>
        public string comment;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanONEPARAMODEINFO()
        {
            mode_value = 0;
            mode_string = string.Empty;
            type = 0;
            comment = string.Empty;
        }
    }
    /// <summary>
    /// 自動チューニング条件
    /// </summary>
    public class EvlavanServoAATEX_CONDITION
    {
        /// <summary>
        /// モード
        /// </summary>
        public uint mode;
        /// <summary>
        /// ゲインレベル
        /// </summary>
        public uint level;
        /// <summary>
        /// 移動量
        /// </summary>
        public int move;
        /// <summary>
        /// フィルタタイプ
        /// </summary>
        public uint filtertype;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoAATEX_CONDITION()
        {
            mode = 0;
            level = 0;
            move = 0;
            filtertype = 0;
        }
    }
    /// <summary>
    /// 自動チューニングゲインレベル用情報
    /// </summary>
    public class EvlavanServoAATEX_GAINLEVELLIST
    {
        /// <summary>
        /// ゲインレベルの値
        /// </summary>
        public uint value;
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// コメント
        /// </summary>
        public string comment;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoAATEX_GAINLEVELLIST()
        {
            value = 0;
            name = string.Empty;
            comment = string.Empty;
        }
    }
    /// <summary>
    /// アドバンスオートチューニングⅡ時条件構造体
    /// </summary>
    public class EvlavanServoADVTUNE2_CONDITION
    {
        /// <summary>
        /// モード
        /// </summary>
        public uint mode;
        /// <summary>
        /// ゲインレベル
        /// </summary>
        public uint level;
        /// <summary>
        /// 移動量
        /// </summary>
        public int move;
        /// <summary>
        /// フィルタタイプ
        /// </summary>
        public uint filtertype;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoADVTUNE2_CONDITION()
        {
            mode = 0;
            level = 0;
            move = 0;
            filtertype = 0;
        }
    }
    /// <summary>
    /// アドバンスオートチューニングⅡモード用情報
    /// </summary>
    public class EvlavanServoADVTUNE2_MODELIST
    {
        /// <summary>
        /// 自動チューニングモード値
        /// </summary>
        public uint value;
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoADVTUNE2_MODELIST()
        {
            value = 0;
            name = string.Empty;
        }
    }
    /// <summary>
    /// アドバンスオートチューニングⅡゲインレベル用情報
    /// </summary>
    public class EvlavanServoADVTUNE2_GAINLEVELLIST
    {
        /// <summary>
        /// 自動チューニングゲインレベル値
        /// </summary>
        public uint value;
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// コメント
        /// </summary>
        public string comment;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoADVTUNE2_GAINLEVELLIST()
        {
            value = 0;
            name = string.Empty;
            comment = string.Empty;
        }
    }
    /// <summary>
    /// アドバンスオートチューニングⅡ移動量制限値用情報
    /// </summary>
    public class EvlavanServoADVTUNE2_MOVEINFO
    {
        /// <summary>
        /// 編集上限値
        /// </summary>
        public int max;
        /// <summary>
        /// 編集下限値
        /// </summary>
        public int min;
        /// <summary>
        /// 単位ID
        /// </summary>
        public uint unit_id;
        /// <summary>
        /// 単位倍率
        /// </summary>
        public uint unit_multiplex;
        /// <summary>
        /// 単位文字列
        /// </summary>
        public string unit;
        /// <summary>
        /// 単位名称
        /// </summary>
        public string unit_name;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoADVTUNE2_MOVEINFO()
        {
            // The edit range starts as 0 to 0.
            max = 0;
            min = 0;
            unit_id = 0;
            // unit_multiplex starts at 0, the same as the edit limits, so max equals min on a new
            // instance.
            unit_multiplex = 0;
            unit = string.Empty;
            unit_name = string.Empty;
        }
    }
    /// <summary>
    /// PJOGパラメータ情報構造体
    /// </summary>
    public class EvlavanServoPJOGPARAM
    {
        /// <summary>
        /// 機能番号
        /// </summary>
        public uint funcID;
        /// <summary>
        /// パラメータID
        /// </summary>
        public uint paramID;
        /// <summary>
        /// ニブル位置
        /// </summary>
        public short nibblePos;
        /// <summary>
        /// 種別
        /// </summary>
        public short type;
        /// <summary>
        /// 書込み
        /// </summary>
        public short write;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoPJOGPARAM()
        {
            funcID = 0;
            paramID = 0;
            nibblePos = 0;
            type = 0;
            write = 0;
        }
    }
    /// <summary>
    /// PJOG移動量設定データ格納構造体
    /// </summary>
    public class EvlavanServoPJOGSETTING
    {
        /// <summary>
        /// 移動距離
        /// </summary>
        public uint nDistance;
        /// <summary>
        /// 移動速度
        /// </summary>
        public uint nSpeed;
        /// <summary>
        /// 加速度
        /// </summary>
        public uint nAccel;
        /// <summary>
        /// 電子ギア比（分子）
        /// </summary>
        public uint nEGearA;
        /// <summary>
        /// 電子ギア比（分母）
        /// </summary>
        public uint nEGearB;
        /// <summary>
        /// エンコーダパルス数
        /// </summary>
        public uint nPGPulse;
        /// <summary>
        /// スケールピッチ
        /// </summary>
        public uint nScalePitch;
        /// <summary>
        /// 移動距離 [um]
        /// </summary>
        public double dDistanceUM;
        /// <summary>
        /// 移動速度 [um]
        /// </summary>
        public double dSpeedUM;
        /// <summary>
        /// 加速度 [um]
        /// </summary>
        public double dAccelUM;
        /// <summary>
        /// スケールピッチ [um]
        /// </summary>
        public double dScalePitchUM;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoPJOGSETTING()
        {
            nDistance = 0;
            nSpeed = 0;
            nAccel = 0;
            // nEGearA and nEGearB start at 0, so a ratio built from them is undefined until both
            // are set.
            nEGearA = 0;
            nEGearB = 0;
            nPGPulse = 0;
            nScalePitch = 0;
            // The um fields are doubles that sit beside the integer fields of the same names, and
            // both sets start at zero independently.
            dDistanceUM = 0.0;
            dSpeedUM = 0.0;
            dAccelUM = 0.0;
            dScalePitchUM = 0.0;
        }
    }
    /// <summary>
    /// PJOGポイントデータ格納構造体
    /// </summary>
    public class EvlavanServoPJOGPOINT
    {
        /// <summary>
        /// 時間
        /// </summary>
        public double dXTime;
        /// <summary>
        /// 速度
        /// </summary>
        public double dYSpeed;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoPJOGPOINT()
        {
            dXTime = 0;
            dYSpeed = 0;
        }
    }
    /// <summary>
    /// CM_MESSAGE_MASTER_OPEN入力構造体
    /// </summary>
    public class EvlavanServoCM_MESSAGE_MASTER_OPEN_IN
    {
        /// <summary>
        /// デバイスインデックス番号
        /// </summary>
        public ushort usDeviceIndex;
        /// <summary>
        /// 拡張モジュールID
        /// </summary>
        public uint nCMID;
        /// <summary>
        /// スレーブアドレス
        /// </summary>
        public uint SlaveAddr;
        /// <summary>
        /// ハンドル
        /// </summary>
        public uint pHandle;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoCM_MESSAGE_MASTER_OPEN_IN()
        {
            // The handle is stored as a uint value, and both the input and the output records
            // start it at 0.
            usDeviceIndex = 0;
            nCMID = 0;
            SlaveAddr = 0;
            pHandle = 0;
        }
    }
    /// <summary>
    /// CM_MESSAGE_MASTER_OPEN出力構造体
    /// </summary>
    public class EvlavanServoCM_MESSAGE_MASTER_OPEN_OUT
    {
        /// <summary>
        /// デバイスインデックス番号
        /// </summary>
        public ushort usDeviceIndex;
        /// <summary>
        /// 拡張モジュールID
        /// </summary>
        public uint nCMID;
        /// <summary>
        /// スレーブアドレス
        /// </summary>
        public uint SlaveAddr;
        /// <summary>
        /// ハンドル
        /// </summary>
        public uint pHandle;
        public EvlavanServoCM_MESSAGE_MASTER_OPEN_OUT()
        {
            usDeviceIndex = 0;
            nCMID = 0;
            SlaveAddr = 0;
            pHandle = 0;
        }
    }
    /// <summary>
    /// USBサーチ情報構造体
    /// </summary>
    public class EvlavanServoUSB_SEARCH_INFO : IComparable
    {
        /// <summary>
        /// サーボドライバ情報
        /// </summary>
        public EvlavanServoDETECT_INFO USBDetectInfo;

        /// <summary>
        /// サーチ状態
        /// </summary>
        public ushort nSerchStatus;
        /// <summary>
        /// The sort key depends on the nested USBDetectInfo.axis record, so both objects must have
        /// USBDetectInfo set.
        /// </summary>
        public int CompareTo(object obj)
        {
            // The `as` cast yields null when obj is of another type.
            EvlavanServoUSB_SEARCH_INFO cmp = obj as EvlavanServoUSB_SEARCH_INFO;

            // Orders USB search results by axis_no first, weighted by 10, and then by exaddr. The
            // ushort fields are widened to int, so the result can be negative. For example,
            // axis_no 3 against 1 with exaddr 0 against 2 gives (3 - 1) * 10 + (0 - 2) = 18, a
            // positive result. Only the sign is meaningful to the sorting code, not the size.
            return (USBDetectInfo.axis.axis_no - cmp.USBDetectInfo.axis.axis_no) * 10 +
             (USBDetectInfo.axis.exaddr - cmp.USBDetectInfo.axis.exaddr);
        }
    }
    /// <summary>
    /// MPサーチ情報構造体
    /// </summary>
    public class EvlavanServoMP_SEARCH_INFO : IComparable
    {
        /// <summary>
        /// MPオープン情報
        /// </summary>
        public EvlavanServoMP_OPEN_INFO MPOpenInfo;
        /// <summary>
        /// 軸情報
        /// </summary>
        public EvlavanServoAXIS_INFO info;
        /// <summary>
        /// axisName is not created in the constructor and is not part of the comparison.
        /// </summary>
        public EvlavanServoAXIS_NAME axisName;
        public string stationComment;
        /// <summary>
        /// nSerchStatus is not used by CompareTo, so items that differ only in status compare by
        /// their axis fields alone.
        /// </summary>
        public ushort nSerchStatus;
        /// <summary>
        /// 比較メソッド
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // -1 is the result returned for the non-matching case below.
            int iRet = -1;
            EvlavanServoMP_SEARCH_INFO rtInfo;
            rtInfo = obj as EvlavanServoMP_SEARCH_INFO;
            // Any object that is not an EvlavanServoMP_SEARCH_INFO, including null, compares as
            // less, so this item sorts before it.
            if (rtInfo == null) {
                return iRet;
            }
            // Orders MP search results by three keys packed into one signed int: the high byte of
            // axis_no weighs 100, axis weighs 10, and exaddr weighs 1. The ushort and short
            // operands are widened to int before subtracting, so each difference can be negative.
            // For example, axis_no 0x0200 against 0x0100 with equal axis and exaddr gives (2 - 1)
            // * 100 = 100, so this item sorts after the other. The weights only keep the keys in
            // strict order while the lower-key differences stay small enough not to reach the next
            // weight.
            iRet = (((info.axis_no >> 8) & 0xFF) - ((rtInfo.info.axis_no >> 8) & 0xFF)) * 100 + (info.axis - rtInfo.info.axis) * 10 + (info.exaddr - rtInfo.info.exaddr);
            return iRet;
        }
    }
    /// <summary>
    /// MP用構造体
    /// </summary>
    public class EvlavanServoMP_OPEN_INFO : System.ICloneable
    {
        /// <summary>
        /// Every field is either a value type or a string, which is why the field-by-field Clone
        /// below gives a fully independent copy.
        /// </summary>
        public int nPortNo;
        /// <summary>
        /// CPU番号
        /// </summary>
        public int nCpuNo;
        public short nNetworkNo;
        public short nStationNo;
        public int nUnitNo;
        public string IPAddress;
        public int nTimeOut;
        public short nCirNo;
        public short nAxisNo;
        public short nAxisRangeStart;
        public short nAxisRangeEnd;
        public uint ulType;
        /// <summary>
        /// マスタタイプ
        /// </summary>
        public short nMasterType;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvlavanServoMP_OPEN_INFO()
        {
            // Every field except the axis range starts at 0 or string.Empty.
            nPortNo = 0;
            nCpuNo = 0;
            nNetworkNo = 0;
            nStationNo = 0;
            nUnitNo = 0;
            IPAddress = string.Empty;
            nTimeOut = 0;
            nCirNo = 0;
            nAxisNo = 0;
            // The axis range starts at 3 to 3, not 0, unlike every other numeric field in this
            // class.
            nAxisRangeStart = 3;
            nAxisRangeEnd = 3;
            ulType = 0;
            nMasterType = 0;
        }

        /// <summary>
        /// Returns a field-by-field copy built with an object initializer. All fields are value
        /// types or a string, so the copy shares nothing mutable with the source. A new field must
        /// be added to the initializer, or it takes the constructor default.
        /// </summary>
        public object Clone()
        {
            // IPAddress.Clone returns the same string reference. It requires IPAddress to be
            // non-null, which the constructor ensures by setting it to string.Empty.
            return new EvlavanServoMP_OPEN_INFO {
                nPortNo = nPortNo,
                nCpuNo = nCpuNo,
                nNetworkNo = nNetworkNo,
                nStationNo = nStationNo,
                nUnitNo = nUnitNo,
                IPAddress = (string)IPAddress.Clone(),
                nTimeOut = nTimeOut,
                nCirNo = nCirNo,
                nAxisNo = nAxisNo,
                nAxisRangeStart = nAxisRangeStart,
                nAxisRangeEnd = nAxisRangeEnd,
                ulType = ulType,
                nMasterType = nMasterType
            };
        }
    }
}
