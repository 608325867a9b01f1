/*
 * Carries a trace record for DataContractSerializer. It holds header text, servo info, data
 * length, analog and IO trace items, sampling cycles and counts, and two trigger conditions with
 * their priority and extra threshold values. It also holds user parameters, options, measured
 * axes, and graph screen state such as slider, scroll and cursor positions and cursor colors.
 * Every property is a DataMember, so property names and the contract namespace together define the
 * stored format. The constructor fills defaults for objects built in code. CloneSetting makes a
 * copy whose four main lists can be changed without affecting the original.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NorroBex.Modules.Trace.DataItem
{
		/// <summary>
		/// DataContractSerializer creates instances without running the constructor. A member
		/// missing from the input therefore stays null or zero rather than taking the defaults
		/// below, so code handling deserialized data has to allow for null lists, as CloneSetting
		/// does.
		/// </summary>
		[System.Runtime.Serialization.DataContractAttribute(Namespace = "http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public class MaTraceFileData
    {
				/// <summary>
        /// ファイル仕様Ver
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort FileSpec { get; set; }
				/// <summary>
        /// ファイル種別
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public string FileType { get; set; }
				/// <summary>
        /// 作成者
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public string MadeBy { get; set; }
				/// <summary>
        /// 保存日時
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public string DateTime { get; set; }
				/// <summary>
        /// コメント
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment { get; set; }

				//複数台対応
				/// <summary>
        /// 対象サーボ情報
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<MaTraceServoInfo> ServoInfo { get; set; }
				/// <summary>
        /// データ長
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort DataLength { get; set; }
				/// <summary>
        /// データトレース開始情報
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<MaTraceItem> DataTrace { get; set; }
				/// <summary>
        /// IOトレース開始情報
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<MaTraceItem> IOTrace { get; set; }
				/// <summary>
        /// サンプリング周期
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort SamplingCycle { get; set; }
				/// <summary>
        /// サンプリング最小周期
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort MinCycle { get; set; }
				/// <summary>
        /// サンプリング最大周期
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort MaxCycle { get; set; }
				/// <summary>
        /// 設定可能サンプリング周期
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public uint SettingCycle { get; set; }
				/// <summary>
        /// サンプリング回数
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public uint SamplingCount { get; set; }
				/// <summary>
        /// データ数
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort DataSize { get; set; }
				/// <summary>
        /// 開始条件
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public int TrigCond { get; set; }
				/// <summary>
        /// 開始条件A軸No
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort TriggerAxisA { get; set; }
				/// <summary>
        /// 開始条件A対象
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort TriggerObjectA { get; set; }
				/// <summary>
        /// 開始条件AパラメータID
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public string TriggerPrmA { get; set; }
				/// <summary>
        /// 開始条件Aトリガ位置
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public int TriggerLevelA { get; set; }
				/// <summary>
        /// 開始条件Aエッジ種別
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public string EddgeTypeA { get; set; }
				/// <summary>
        /// 開始条件AエッジID
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public uint EddgeIDA { get; set; }
				/// <summary>
        /// 開始条件B軸No
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort TriggerAxisB { get; set; }
				/// <summary>
        /// 開始条件B対象
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort TriggerObjectB { get; set; }
				/// <summary>
        /// 開始条件BパラメータID
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public string TriggerPrmB { get; set; }
				/// <summary>
        /// 開始条件Bトリガ位置
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public int TriggerLevelB { get; set; }
				/// <summary>
        /// 開始条件Bエッジ種別
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public string EddgeTypeB { get; set; }
				/// <summary>
        /// 開始条件BエッジID
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public uint EddgeIDB { get; set; }
				/// <summary>
        /// 開始条件優先種別
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort PriTrigger { get; set; }
				/// <summary>
        /// 開始条件主軸の加減速感度 主軸Trq[%]
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public double ComboLeftVal1 { get; set; }
				/// <summary>
        /// 開始条件主軸の加減速感度 サンプル数
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort ComboLeftCycle1 { get; set; }
				/// <summary>
        /// 開始条件DCバス電圧 DC電圧[%]
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public double ComboLeftVal2 { get; set; }
				/// <summary>
        /// 開始条件DCバス電圧 サンプル数
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort ComboLeftCycle2 { get; set; }
				/// <summary>
        /// 開始条件方位と合成指令値 ルート2指令値[%]
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public double ComboLeftVal3 { get; set; }
				/// <summary>
        /// 開始条件方位と合成指令値 サンプル数
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort ComboLeftCycle3 { get; set; }
				/// <summary> 
        /// 開始条件ロジックIOタイマ 時間[ms]
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public double ComboLeftVal4 { get; set; }
				/// <summary> 
        /// 開始条件ロジックIOタイマ 時間[ms]
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort ComboLeftCycle4 { get; set; }
				/// <summary>
        /// 開始条件基準値[%]
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public double ComboBaseVal { get; set; }
				/// <summary>
        /// ユーザパラメータ取得済みか
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUserPrmRead { get; set; }
				/// <summary>
        /// ユーザパラメータ一覧
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<List<MaUserPrmItem>> UserParm { get; set; }
				/// <summary>
        /// 取得オプション一覧
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<MaTraceOptionItem> Options { get; set; }
				/// <summary>
        /// 測定軸一覧
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<MaMeasureAxisItem> MeasureAxes { get; set; }

				/// <summary>
        /// スライダーの左の位置
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<int> GDataSliderLeftPos { get; set; }
				/// <summary>
        /// スクロールバーの位置
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public uint GDataScrollBarPos { get; set; }
				/// <summary>
        /// グラフデータ分析画面での入力／出力処理
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort GDataIOSelect { get; set; }
				/// <summary>
        /// グラフデータカーソル
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public ushort GDataCursolSelect { get; set; }
				/// <summary>
				/// This member has no description and is read and written like the others. Renaming
				/// it changes its element name in stored data.
				/// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public uint GDataButton { get; set; }
				/// <summary>
        /// グラフデータカーソル位置
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<List<double>> GDataCursolPos { get; set; }
				/// <summary>
        /// 未使用
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<int> GDataintDummy { get; set; }
				/// <summary>
        /// 未使用
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<uint> GDatalongDummy { get; set; }
				/// <summary>
        /// 未使用
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<double> GDatadoubleDummy { get; set; }
				/// <summary>
        /// 未使用
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<string> GDatastringDummy { get; set; }

				/// <summary>
        /// カーソル色CursorAの色番号
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public int CursorA_Color { get; set; }
				/// <summary>
        /// カーソル色CursorBの色番号
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public int CursorB_Color { get; set; }
				/// <summary>
        /// カーソル色CursorCの色番号
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public int CursorC_Color { get; set; }
				/// <summary>
        /// カーソル色CursorDの色番号
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public int CursorD_Color { get; set; }

        /// <summary>
        /// Every list gets an empty instance and every string gets string.Empty, so code working on
        /// a new object can add items without null checks. SettingCycle is the only member not
        /// assigned here and stays at 0.
        /// </summary>
        public MaTraceFileData()
        {
            this.FileSpec = 0;
            this.FileType = string.Empty;
            this.MadeBy = string.Empty;
            this.DateTime = string.Empty;
            this.Comment = string.Empty;
            this.ServoInfo = new List<MaTraceServoInfo>();
            this.Options = new List<MaTraceOptionItem>();
            // DataLength is a plain ushort here, while ItemTraceSetting uses the
            // TraceDataDataLength enum, so moving a value between them needs a cast.
            this.DataLength = 0;
            this.DataTrace = new List<MaTraceItem>();
            this.IOTrace = new List<MaTraceItem>();
            // SamplingCycle, MinCycle, MaxCycle and DataSize are ushort here but uint in
            // ItemTraceSetting, so values above 65535 cannot be held in this type.
            this.SamplingCycle = 0;
            this.MinCycle = 0;
            this.MaxCycle = 0;
            this.SamplingCount = 0;
            this.DataSize = 0;
            // TrigCond is the only member that starts with a non-zero value.
            this.TrigCond = 1;
            // Triggers A and B are stored as flat fields: axis number, object, parameter ID
            // string, level, edge type string and edge ID. ItemTraceSetting holds the same
            // information as TraceServoTrigger objects instead.
            this.TriggerAxisA = 0;
            this.TriggerObjectA = 0;
            this.TriggerPrmA = string.Empty;
            this.TriggerLevelA = 0;
            this.EddgeTypeA = string.Empty;
            this.EddgeIDA = 0;
            this.TriggerAxisB = 0;
            this.TriggerObjectB = 0;
            this.TriggerPrmB = string.Empty;
            this.TriggerLevelB = 0;
            this.EddgeTypeB = string.Empty;
            this.EddgeIDB = 0;
            this.PriTrigger = 0;
            // Each ComboLeftVal threshold is paired with the ComboLeftCycle sample count of the
            // same digit, and all start at zero.
            this.ComboLeftVal1 = 0.0d;
            this.ComboLeftCycle1 = 0;
            this.ComboLeftVal2 = 0.0d;
            this.ComboLeftCycle2 = 0;
            this.ComboLeftVal3 = 0.0d;
            this.ComboLeftCycle3 = 0;
            this.ComboLeftVal4 = 0.0d;
            this.ComboLeftCycle4 = 0;
            this.ComboBaseVal = 0.0d;
            this.IsUserPrmRead = false;
            // The outer list starts empty, and each inner list has to be added before items can go
            // into it.
            this.UserParm = new List<List<MaUserPrmItem>>();
            UserParm.Clear();
            this.MeasureAxes = new List<MaMeasureAxisItem>();
            this.MeasureAxes.Clear();

            this.GDataSliderLeftPos = new List<int>();
            this.GDataScrollBarPos = 0;
            this.GDataIOSelect = 0;
            this.GDataCursolSelect = 0;
            this.GDataButton = 0;
            // The cursor position list is nested the same way and also starts with no inner lists.
            this.GDataCursolPos = new List<List<double>>();
            this.GDataintDummy = new List<int>();
            this.GDatalongDummy = new List<uint>();
            this.GDatadoubleDummy = new List<double>();
            this.GDatastringDummy = new List<string>();
            this.CursorA_Color = 0;
            this.CursorB_Color = 0;
            this.CursorC_Color = 0;
            this.CursorD_Color = 0;
        }

        /// <summary>
        /// 設定情報だけをクローン
        /// </summary>
        /// <returns></returns>
        public MaTraceFileData CloneSetting()
        {
            // MemberwiseClone copies every backing field. Numbers and bools get their own values,
            // and strings, being immutable, behave as copies. Each list is still the same object
            // as in the original. The four lists below are then replaced with new lists holding
            // the same entries. ServoInfo, UserParm, GDataSliderLeftPos, GDataCursolPos and the
            // four dummy lists stay shared, so changing them through the copy also changes the
            // original.
            MaTraceFileData objCopy = (MaTraceFileData)MemberwiseClone();
            //待避済みにしかない情報をクローン
                if (objCopy.Options != null)
                    objCopy.Options = new List<MaTraceOptionItem>(Options);
                // Each null check leaves a null list null in the copy, because new List<T> would
                // throw ArgumentNullException when given null.
                if (objCopy.DataTrace != null)
                    objCopy.DataTrace = new List<MaTraceItem>(DataTrace);
                if (objCopy.IOTrace != null)
                    objCopy.IOTrace = new List<MaTraceItem>(IOTrace);
                if (objCopy.MeasureAxes != null)
                    objCopy.MeasureAxes = new List<MaMeasureAxisItem>(MeasureAxes);
            return objCopy;
        }
    }
}
