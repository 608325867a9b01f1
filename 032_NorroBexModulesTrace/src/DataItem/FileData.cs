/*
 * Holds the in-memory form of a trace file and its parts: trace channels with their own sample
 * lists, user-specified parameters, options, measured-axis numbers, trigger settings, combo
 * coefficients and graph display state. FileData splits an already split array of strings into a
 * key, an optional index and the remaining values. StdFileInfo and StcFileInfo are two parallel
 * containers with nearly the same members, and their constructors allocate every array and list up
 * front so callers can index them at once. Both classes turn their stored edge-type strings into
 * numbers through the same private lookup each time the numeric property is read.
 */
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace NorroBex.Modules.Trace.DataItem
{
    // トレース変数データ
    public class TraceItem
    {
        /// <summary>
        /// Starts with Id and Status 0, empty Name and Unit, and 16 separate empty sample lists in
        /// PlotY, so PlotY[0] to PlotY[15] can be appended to at once, while index 16 or more
        /// throws.
        /// </summary>
        public TraceItem()
        {
            Id = 0;
            ItemColor = new SolidColorBrush();
            Status = 0;
            Name = "";
            Unit = "";
            PlotY = new List<double>[16];

            for (int i = 0; i < 16; i++)
            {
                PlotY[i] = new List<double>();
                PlotY[i].Clear();
            }
        }
        // 軸番号
        public ushort Id { get; set; }
        // 軸色
        public Brush ItemColor { get; set; }
        // 軸ステータス
        public ushort Status { get; set; }
        // データ名称
        public string Name { get; set; }
        // データ単位
        public string   Unit { get; set; }
        // データY
        public List<double>[] PlotY { get; set; }
    }
    // 実値観測パラメータ物理番号
    public class MeasureAxisItem
    {
        public MeasureAxisItem()
        {
            No = 0;
            DataNo = 0;
        }
        // 計測軸番号
        public ushort No { get; set; }
        // データ番号
        public ushort DataNo { get; set; }
    }
    // ユーザー指定パラメータ
    public class UserPrmItem
    {
        /// <summary>
        /// Defaults are an empty No, Value 0, PrmID 0xFFFFFFFF, Size 2 and DispType 0, which the
        /// DispType comment below lists as hex display.
        /// </summary>
        public UserPrmItem()
        {
            No = string.Empty;
            Value = 0;
            PrmID = 0xFFFFFFFF;
            Size = 2;
            DispType = 0;
        }
        /// <summary>
        /// NO
        /// </summary>
        public string No { get; set; }
        /// <summary>
        /// Value
        /// </summary>
        public UInt32 Value { get; set; }
        /// <summary>
        /// パラメータID
        /// </summary>
        public UInt32 PrmID { get; set; }
        /// <summary>
        /// サイズ
        /// </summary>
        public UInt16 Size { get; set; }
        /// <summary>
        /// 表示タイプ(0:Hex Data, 1:Signed Dec, 2:Unsigned Dec)
        /// </summary>
        public UInt16 DispType { get; set; }
    }
    // オプション
    public class OptionItem
    {
        public OptionItem()
        {
            // Starts with no option selected and Value 0xFFFFFFFF; StdFileInfo and StcFileInfo
            // fill all 16 of their Options slots with this default.
            this.Option = TraceOption.DEF_TRC_OPTION_NONE;
            this.Value = 0xFFFFFFFF;
        }
        public TraceOption Option { get; set; }
        public uint Value { get; set; }
    }

    // 文字列を解析して、ファイルデータを作る
    public struct FileData
    {
        public string Key;
        public int Index;
        public string[] Value;

        /// <summary>
        /// Requires data to hold at least one element, because data[0] is read before any length
        /// check; a null array throws NullReferenceException and an empty one
        /// IndexOutOfRangeException.
        /// </summary>
        public FileData(string[] data)
        {
            Key = data[0];
            // With only a key, Value stays null rather than an empty array and Index is -1, so
            // readers of Value must check for null.
            if (data.Length < 2)
            {
                Value = null;
                Index = -1;
            }
            else
            {
                // Only the second element is searched for ']'; finding it decides whether that
                // element is an index or the first value.
                int pre = data[1].IndexOf(']');
                if (pre == -1)
                {
                    // Example: {"Name", "abc", "def"} gives Index -1 and Value {"abc", "def"},
                    // with nothing dropped.
                    Index = -1;
                    Value = new string[data.Length - 1];
                    System.Array.Copy(data, 1, Value, 0, data.Length - 1);
                }
                else
                {
                    // The text before the first ']' is parsed, so {"Name", "3]", "a", "b"} gives
                    // Index 3 and Value {"a", "b"}; if that text is not an integer, as "[3" taken
                    // from "[3]", TryParse sets Index to 0 and no error is raised.
                    int.TryParse(data[1].Substring(0, pre), out Index);
                    // The index element is dropped, so a two-element input such as {"Name", "3]"}
                    // yields an empty Value array, not null.
                    Value = new string[data.Length - 2];
                    System.Array.Copy(data, 2, Value, 0, data.Length - 2);
                }
            }
        }
    }
    /// <summary>
    /// 手動調整トレースファイル対応のファイル情報
    /// </summary>
    public class StdFileInfo
    {
        /// <summary>
        /// Builds a complete default structure: 16 ServoInfo and 16 Options entries, 4 data-trace
        /// and 4 IO-trace items each with their own 16 sample lists, and empty UserParm and
        /// MeasureAxes lists.
        /// </summary>
        public StdFileInfo()
        {
            FileSpec = 18;
            FileType = string.Empty;
            MadeBy = string.Empty;
            DateTime = string.Empty;
            Comment = string.Empty;
            ServoInfo = new EvlavanServoAXIS_INFO[16];
            Options = new OptionItem[16];
            for (int i = 0; i < 16; i++)
            {
                ServoInfo[i] = new EvlavanServoAXIS_INFO();
                Options[i] = new OptionItem();
            }
            DataLength = 0;
            DataTrace = new TraceItem[4];
            IOTrace = new TraceItem[4];
            for (int i = 0; i < 4; i++)
            {
                DataTrace[i]    = new TraceItem();
                IOTrace[i]      = new TraceItem();
            }

            SamplingCycle = 0;
            MinCycle = 0;
            MaxCycle = 0;
            SamplingCount = 0;
            DataSize = 0;

            // Trigger defaults to DEF_TRG_SINGLE with both triggers on axis 0, object 0, level 0
            // and an empty edge string, which the numeric edge properties read as 0.
            TrigCond = TriggerCond.DEF_TRG_SINGLE;

            TriggerAxisA = 0;
            TriggerObjectA = 0;
            TriggerLevelA = 0;
            EddgeTypeA = string.Empty;

            TriggerAxisB = 0;
            TriggerObjectB = 0;
            TriggerLevelB = 0;
            EddgeTypeB = string.Empty;

            PriTrigger = 0;

            // The four combo coefficients start at 1.0 with cycles 0 and base 0.0; StcFileInfo
            // does not set its coefficients, so there they start at 0.0.
            ComboLeftVal1 = 1.0;
            ComboLeftCycle1 = 0;
            ComboLeftVal2 = 1.0;
            ComboLeftCycle2 = 0;
            ComboLeftVal3 = 1.0;
            ComboLeftCycle3 = 0;
            ComboLeftVal4 = 1.0;
            ComboLeftCycle4 = 0;
            ComboBaseVal = 0.0;

            IsUserPrmRead = false;
            // UserParm starts with no inner lists, so UserParm[0] throws until one is added;
            // StcFileInfo uses a single flat list instead, so the two properties cannot be
            // assigned to each other directly.
            UserParm = new List<List<UserPrmItem>>();
            UserParm.Clear();

            MeasureAxes = new List<MeasureAxisItem>();
            MeasureAxes.Clear();

            GDataSliderLeftPos = new int[4];
            GDataScrollBarPos = 0;
            // GDataIOSelect starts at 1 here, which its property comment marks as digital, while
            // StcFileInfo starts at 0.
            GDataIOSelect = 1;
            GDataCursolSelect = 0;
            GDataButton = 0;
            // GDataCursolPos is a 3 by 3 grid of zeros; the GDatastringDummy elements stay null
            // here, whereas StcFileInfo sets them to empty strings.
            GDataCursolPos = new double[3, 3];
            GDataintDummy = new int[5];
            GDatalongDummy = new uint[5];
            GDatadoubleDummy = new double[5];
            GDatastringDummy = new string[5];
            // Brushes.Black returns a shared frozen brush, so all four cursors start with the same
            // instance; change a colour by assigning a new brush, since the frozen one cannot be
            // modified.
            CursorA_Color = Brushes.Black;
            CursorB_Color = Brushes.Black;
            CursorC_Color = Brushes.Black;
            CursorD_Color = Brushes.Black;
        }

        // エッジタイプ文字列を数値に変換
        private UInt16 GetEddgeTypeValue(string eddgetype)
        {
            // Maps the edge-type text to a number: UP 1, DOWN 2, UPDOWN 3, LVABOBE 4, LVBELOW 5;
            // the match is exact and case-sensitive, so "up", an empty string or null all give 0.
            UInt16 ret = 0;
            try
            {
                if (eddgetype == "UP")
                {
                    ret = 1;
                }
                else if (eddgetype == "DOWN")
                {
                    ret = 2;
                }
                else if (eddgetype == "UPDOWN")
                {
                    ret = 3;
                }
                else if (eddgetype == "LVABOBE")
                {
                    ret = 4;
                }
                else if (eddgetype == "LVBELOW")
                {
                    ret = 5;
                }
            }
            catch (System.Exception)
            {
            }
            return ret;
        }

        // ファイルデフォ違い
        public ushort FileSpec { get; set; }
        // ファイル種類
        public string FileType { get; set; }
        // 作成者
        public string MadeBy { get; set; }
        // 作成日時
        public string DateTime { get; set; }
        // ファイルコメント
        public string Comment { get; set; }
        // 軸稼働情報
        public EvlavanServoAXIS_INFO[] ServoInfo { get; set; }

        // サンプリングパラメータ取得数
        public ushort DataLength { get; set; }
        // データトレース軸情報
        public TraceItem[] DataTrace { get; set; }
        // IOトレース軸情報
        public TraceItem[] IOTrace { get; set; }

        // サンプリングクロック周期
        public ushort SamplingCycle { get; set; }
        // サンプリングクロック最小値
        public ushort MinCycle { get; set; }
        // サンプリングクロック最大値
        public ushort MaxCycle { get; set; }
        // サンプリングクロック取得数
        public ushort SamplingCount { get; set; }
        // １サンプリングのコード数
        public ushort DataSize { get; set; }

        // トリガ条件
        public TriggerCond TrigCond { get; set; }
        // トリガA軸指定
        public ushort TriggerAxisA { get; set; }
        // トリガAタイプ
        public ushort TriggerObjectA { get; set; }
        // Aトリガレベル
        public Int32 TriggerLevelA { get; set; }
        // Aエッジタイプ
        public string EddgeTypeA { get; set; }
        // Aエッジタイプ（数値）
        public ushort EddgeTypeAValue { get { return GetEddgeTypeValue(this.EddgeTypeA); } }
        // トリガB軸指定
        public ushort TriggerAxisB { get; set; }
        // トリガBタイプ
        public ushort TriggerObjectB { get; set; }
        // Bトリガレベル
        public Int32 TriggerLevelB { get; set; }
        // Bエッジタイプ
        public string EddgeTypeB { get; set; }
        // Bエッジタイプ（数値）
        public ushort EddgeTypeBValue { get { return GetEddgeTypeValue(this.EddgeTypeB); } }
        // 優先トリガ指定
        public ushort PriTrigger { get; set; }

        // コンボ係数1の値
        public double ComboLeftVal1 { get; set; }
        // コンボ係数1の周期
        public ushort ComboLeftCycle1 { get; set; }
        // コンボ係数2の値
        public double ComboLeftVal2 { get; set; }
        // コンボ係数2の周期
        public ushort ComboLeftCycle2 { get; set; }
        // コンボ係数3の値
        public double ComboLeftVal3 { get; set; }
        // コンボ係数3の周期
        public ushort ComboLeftCycle3 { get; set; }
        // コンボ係数4の値
        public double ComboLeftVal4 { get; set; }
        // コンボ係数4の周期
        public ushort ComboLeftCycle4 { get; set; }
        // コンボベース値
        public double ComboBaseVal { get; set; }

        //ユーザ指定パラメータ-FALSE:取得済みでない、TRUE:取得済み
        public bool IsUserPrmRead { get; set; }
        //ユーザ指定パラメータ
        public List<List<UserPrmItem>> UserParm { get; set; }
        //オプションパラメータ
        public OptionItem[] Options { get; set; }
        //実値観測パラメータ
        public List<MeasureAxisItem> MeasureAxes { get; set; }

        /**************************************/
        /*グラフ初期化系情報                    */
        /**************************************/
        // 右側スライダ左側位置保持配列
        public Int32[] GDataSliderLeftPos { get; set; }
        //  現在のスクロールバーのポジション
        public uint GDataScrollBarPos { get; set; }
        // I/Oラジオボタン選択状態（0：アナログ、1：デジタル）
        public ushort GDataIOSelect { get; set; }
        // カーソル選択状態（1010/0101/0011 等）
        public ushort GDataCursolSelect { get; set; }
        // グラフ設定ボタンの状態
        public uint GDataButton { get; set; }
        // カーソル位置保持配列
        public double[,] GDataCursolPos { get; set; }
        // int型ダミー
        public Int32[] GDataintDummy { get; set; }
        // dword型ダミー
        public uint[] GDatalongDummy { get; set; }
        // double型ダミー
        public double[] GDatadoubleDummy { get; set; }
        // string型ダミー
        public string[] GDatastringDummy { get; set; }

        // カーソルA 色
        public System.Windows.Media.Brush CursorA_Color { get; set; }
        // カーソルB 色
        public System.Windows.Media.Brush CursorB_Color { get; set; }
        // カーソルC 色
        public System.Windows.Media.Brush CursorC_Color { get; set; }
        // カーソルD 色
        public System.Windows.Media.Brush CursorD_Color { get; set; }
    }
    /// <summary>
    /// 手動調整トレースのファイル情報に無いところ
    /// </summary>
    public class StcFileInfo
    {
        /// <summary>
        /// Builds the same default layout as StdFileInfo, but without a Comment, with a flat
        /// UserParm list, and without setting the combo coefficients.
        /// </summary>
        public StcFileInfo()
        {
            FileSpec = 18;
            FileType = string.Empty;
            MadeBy = string.Empty;
            DateTime = string.Empty;
            ServoInfo = new EvlavanServoAXIS_INFO[16];
            Options = new OptionItem[16];
            for (int i = 0; i < 16; i++)
            {
                ServoInfo[i] = new EvlavanServoAXIS_INFO();
                Options[i] = new OptionItem();
            }
            DataLength = 0;
            DataTrace = new TraceItem[4];
            IOTrace = new TraceItem[4];
            for (int i = 0; i < 4; i++)
            {
                DataTrace[i] = new TraceItem();
                IOTrace[i] = new TraceItem();
            }

            // SamplingCount is a uint here but a ushort in StdFileInfo, so counts above 65535 only
            // fit in this class.
            SamplingCycle = 0;
            MinCycle = 0;
            MaxCycle = 0;
            SamplingCount = 0;
            DataSize = 0;

            TrigCond = TriggerCond.DEF_TRG_SINGLE;

            TriggerAxisA = 0;
            TriggerObjectA = 0;
            TriggerLevelA = 0;
            EddgeTypeA = string.Empty;

            TriggerAxisB = 0;
            TriggerObjectB = 0;
            TriggerLevelB = 0;
            EddgeTypeB = string.Empty;

            PriTrigger = 0;

            IsUserPrmRead = false;
            // UserParm is one flat list of parameters here, unlike the list of lists in
            // StdFileInfo.
            UserParm = new List<UserPrmItem>();
            UserParm.Clear();

            MeasureAxes = new List<MeasureAxisItem>();
            MeasureAxes.Clear();

            GDataSliderLeftPos = new int[4];
            // The explicit zero loops in this constructor store values a new array already holds;
            // of them, only the string dummy loop changes anything, from null to empty strings.
            for (int i = 0; i < 4; i++)
            {
                GDataSliderLeftPos[i] = 0x0;
            }
            GDataScrollBarPos = 0;
            // Starts at 0, which the property comment marks as analog, unlike the 1 used by
            // StdFileInfo.
            GDataIOSelect = 0;
            GDataCursolSelect = 0;
            GDataButton = 0;

            GDataCursolPos = new double[3, 3];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    GDataCursolPos[i, j] = 0.0;
                }
            }

            GDataintDummy = new int[5];
            GDatalongDummy = new uint[5];
            GDatadoubleDummy = new double[5];
            GDatastringDummy = new string[5];
            for (int i = 0; i < 5; i++)
            {
                GDataintDummy[i] = 0;
                GDatalongDummy[i] = 0;
                GDatadoubleDummy[i] = 0.0;
                GDatastringDummy[i] = string.Empty;
            }

            CursorA_Color = Brushes.Black;
            CursorB_Color = Brushes.Black;
            CursorC_Color = Brushes.Black;
            CursorD_Color = Brushes.Black;
        }

        // エッジタイプ文字列を数値に変換
        private UInt16 GetEddgeTypeValue( string eddgetype )
        {
            // Same mapping as in StdFileInfo: exact matches of the five strings give 1 to 5,
            // anything else, including null, gives 0.
            UInt16 ret = 0;
            try
            {
                if (eddgetype == "UP")
                {
                    ret = 1;
                }
                else if (eddgetype == "DOWN")
                {
                    ret = 2;
                }
                else if (eddgetype == "UPDOWN")
                {
                    ret = 3;
                }
                else if (eddgetype == "LVABOBE")
                {
                    ret = 4;
                }
                else if (eddgetype == "LVBELOW")
                {
                    ret = 5;
                }
            }
            catch (System.Exception)
            {
            }
            return ret;
        }

        // ファイルデフォ違い
        public ushort FileSpec { get; set; }
        // ファイル種類
        public string FileType { get; set; }
        // 作成者
        public string MadeBy   { get; set; }
        // 作成日時
        public string DateTime { get; set; }
        // 軸稼働情報
        public EvlavanServoAXIS_INFO[] ServoInfo { get; set; }
        // サンプリングパラメータ取得数
        public ushort DataLength { get; set; }
        // データトレース軸情報
        public TraceItem[] DataTrace { get; set; }
        // IOトレース軸情報
        public TraceItem[] IOTrace { get; set; }

        // サンプリングクロック周期
        public ushort SamplingCycle { get; set; }
        // サンプリングクロック最小値
        public ushort MinCycle { get; set; }
        // サンプリングクロック最大値
        public ushort MaxCycle { get; set; }
        // サンプリングクロック取得数
        public uint   SamplingCount { get; set; }
        // １サンプリングのコード数
        public ushort DataSize { get; set; }

        // トリガ条件
        public TriggerCond TrigCond { get; set; }
        // トリガA軸指定
        public ushort TriggerAxisA { get; set; }
        // トリガAタイプ
        public ushort TriggerObjectA { get; set; }
        // Aトリガレベル
        public Int32 TriggerLevelA { get; set; }
        // Aエッジタイプ
        public string EddgeTypeA { get; set; }
        // Aエッジタイプ（数値）
        public ushort EddgeTypeAValue { get { return GetEddgeTypeValue(this.EddgeTypeA); } }
        // トリガB軸指定
        public ushort TriggerAxisB { get; set; }
        // トリガBタイプ
        public ushort TriggerObjectB { get; set; }
        // Bトリガレベル
        public Int32 TriggerLevelB { get; set; }
        // Bエッジタイプ
        public string EddgeTypeB { get; set; }
        // Bエッジタイプ（数値）
        public ushort EddgeTypeBValue { get { return GetEddgeTypeValue(this.EddgeTypeB); } }
        // 優先トリガ指定
        public ushort PriTrigger { get; set; }

        // コンボ係数
        public double ComboLeftVal1 { get; set; }
        /// <summary>
        /// Not set by the constructor, so the cycles start at 0 and the coefficient values and
        /// ComboBaseVal at 0.0.
        /// </summary>
        public ushort ComboLeftCycle1 { get; set; }
        public double ComboLeftVal2 { get; set; }
        public ushort ComboLeftCycle2 { get; set; }
        public double ComboLeftVal3 { get; set; }
        public ushort ComboLeftCycle3 { get; set; }
        public double ComboLeftVal4 { get; set; }
        public ushort ComboLeftCycle4 { get; set; }
        public double ComboBaseVal { get; set; }

        //ユーザ指定パラメータ-FALSE:取得済みでない、TRUE:取得済み
        public bool IsUserPrmRead { get; set; }
        //ユーザ指定パラメータ
        public List<UserPrmItem> UserParm { get; set; }
        //オプションパラメータ
        public OptionItem[] Options { get; set; }
        //実値観測パラメータ
        public List<MeasureAxisItem> MeasureAxes { get; set; }

        /**************************************/
        /*グラフ初期化系情報                    */
        /**************************************/
        // 右側スライダ左側位置保持配列
        public Int32[] GDataSliderLeftPos { get; set; }
        //  現在のスクロールバーのポジション
        public uint GDataScrollBarPos { get; set; }
        // I/Oラジオボタン選択状態（0：アナログ、1：デジタル）
        public ushort GDataIOSelect { get; set; }
        // カーソル選択状態（1010/0101/0011 等）
        public ushort GDataCursolSelect { get; set; }
        // グラフ設定ボタンの状態
        public uint GDataButton { get; set; }
        // カーソル位置保持配列
        public double[,] GDataCursolPos { get; set; }
        // int型ダミー
        public Int32[] GDataintDummy { get; set; }
        // dword型ダミー
        public uint[] GDatalongDummy { get; set; }
        // double型ダミー
        public double[] GDatadoubleDummy { get; set; }
        // string型ダミー
        public string[] GDatastringDummy { get; set; }

        // カーソルA 色
        public System.Windows.Media.Brush CursorA_Color { get; set; }
        // カーソルB 色
        public System.Windows.Media.Brush CursorB_Color { get; set; }
        // カーソルC 色
        public System.Windows.Media.Brush CursorC_Color { get; set; }
        // カーソルD 色
        public System.Windows.Media.Brush CursorD_Color { get; set; }
    }
}
