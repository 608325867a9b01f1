using System;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// SWFM0ファイルのフォーマット定義
    /// </summary>
    public static class SwfmFileDef
    {
        /// <summary>
        /// SWFM0Fileの拡張子.
        /// </summary>
        public const string FILEEXTENSION_USRS = ".usrs";

        /// <summary>
        /// SWFM0Fileの拡張子.
        /// </summary>
        public const string FILEEXTENSION_USR = ".usr";

        /// <summary>
        /// UsrsFileの文字エンコード.
        /// </summary>
        public const string USRS_ENCODING = "Shift_JIS";

        /// <summary>
        /// 区切り文字.
        /// </summary>
        public const Char  DELIMITER_CHARA= ',';

        /// <summary>
        /// SWFM0Fileの改行コード.
        /// </summary>
        public const string CRLF_CODE= "\r\n";

        /// <summary>
        /// 初期値(同等).
        /// </summary>
        public const string INIT_EQUAL = "0";

        /// <summary>
        /// 初期値(不等値).
        /// </summary>
        public const string INIT_NOTEQUAL = "1";

        /// <summary>
        /// SWFM0FileのOpMax.
        /// </summary>
        public const short OP_MAX = 3;

        /// <summary>
        /// SWFM0Fileの仕様バージョン値.
        /// </summary>
        public const short FILE_SPEC = 2;

        /// <summary>
        /// SWFM0Fileのファイル種別値.
        /// </summary>
        public const string FILE_TYPE = "User Parameters Data File";

        /// <summary>
        /// SWFM0Fileの入出力制御方式互換判定数（20bit）.
        /// </summary>
        public const short COMPATIBLE_MAP_NUM = 6;

        /// <summary>
        /// SWFM0FileのPerfect互換判定値.
        /// </summary>
        public const short COMPATIBLE_PERFECT = 10;

        /// <summary>
        /// SWFM0FileのHigh互換判定値.
        /// </summary>
        public const short COMPATIBLE_HIGH = 6;

        /// <summary>
        /// SWFM0FileのLow互換判定値.
        /// </summary>
        public const short COMPATIBLE_LOW = 3;

        /// <summary>
        /// SWFM0FileのNone互換判定値.
        /// </summary>
        public const short COMPATIBLE_NONE = 0;

        /// <summary>
        /// SWFM0Fileのカスタム項目数.
        /// </summary>
        public const short COSTOM_COUNT = 1;

        /// <summary>
        /// SWFM0Fileの子項目数
        /// </summary>
        public const short COSTOM_PARAM_COUNT = 0;

        /// <summary>
        /// OpType情報の文字列長
        /// </summary>
        public const short OP_TYPE_LENGTH = 40;

        /// <summary>
        /// ツールOPID
        /// </summary>
        public const UInt32 OP_FOUL_ID = 0xFFFF;

        /// <summary>
        /// 未定義OPID
        /// </summary>
        public const UInt32 OP_INIT_ID = 0xFFFD;
    }

   /// <summary>
   /// 軸データ情報
   /// </summary>
   public struct YE_SIGMAWIN_MSG_AXISDATA_INFO
   {

       /// <summary>
       ///     情報構造体共通ヘッダ
       /// </summary>
       public SW_MSG_HEADER header;
       /// <summary>
       /// 軸アドレス
       /// </summary>
       public int    AxisAddr;

       /// <summary>
       /// 軸番号
       /// </summary>
       public int    AxisNo;

       /// <summary>
       /// The fields of this struct are laid out in declaration order, so ExAddr must stay last,
       /// after header, AxisAddr and AxisNo. Any process that reads or writes this message expects
       /// the same sequence and field sizes. Inserting, removing or reordering a field, or changing
       /// int to another width, shifts the offsets of everything after it and breaks the exchange
       /// with the other side.
       /// </summary>
       public int    ExAddr;
   };  

}
