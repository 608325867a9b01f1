using System.Collections.Generic;
using System.Windows.Media;

using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Connect.Interfaces
{
    /// <summary>
    /// エラーログListBox用
    /// </summary>
    public class ConnectServoViewInfo
    {
        /// <summary>
        /// 並び順用
        /// </summary>
        public int Index
        {
            // Position used only to order entries. Nothing in this class keeps it unique or
            // contiguous.
            get;
            set;
        }
        /// <summary>
        /// シリーズID
        /// </summary>
        public uint SeriesID
        {
            get;
            set;
        }
        /// <summary>
        /// 機種（テキスト）
        /// </summary>
        public string Series
        {
            get;
            set;
        }
        /// <summary>
        /// ベースサーボ名称
        /// </summary>
        public string BasicName
        {
            get;
            set;
        }
        /// <summary>
        /// オプションサーボID
        /// </summary>
        public uint ServoID
        {
            get;
            set;
        }
        /// <summary>
        /// オプション有無
        /// </summary>
        public uint OptionID
        {
            // Despite the summary, this holds a numeric option value rather than a bool.
            get;
            set;
        }
        /// <summary>
        /// サーボ名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 照合文字列
        /// </summary>
        public string Comment
        {
            get;
            set;
        }
        /// <summary>
        /// 使用可能モータフラグ
        /// </summary>
        public uint UseMotorsFlg
        {
            get;
            set;
        }
        /// <summary>
        /// モータ数
        /// </summary>
        public uint MotorNum
        {
            get;
            set;
        }
        /// <summary>
        /// サーボ制御タイプ
        /// ※サーボ制御タイプ用を追加したため、使用していない。
        /// </summary>
        public uint SVControlType
        {
            get;
            set;
        }
        /// <summary>
        /// モータ数
        /// </summary>
        public string MotorNumStr
        {
            get;
            set;
        }
        /// <summary>
        /// 容量
        /// </summary>
        public uint nCapacityPos
        {
            get;
            set;
        }
        /// <summary>
        /// インターフェイス名
        /// </summary>
        public string InterfaceName
        {
            get;
            set;
        }
        /// <summary>
        /// 機器名（プラス）
        /// </summary>
        public string Type
        {
            get;
            set;
        }
        /// <summary>
        /// 型名
        /// </summary>
        public string Symbol
        {
            get;
            set;
        }
        /// <summary>
        /// 備考
        /// </summary>
        public string Detail
        {
            get;
            set;
        }
        /// <summary>
        /// ビットマップ
        /// </summary>
        public ImageSource Bitmap
        {
            // Held as an ImageSource so WPF can bind it directly as an image source.
            get;
            set;
        }
        /// <summary>
        /// オプション数
        /// </summary>
        public int OptionSupport
        {
            get;
            set;
        }

        /// <summary>
        /// Type ビットマップ
        /// </summary>
        public ImageSource MotorTypeBitmap
        {
            get;
            set;
        }

    }

    /// <summary>
    /// AdapterComboBox用
    /// </summary>
    public class ConnectComboInfo
    {
        /// <summary>
        /// Text shown for one combo entry. The screen models keep the selection as a separate int.
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Integer paired with Name. Nothing here enforces uniqueness across a list.
        /// </summary>
        public int id
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 範囲探索用
    /// </summary>
    public class SearchIPInfo
    {
        /// <summary>
        /// Each entry is a dotted address in IPAddress.ToString form, as built by
        /// ItemAdaptInfo.GetSearchIPList. The list can be empty when no candidate parses.
        /// </summary>
        public List<string> SearchIPList { get; set; }
    }
}
