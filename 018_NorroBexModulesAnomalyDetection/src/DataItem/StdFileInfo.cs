using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.AnomalyDetection;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace NorroBex.Modules.AnomalyDetection.DataItem
{
    /// <summary>
    /// This is one traced item. It always keeps 16 plot lists, one for each axis slot, so that
    /// PlotY[i] is never null.
    /// </summary>
    public class TraceItem
    {
        /// <summary>
        /// トレースアイテムのコンストラクタ
        /// </summary>
        public TraceItem()
        {
            //構造体データの初期化
            //トレースアイテムデータ
            Id = 0;
            ItemColor = new SolidColorBrush();
            Status = 0;
            Name = "";
            Unit = "";
            // The 16 here matches the length of the ServoInfo and Options arrays in StdFileInfo.
            PlotY = new List<Double>[16];
            for (int i = 0; i < 16; i++)
            {
                PlotY[i] = new List<Double>();
                // The Clear has no effect on a list that was just created.
                PlotY[i].Clear();
            }
        }

        ///<summary>
        /// アイテムID
        ///</summary>
        /// <remarks>
        /// 項目順の名称対応表参照
        ///</remarks>
        public ushort Id
        {
            get;
            set;
        }

        ///<summary>
        /// アイテム表示色
        ///</summary>
        public Brush ItemColor
        {
            get;
            set;
        }

        ///<summary>
        /// アイテム有効状態
        ///</summary>
        /// <remarks>
        /// 0：無効
        /// 1：有効
        /// 2：有効(固定データポーリング)
        ///</remarks>
        public ushort Status
        {
            get;
            set;
        }

        ///<summary>
        /// 表示名
        ///</summary>
        /// <remarks>
        /// 可動状態は必ず表示名が入る
        ///</remarks>
        public string Name
        {
            get;
            set;
        }

        ///<summary>
        /// 単位
        ///</summary>
        /// <remarks>
        /// 表示名記載時にセット
        /// デジタルIOビットの場合はビット位置
        ///</remarks>
        public string Unit
        {
            get;
            set;
        }

        /// <summary>
        /// アイテム分格納先
        /// </summary>
        /// <remarks>
        /// 可動ポイント数分格納
        ///</remarks>
        public List<Double>[] PlotY
        {
            get;
            set;
        }
    }

    /// <summary>
    /// This pairs a measuring-axis number with its axis data. Both start at 0.
    /// </summary>
    public class MeasureAxisItem
    {
        public MeasureAxisItem()
        {
            No = 0;
            DataNo = 0;
        }

        /// <summary>
        /// 測定軸 № (HEX)
        /// </summary>
        public ushort No
        {
            get;
            set;
        }

        /// <summary>
        /// 軸データ
        /// </summary>
        public ushort DataNo
        {
            get;
            set;
        }
    }

    /// <summary>
    /// This is one user parameter. PrmID starts at UInt32.MaxValue, which marks it as not yet
    /// assigned, and Size starts at 2.
    /// </summary>
    public class UserPrmItem
    {
        public UserPrmItem()
        {
            No = string.Empty;
            Value = 0;
            PrmID = UInt32.MaxValue;
            Size = 2;
        }

        /// <summary>
        /// NO文字列
        /// </summary>
        /// <remarks>
        /// 例：PrA006.00
        /// </remarks>
        public string No
        {
            get;
            set;
        }

        /// <summary>
        /// 値
        /// </summary>
        public UInt32 Value
        {
            get;
            set;
        }

        /// <summary>
        /// ユーザパラメータID
        /// </summary>
        public UInt32 PrmID
        {
            get;
            set;
        }

        /// <summary>
        /// size
        /// </summary>
        public UInt16 Size
        {
            get;
            set;
        }
    }

    /// <summary>
    /// This is an enabling-information entry. The default Value is UInt32.MaxValue, which is -1
    /// read as signed, and the remarks treat that as enabled.
    /// </summary>
    public class OptionItem
    {
        public OptionItem()
        {
            Option = TraceOption.DEF_TRC_OPTION_NONE;      //0x00
            Value = UInt32.MaxValue;        //-1
        }

        /// <summary>
        /// 有効化情報ID
        /// </summary>
        public TraceOption Option
        {
            get;
            set;
        }

        /// <summary>
        /// 有効値
        /// </summary>
        /// <remarks>
        /// 取得値-1：有効⇒TCECModeControl = TCECModeControl.EnableFunctionalities
        /// 取得値-1以外：有効⇒TCECModeControl = TCECModeControl.DisableFunctionalities
        /// </remarks>
        public UInt32 Value
        {
            get;
            set;
        }
    }

    /// <summary>
    /// This struct holds one comma-split line of the file. data[0] is the key, and the remaining
    /// fields become Value.
    /// </summary>
    public struct FileData
    {
        /// <summary>
        /// キー
        /// </summary>
        /// <remarks>
        /// 例：Data
        /// </remarks>
        public string Key;

        /// <summary>
        /// データ1着目位置
        /// </summary>
        /// <remarks>
        /// Key配下の文字列内をサーチし、]または-着目した位置を格納する。
        /// ただし、位置が見つからない場合は-1とし、
        /// Valueは、Key、Value、Valueの配列から取得する
        /// </remarks>
        public int Index;

        /// <summary>
        /// データ
        /// </summary>
        /// <remarks>
        /// 例：[x=]-5.000000-5.000000-5.000000-5.000000
        /// </remarks>
        public string[] Value;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">ファイルを,で分割したデータ</param>
        public FileData(string[] data)
        {
            // An empty array throws IndexOutOfRangeException here, so every caller has to pass at
            // least one element.
            Key = data[0];

            // A line with only a key gets a null Value, not an empty array. Readers have to check
            // for null.
            if (data.Length < 2)
            {
                Value = null;
                Index = -1;
                return;
            }

            // The bracket is searched for only in the first value field. For example, "3]x" makes
            // n equal 2.
            var n = data[1].IndexOf(']');
            if (n == -1)
            {
                //x軸：［x=］⇒常に]が含まれる。
                //data内での]見つからないなら以下の処理で問題なさそう

                Index = -1;
                Value = new string[data.Length - 1];
                Array.Copy(data, 1, Value, 0, data.Length - 1);
                return;
            }

            // The index is whatever comes before the bracket. If it does not parse, TryParse
            // leaves Index at 0, not -1.
            int.TryParse(data[1].Substring(0, n), out Index);   //見つかった位置
            // For "Data,2]x,a,b", Index is 2 and Value is {"a","b"}. The field that holds the
            // bracket is left out.
            Value = new string[data.Length - 2];                //[x=]：を外して格納
            Array.Copy(data, 2, Value, 0, data.Length - 2);
        }
    }

    /// <summary>
    /// This holds the whole standard trace file: the header, the traces, the trigger settings, the
    /// combo timing and the g_data.txt display state.
    /// </summary>
    public class StdFileInfo
    {
        /// <returns>
        /// 0:None
        /// 1:UP
        /// 2:Down
        /// 3:Updown
        /// 4:LvAbove
        /// 5:LvBelow
        /// </returns>
        private ushort GetEddgeTypeValue(string eddgetype)
        {
            // Unknown or null strings, and "NONE", all map to 0. The spelling "LVABOBE" has to
            // match the file text exactly.
            ushort value = 0;
            // String comparisons cannot throw here, so the catch never takes effect.
            try
            {
                if (eddgetype == "UP")
                {
                    value = 1;
                }
                else if (eddgetype == "DOWN")
                {
                    value = 2;
                }
                else if (eddgetype == "UPDOWN")
                {
                    value = 3;
                }
                else if (eddgetype == "LVABOBE")
                {
                    value = 4;
                }
                else if (eddgetype == "LVBELOW")
                {
                    value = 5;
                }
            }
            catch (Exception)
            {

            }

            return value;
        }

        /// <summary>
        /// The constructor fills every array, so readers can index them without null checks. Some
        /// elements are still left null or zero, as noted below.
        /// </summary>
        public StdFileInfo()
        {
            //構造体データの初期化
            //共通ヘッダデータ
            FileSpec = 18;
            FileType = ""; //ファイル識別情報（Ｙ．ＦＮＣ０．９．２／ ０．９．８／０．９．９／０．１０．０）
            MadeBy = "";
            DateTime = ""; //日時（yyyy/MM/dd hh:mm:ss）
            Comment = ""; //コメント

            // There are 16 servo-info and option slots. They are filled in the same loop, so index
            // i refers to the same axis in both arrays.
            ServoInfo = new EvlavanServoAXIS_INFO[16];

            Options = new OptionItem[16];
            for (int i = 0; i < 16; i++)
            {
                ServoInfo[i] = new EvlavanServoAXIS_INFO();
                Options[i] = new OptionItem();
            }

            //トレースヘッダデータ
            //全体情報
            DataLength = 0;   //トレースデータ長（Byte）

            //トレースアイテムデータ
            DataTrace = new TraceItem[4];
            IOTrace = new TraceItem[4];
            for (int i = 0; i < 4; i++)
            {
                DataTrace[i] = new TraceItem();
                IOTrace[i] = new TraceItem();
            }

            //トレースデータ条件
            SamplingCycle = 0;      //サンプリング周期（uｓ）
            MinCycle = 0;           //最小サンプリング周期（uｓ）
            MaxCycle = 0;           //最大サンプリング周期（uｓ）
            SamplingCount = 0;      //サンプリング数
            DataSize = 0;           //データサイズ

            //トリガーデータ情報
            TrigCond = TriggerCond.DEF_TRG_SINGLE;      // トレースモード
            TriggerAxisA = 0;   // 軸ＮＯ （トリガＡ）
            TriggerObjectA = 0; //対象データ（トリガＡ） データアイテムNO
            TriggerLevelA = 0;  //トリガレベル（トリガＡ）
            EddgeTypeA = string.Empty;    // トリガタイプ（トリガＡ)  どちらも、"NONE"／"UP"／"DOWN"／"UPDOWN"／"LVABOBE"／"LVBELOW"
            TriggerAxisB = 0;   // 軸ＮＯ  （トリガＢ）
            TriggerObjectB = 0; //対象データ（トリガＢ） データアイテムNO
            TriggerLevelB = 0;  //トリガレベル（トリガＢ）
            EddgeTypeB = string.Empty;    // トリガタイプ（トリガＢ)
            PriTrigger = 0;     //優先トリガ“０”（Ａ＞Ｂ） ／“１”（Ａ＜Ｂ）

            //実行時間情報
            ComboLeftVal1 = 1.0;     //左コンボの第１値
            ComboLeftCycle1 = 0;     //左コンボの第１値に対する処理周期
            ComboLeftVal2 = 1.0;     //左コンボの第２値
            ComboLeftCycle2 = 0;     //左コンボの第２値に対する処理周期
            ComboLeftVal3 = 1.0;     //左コンボの第３値
            ComboLeftCycle3 = 0;     //左コンボの第３値に対する処理周期
            ComboBaseVal = 0.0;     //右コンボの色値（基準時間指示線）

            IsUserPrmRead = false;
            UserParm = new List<List<UserPrmItem>>();
            UserParm.Clear();

            MeasureAxes = new List<MeasureAxisItem>();
            MeasureAxes.Clear();

            //g_data.txt
            GDataSliderLeftPos = new int[4];      //スライダ位置情報左
            GDataScrollBarPos = 0;               //波形位置（スクロールバー位置）⇒未使用
            GDataIOSelect = 1;                   //状態トレースBIT/IO（BIT=1・IO=2）
            GDataCursolSelect = 0;               //カーソルA、Bどちらにも属さない状態
            GDataButton = 0;                     //ボタン表示/非表示（On;表示、Off非表示、関係ない場合-1）

            // GDataCursolPos is a 3-by-3 array. The remarks describe rows 0 to 3, but only rows 0
            // to 2 exist, so index 3 throws.
            GDataCursolPos = new double[3, 3];  //カーソルA、Bの縦座標、横座標
            GDataintDummy = new int[5];              //int型予備データ
            GDatalongDummy = new uint[5];           //long型予備データ
            GDatadoubleDummy = new double[5];        //double型予備データ
            // The elements of the string spare array start out null, not empty.
            GDatastringDummy = new string[5];        //string型予備データ

            // Default SolidColorBrush instances start as transparent.
            CursorA_Color = new SolidColorBrush();
            CursorB_Color = new SolidColorBrush();
        }

        /// <summary>
        /// 全ファイル共通ヘッダ．ファイルフォーマットバージョン
        /// </summary>
        /// <remarks>
        /// ＴＲＣファイルフォーマットバージョン．
        /// </remarks>
        public ushort FileSpec
        {
            get;
            set;
        }

        /// <summary>
        /// ファイル識別情報（Ｙ．ＦＮＣ０．９．２／ ０．９．８／０．９．９／０．１０．０）
        /// </summary>
        public string FileType
        {
            get;
            set;
        }

        /// <summary>
        /// 製作者情報（ＡＮＯＭＡＬＹ＿ＤＥＴＥＣＴＩＯＮ）
        /// </summary>
        public string MadeBy
        {
            get;
            set;
        }

        /// <summary>
        /// 作成日時（yyyy/mm/dd hh:mm:ss）
        /// </summary>
        public string DateTime
        {
            get;
            set;
        }

        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            get;
            set;
        }

        /// <summary>
        /// サーボ制御対象情報
        /// </summary>
        /// <remarks>
        /// サーボ軸情報（YEFNCSERVOAXIS_INFO）
        /// </remarks>
        public EvlavanServoAXIS_INFO[] ServoInfo
        {
            get;
            set;
        }

        /// <summary>
        /// トレース結果データの長さ
        /// </summary>
        public ushort DataLength
        {
            get;
            set;
        }

        /// <summary>
        /// データアイテムトレースデータの格納先
        /// </summary>
        public TraceItem[] DataTrace
        {
            get;
            set;
        }

        /// <summary>
        /// Ｉ／Ｏアイテムトレースデータの格納先
        /// </summary>
        public TraceItem[] IOTrace
        {
            get;
            set;
        }

        /// <summary>
        /// サンプリング周期（uｓ）
        /// </summary>
        public ushort SamplingCycle
        {
            get;
            set;
        }

        /// <summary>
        /// 最小サンプリング周期（uｓ）
        /// </summary>
        public ushort MinCycle
        {
            get;
            set;
        }

        /// <summary>
        /// 最大サンプリング周期（uｓ）
        /// </summary>
        public ushort MaxCycle
        {
            get;
            set;
        }

        /// <summary>
        /// サンプリング数
        /// </summary>
        /// <remarks>
        /// ＴＲＣファイルのデータバイト数よりサンプリング数を算出し
        /// データバイト数／ａｌｌサンプリング数
        /// サンプリングあたりのバイト数となる
        /// </remarks>
        public ushort SamplingCount
        {
            // The remarks give SamplingCount as data bytes divided by bytes per sample. For
            // example, 4000 bytes at 8 bytes per sample is 500 samples.
            get;
            set;
        }

        /// <summary>
        /// データサイズ（１サンプリングの長さ:ｂｙｔｅ）
        /// </summary>
        public ushort DataSize
        {
            get;
            set;
        }

        /// <summary>
        /// トレースモード
        /// </summary>
        public TriggerCond TrigCond
        {
            get;
            set;
        }

        /// <summary>
        /// 軸NO（トリガA）
        /// </summary>
        public ushort TriggerAxisA
        {
            get;
            set;
        }

        /// <summary>
        /// 対象データ（トリガA）データアイテムNO
        /// </summary>
        public ushort TriggerObjectA
        {
            get;
            set;
        }

        /// <summary>
        /// トリガーレベル（トリガA）
        /// </summary>
        public int TriggerLevelA
        {
            get;
            set;
        }

        /// <summary>
        ///  トリガタイプ（トリガA)  どちらも、"NONE"／"UP"／"DOWN"／"UPDOWN"／"LVABOBE"／"LVBELOW"
        ///  トリガタイプ（トリガA)  "NONE"／"UP"／"DOWN"／"UPDOWN"／"LVABOBE"／"LVBELOW"
        /// </summary>
        public string EddgeTypeA
        {
            get;
            set;
        }

        /// <summary>
        /// This is worked out from EddgeTypeA on every read, so it always follows the string.
        /// Values run from 0 to 5, as listed on GetEddgeTypeValue.
        /// </summary>
        public ushort EddgeTypeAValue
        {
            get
            {
                return GetEddgeTypeValue(EddgeTypeA);
            }
        }

        /// <summary>
        /// 軸NO  （トリガB）
        /// </summary>
        public ushort TriggerAxisB
        {
            get;
            set;
        }

        /// <summary>
        /// 対象データ（トリガB）データアイテムNO
        /// </summary>
        public ushort TriggerObjectB
        {
            get;
            set;
        }

        /// <summary>
        /// トリガーレベル（トリガB）
        /// </summary>
        public int TriggerLevelB
        {
            get;
            set;
        }

        /// <summary>
        /// トリガタイプ（トリガB)  どちらも、"NONE"／"UP"／"DOWN"／"UPDOWN"／"LVABOBE"／"LVBELOW"
        /// </summary>
        public string EddgeTypeB
        {
            get;
            set;
        }

        /// <summary>
        /// This works the same way as EddgeTypeAValue, but for trigger B.
        /// </summary>
        public ushort EddgeTypeBValue
        {
            get
            {
                return GetEddgeTypeValue(EddgeTypeB);
            }
        }

        /// <summary>
        /// 優先トリガ“０”（Ａ＞Ｂ） ／“１”（Ａ＜Ｂ）
        /// </summary>
        public ushort PriTrigger
        {
            get;
            set;
        }

        /// <summary>
        /// 左コンボの第１値
        /// 初期化時に登録
        /// </summary>
        public double ComboLeftVal1
        {
            get;
            set;
        }

        /// <summary>
        /// 左コンボの第１値に対する処理周期
        /// 初期化時に登録
        /// </summary>
        public ushort ComboLeftCycle1
        {
            get;
            set;
        }

        /// <summary>
        /// 左コンボの第２値
        /// 初期化時に登録
        /// </summary>
        public double ComboLeftVal2
        {
            get;
            set;
        }

        /// <summary>
        /// 左コンボの第２値に対する処理周期
        /// 初期化時に登録
        /// </summary>
        public ushort ComboLeftCycle2
        {
            get;
            set;
        }

        /// <summary>
        /// 左コンボの第３値
        /// 初期化時に登録
        /// </summary>
        public double ComboLeftVal3
        {
            get;
            set;
        }

        /// <summary>
        /// 左コンボの第３値に対する処理周期
        /// 初期化時に登録
        /// </summary>
        public ushort ComboLeftCycle3
        {
            get;
            set;
        }

        /// <summary>
        /// 右コンボ基準時間指示線の値
        /// </summary>
        public double ComboBaseVal
        {
            get;
            set;
        }

        /// <summary>
        /// ユーザパラメータ読込済み
        /// </summary>
        public bool IsUserPrmRead
        {
            get;
            set;
        }

        /// <summary>
        /// ユーザパラメータ格納先
        /// </summary>
        public List<List<UserPrmItem>> UserParm
        {
            // UserParm is a list of lists and starts out empty. Readers have to check Count before
            // indexing.
            get;
            set;
        }

        /// <summary>
        /// 有効化情報格納先
        /// </summary>
        public OptionItem[] Options
        {
            get;
            set;
        }

        /// <summary>
        /// 測定軸ファイル格納先
        /// </summary>
        public List<MeasureAxisItem> MeasureAxes
        {
            get;
            set;
        }

        //g_data.txtファイル格納先
        /// <summary>
        /// スライダ左位置
        /// </summary>
        /// <remarks>
        /// [0]:原点1 0x0118
        /// [1]:アンチリセットアップエンド0x0128 
        /// [2]:アンチリセットダウンエンド0x0138
        /// [3]:ボタンデータ開始位置0x014e
        /// </remarks>
        public int[] GDataSliderLeftPos
        {
            get;
            set;
        }

        /// <summary>
        /// 未使用
        /// </summary>
        public uint GDataScrollBarPos
        {
            get;
            set;
        }

        /// <summary>
        /// 1:Bit表示、2：I/O表示、3：I/O２表示
        /// </summary>
        /// <remarks>
        /// Bit 0x0138 
        /// IO  0x013c 
        /// IO2 0x0142 
        /// </remarks>
        public ushort GDataIOSelect
        {
            get;
            set;
        }

        /// <summary>
        /// 利用されていない
        /// </summary>
        public ushort GDataCursolSelect
        {
            get;
            set;
        }

        /// <summary>
        /// ボタンON/OFF
        /// </summary>
        public uint GDataButton
        {
            get;
            set;
        }

        /// <summary>
        /// カーソル横位置
        /// </summary>
        /// <remarks>
        /// [PosY=0][PosX=3][0] [0][3][1] [0][3][2]（同左）
        /// [PosY=1][PosX=3][0] [1][3][1] [1][3][2]（同左）
        /// [PosY=2][PosX=0][0] [2][0][1] [2][0][2] （同左）
        /// [PosY=3][PosX=0][0] [3][0][1] [3][0][2] （同左）
        /// 単位はms
        /// [00][A位置][A][B位置 ] [01][B位置][B][A]
        /// [10][A位置][A][B位置 ] [11][B位置][B][A]
        /// [20][A位置][A][B位置 ] [21][B位置][B][A]
        /// [30][A位置][A][B位置 ] [31][B位置][B][A]
        /// </remarks>
        public double[,] GDataCursolPos
        {
            get;
            set;
        }

        /// <summary>
        /// 予備データ
        /// </summary>
        public int[] GDataintDummy
        {
            get;
            set;
        }
        public uint[] GDatalongDummy
        {
            get;
            set;
        }
        public double[] GDatadoubleDummy
        {
            get;
            set;
        }
        public string[] GDatastringDummy
        {
            get;
            set;
        }

        public System.Windows.Media.Brush CursorA_Color
        {
            get;
            set;
        }
        public System.Windows.Media.Brush CursorB_Color
        {
            get;
            set;
        }

    }
}
