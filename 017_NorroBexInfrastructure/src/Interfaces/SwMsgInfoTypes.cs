using System.Runtime.InteropServices;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// オフライン選択詳細情報
    /// </summary>
    public struct SW_OFFLINE_SELECTDETAIL_INFO
    {
        /// <summary>
        /// 設定情報
        /// </summary>
        public uint nSetInfo;

        /// <summary>
        /// 軸情報
        /// </summary>
        public SW_AXIS_INFO axisinfo;
    };

    /// <summary>
    /// オフライン選択詳細情報メッセージ
    /// </summary>
    public struct SW_MSG_OFFLINE_SELECTDETAIL_INFO
    {
        /// <summary>
        ///     情報構造体共通ヘッダ
        /// </summary>
        public SW_MSG_HEADER header;

        /// <summary>
        /// オフライン選択詳細情報
        /// </summary>
        public SW_OFFLINE_SELECTDETAIL_INFO data;
    };

    /// <summary>
    /// プロセス間通信情報メッセージ
    /// </summary>
    public struct SW_MSG_PROCESSCOM_INFO
    {
        /// <summary>
        ///     情報構造体共通ヘッダ
        /// </summary>
        public SW_MSG_HEADER header;

        /// <summary>
        /// プロセスID
        /// </summary>
        public int nPgProcId;
    };

    /// <summary>
    /// 指令単位情報
    /// </summary>
    public struct SW_REFUNIT_INFO
    {
        /// <summary>
        /// 重複ノード番号
        /// </summary>
        public int nCirNo;

        /// <summary>
        /// SLAVE局番号
        /// </summary>
        public int nStationNo;

        /// <summary>
        /// 小数点位置
        /// </summary>
        public int nDecimalPos;

        /// <summary>
        /// 換算式
        /// </summary>
        public float fltFormula;

        /// <summary>
        /// 単位
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string strUnit;
    };

    /// <summary>
    /// 指令単位情報メッセージ
    /// </summary>
    public struct SW_MSG_REFUNIT_INFO
    {
        /// <summary>
        ///     情報構造体共通ヘッダ
        /// </summary>
        public SW_MSG_HEADER header;

        /// <summary>
        /// 指令単位情報
        /// </summary>
        public SW_REFUNIT_INFO data;
    };

    /// <summary>
    /// オプション情報
    /// </summary>
    public struct SW_OPTION_INFO
    {
        /// <summary>
        /// タイプ
        /// </summary>
        public ushort nType;

        /// <summary>
        /// Together with nType, this field fills the first 4 bytes so that option starts at offset
        /// 4. It carries no data, but it must be kept so the layout stays explicit and matches the
        /// other process. Field order defines the marshalled layout, so do not reorder or remove
        /// it.
        /// </summary>
        public ushort nDummy;

        /// <summary>
        /// オプション
        /// </summary>
        public uint option;

        /// <summary>
        /// オプション名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
        public string option_str;

        /// <summary>
        /// Y仕様
        /// </summary>
        public uint op_y_mod;

        /// <summary>
        /// ソフトバージョン
        /// </summary>
        public uint op_version;

        /// <summary>
        /// YMODタイプ
        /// </summary>
        public uint op_ymod_type;

        /// <summary>
        /// YMODバージョン
        /// </summary>
        public uint op_ymod_version;

        /// <summary>
        /// 拡張
        /// </summary>
        public ushort nExtension;

        /// <summary>
        /// Pairs with nExtension to fill 4 bytes before op_support, so op_support stays aligned as
        /// a uint after two ushort values. It carries no data. Removing it, or changing either
        /// ushort, alters the struct size and moves op_support, which the receiving side reads at a
        /// fixed position.
        /// </summary>
        public ushort nDummy2;

        /// <summary>
        /// サポート有無
        /// </summary>
        public uint op_support;
    };
}
