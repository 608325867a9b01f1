namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// 安全通信パラメータ定数クラス
    /// </summary>
    public static class SafetyCommunicationSettings
    {
        /// <summary>
        /// 通信時間の設定値
        /// </summary>
        public const ushort UploadTimelimit = 100;
        /// <summary>
        /// 通信時間の設定値
        /// </summary>
        public const ushort DownloadTimelimit = 100;
        /// <summary>
        /// 間隔時間の設定値
        /// </summary>
        public const ushort IntarvalTime = 100;
    }
    #region 安全通信共通構造体

    /// <summary>
    /// 安全通信・スロットインターフェース
    /// </summary>
    public struct SlotRegisterData
    {
        /// <summary>
        /// ファンクション通信番号
        /// </summary>
        public uint func_no;
        /// <summary>
        /// 共通のコマンドスロットの開始アドレス
        /// </summary>
        public uint com_start_addr;
        /// <summary>
        /// 開始アドレスにおける通信バッファのサイズ[バイト単位]
        /// </summary>
        public uint com_size;
        /// <summary>
        /// 先頭軸用のコマンドスロットの開始アドレス
        /// </summary>
        public uint first_axis_start_addr;
        /// <summary>
        /// 開始アドレスにおける通信バッファのサイズ[バイト単位]
        /// </summary>
        public uint first_axis_size;
        /// <summary>
        /// スロットからスロットのアドレスオフセットの値[バイト単位]
        /// </summary>
        public uint axis_offset;
    }

    #endregion

    #region  安全通信用列挙型

    /// <summary>
    ///安全インターフェース接続接続のファンクションコード
    /// </summary>
    public enum SafetyComSFC
    {
        /// <summary>
        /// 0x0033:パラメータダウンロードのためのファームウェア要求コードです。
        /// 	※ホストPCから出力したメッセージ
        /// </summary>
        FC_SAFETY_PARAMETER_DOWNLOAD_REQUEST = 0x0033,

        /// <summary>
        /// 0x0034:パラメータを転送を指示するファームウェア要求コードです。(ダウンロード)
        /// 	※ホストPCから出力したメッセージ
        /// </summary>
        FC_SAFETY_PARAMETER_DOWNLOAD_DATA = 0x0034,

        /// <summary>
        /// 0x0035:安全通信の転送完了(ダウンロード)コードです。
        ///	※ホストPCから出力したメッセージ
        /// </summary>
        FC_SAFETY_PARAMETER_DOWNLOAD_COMPLETE = 0x0035,

        /// <summary>
        /// 0x0036:アップロードを開始を指示するファームウェアのファンクション番号
        /// 	※ホストPCから出力したメッセージ
        /// </summary>
        FC_SAFETY_PARAMETER_UPLOAD_REQUEST = 0x0036,

        /// <summary>
        /// 0x0037:安全通信のパラメータの転送を指示するファンクション番号(アップロード) 
        /// 	※ホストPCから出力したメッセージ
        /// </summary>
        FC_SAFETY_PARAMETER_UPLOAD_DATA = 0x0037,

        /// <summary>
        /// 0x0038:安全通信のパラメータの転送完了(アップロード)を指示するファンクション番号
        /// 	※ホストPCから出力したメッセージ
        /// </summary>
        FC_SAFETY_PARAMETER_UPLOAD_COMPLETE = 0x0038

    }

    #endregion
}
