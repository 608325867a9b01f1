using System;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// TableEditFileのファイルフォーマット定義
    /// </summary>
    public static class TableEditFileDef
    {
        /// <summary>
        /// TableEditFileの拡張子.
        /// </summary>
        public const string FILEEXTENSION = ".swfm0";

        /// <summary>
        /// TableEditFileの拡張子フィルターパターン.
        /// </summary>
        public const string FILEEXTENSION_FILTER = "SWFM0ファイル(*.swfm0)|*.swfm0";

        /// <summary>
        /// ファイルの文字エンコード.
        /// </summary>
        public const string ENCODING = "Shift_JIS";

        /// <summary>
        /// 区切り文字.
        /// </summary>
        public const Char DELIMITER_CHARA = ',';

        /// <summary>
        /// TableEditFileの改行コード.
        /// </summary>
        public const string CRLF_CODE = "\r\n";

        /// <summary>
        /// 初期値(同等).
        /// </summary>
        public const string INIT_EQUAL = "0";

        /// <summary>
        /// 初期値(不等値).
        /// </summary>
        public const string INIT_NOTEQUAL = "1";

        /// <summary>
        /// FileのOpMax.
        /// </summary>
        public const short OP_MAX = 3;

        /// <summary>
        /// TableEditFileの仕様バージョン値.
        /// </summary>
        public const short FILE_SPEC = 1;

        /// <summary>
        /// TableEditFileのファイル種別値.
        /// </summary>
        public const string FILE_TYPE = "Table Edit Data File";

        /// <summary>
        /// TableEditFileの入出力制御方式互換判定数（20bit）.
        /// </summary>
        public const short COMPATIBLE_MAP_NUM = 6;

        /// <summary>
        /// TableEditFileのPerfect互換判定値.
        /// </summary>
        public const short COMPATIBLE_PERFECT = 10;

        /// <summary>
        /// TableEditFileのHigh互換判定値.
        /// </summary>
        public const short COMPATIBLE_HIGH = 6;

        /// <summary>
        /// TableEditFileのLow互換判定値.
        /// </summary>
        public const short COMPATIBLE_LOW = 3;

        /// <summary>
        /// TableEditFileのNone互換判定値.
        /// </summary>
        public const short COMPATIBLE_NONE = 0;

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
    /// TableEditFileの種別
    /// </summary>
    public enum TableEditFileType
    {
        /// <summary>
        /// その他
        /// </summary>
        Other = -1,

        /// <summary>
        /// 標準
        /// </summary>
        Default = 1,
    }

    /// <summary>
    /// TableEditFile序列情報
    /// </summary>
    public static class TableEditFileKey
    {
        /// <summary>
        /// ファイルフォーマットバージョンを格納したCSV。
        /// </summary>
        public const string FILESPEC = "File-Spec";

        /// <summary>
        /// ファイル種別を格納したCSV。
        /// </summary>
        public const string FILETYPE = "FileType";

        /// <summary>
        /// ファイルバージョンを格納したCSV。
        /// </summary>
        public const string MADEBY = "Made-by";

        /// <summary>
        /// データ作成日時を格納したCSV。
        /// </summary>
        public const string DATETIME = "DateTime";

        /// <summary>
　　　　///  サーボパックの機種名の格納タグ（機種名）。
        /// </summary>
        public const string SERVOTYPE = "SERVO-TYPE";

        /// <summary>
　　　　///  サーボパックの機種名の格納タグ（ＩＤコード）。
        /// </summary>
        public const string SERVOID = "SERVO-ID";

        /// <summary>
　　　　///  はハードウェア仕様の格納タグ（Ｙ仕様）。
        /// </summary>
        public const string SERVOYMOD = "SERVO-YMOD";

        /// <summary>
　　　　///  サーボパックのハードウェア仕様の格納タグ（ヴァージョン）。サーボパック仕様
        /// </summary>
        public const string SERVOSPEC = "SERVO-SPEC";

        /// <summary>
        /// サーボパックのハードウェア仕様の格納タグ(ソフトウェアバージョン)。
        /// </summary>
        public const string SERVOSOFT = "SERVO-SOFT";

        /// <summary>
        /// 　サーボパックのハードウェア仕様の格納タグ(容量)。
        /// </summary>
        public const string SERVOCAPACITY = "SERVO-CAPACITY";

        /// <summary>
　　　　///  サーボパックのハードウェア仕様の格納タグ(シリアルNO)。
        /// </summary>
        public const string SERIALNO = "SerialNo";

        /// <summary>
        /// サーボパックのBTOハードウェア仕様の格納タグ(BTOフラグ)。
        /// </summary>
        public const string BTOFLAG = "BTOFlag";

        /// <summary>
        /// サーボパックのBTOハードウェア仕様の格納タグ(サフィックスコード)。
        /// </summary>
        public const string BTOID = "BTO-ID";

        /// <summary>
        /// サーボパックを重ね合わせ情報の格納タグ（オプションを格納したグループ数）。
        /// </summary>
        public const string ISSUPPORTED = "IS-SUPPORTED";

        /// <summary>
        /// サーボパックを重ね合わせ情報の格納タグ（オプションを格納したグループ数）。
        /// </summary>
        public const string ISEDITED = "IS-EDITED";

        /// <summary>
        /// サーボパック名
        /// </summary>
        public const string MACHINENAME = "MachineName";

        /// <summary>
        /// OP情報における、タイプ。
        /// </summary>
        public const string OPTYPE = "OP-TYPE";

        /// <summary>
        /// OP情報における、OpID。
        /// </summary>
        public const string OPID = "OP-ID";

        /// <summary>
        /// OP情報における、Y仕様。
        /// </summary>
        public const string OPYMOD = "OP-YMOD";

        /// <summary>
        /// OP情報における、ソフトバージョン。
        /// </summary>
        public const string OPSOFT = "OP-SOFT";

        /// <summary>
        /// OP情報における、1番目OPのOpType名。
        /// </summary>
        public const string OP1TYPE = "OP1-TYPE";

        /// <summary>
        /// OP情報における、1番目OPのOpType。
        /// </summary>
        public const string OP1TYPEID = "OP1-TYPEID";

        /// <summary>
        /// OP情報における、1番目OPのOpID。
        /// </summary>
        public const string OP1ID = "OP1-ID";

        /// <summary>
        /// OP情報における、1番目OPのY仕様。
        /// </summary>
        public const string OP1YMOD = "OP1-YMOD";

        /// <summary>
        /// OP情報における、1番目OPのYMODタイプ。
        /// </summary>
        public const string OP1YMODTYPE = "OP1-YMODTYPE";
        /// <summary>
        /// OP情報における、1番目OPのソフトバージョン。
        /// </summary>
        public const string OP1SOFT = "OP1-SOFT";

        /// <summary>
        /// OP情報における、2番目OPのOpType名。
        /// </summary>
        public const string OP2TYPE = "OP2-TYPE";

        /// <summary>
        /// OP情報における、2番目OPのOpType。
        /// </summary>
        public const string OP2TYPEID = "OP2-TYPEID";

        /// <summary>
        /// OP情報における、2番目OPのOpID。
        /// </summary>
        public const string OP2ID = "OP2-ID";

        /// <summary>
        /// OP情報における、2番目OPのY仕様。
        /// </summary>
        public const string OP2YMOD = "OP2-YMOD";

        /// <summary>
        /// OP情報における、2番目OPのYMODタイプ。
        /// </summary>
        public const string OP2YMODTYPE = "OP2-YMODTYPE";

        /// <summary>
        /// OP情報における、2番目OPのソフトバージョン。
        /// </summary>
        public const string OP2SOFT = "OP2-SOFT";

        /// <summary>
        /// OP情報における、3番目OPのOpType名。
        /// </summary>
        public const string OP3TYPE = "OP3-TYPE";

        /// <summary>
        /// OP情報における、3番目OPのOpType。
        /// </summary>
        public const string OP3TYPEID = "OP3-TYPEID";

        /// <summary>
        /// OP情報における、3番目OPのOpID。
        /// </summary>
        public const string OP3ID = "OP3-ID";

        /// <summary>
        /// OP情報における、3番目OPのY仕様。
        /// </summary>
        public const string OP3YMOD = "OP3-YMOD";

        /// <summary>
        /// OP情報における、3番目OPのYMODタイプ。
        /// </summary>
        public const string OP3YMODTYPE = "OP3-YMODTYPE";

        /// <summary>
        /// OP情報における、3番目OPのソフトバージョン。
        /// </summary>
        public const string OP3SOFT = "OP3-SOFT";

        /// <summary>
        /// OP{0}情報における、タイプ。
        /// </summary>
        public const string OPXTYPE_FORMAT = "OP{0}-TYPE";

        /// <summary>
        /// OP{0}情報における、OpType。
        /// </summary>
        public const string OPXTYPEID_FORMAT = "OP{0}-TYPEID";

        /// <summary>
        /// OP{0}情報における、OpID。
        /// </summary>
        public const string OPXID_FORMAT = "OP{0}-ID";

        /// <summary>
        /// OP{0}情報における、Y仕様。
        /// </summary>
        public const string OPXYMOD_FORMAT = "OP{0}-YMOD";

        /// <summary>
        /// OP{0}情報における、YMODタイプ。
        /// </summary>
        public const string OPXYMODTYPE_FORMAT = "OP{0}-YMODTYPE";

        /// <summary>
        /// OP{0}情報における、ソフトバージョン。
        /// </summary>
        public const string OPXSOFT_FORMAT = "OP{0}-SOFT";

        /// <summary>
        /// Access Level
        /// </summary>
        public const string ACCESSLEVEL = "ACCESS-LEVEL";

        /// <summary>
        /// Access Level
        /// Usrs用定義
        /// </summary>
        public const string ACCESSLEVEL_USR = "AccessLevel";

        /// <summary>
　　　　/// サーボパック仕様バージョン情報(IMPCのみ)。
        /// </summary>
        public const string SPECVERSION = "SpecVersion";

        /// <summary>
        /// OP情報における、API_t_AXIS_SIZE_ONE。
        /// </summary>
        public const string AXISNUM = "AXIS-NUM";

        /// <summary>
　　　　///  モータのハードウェア仕様の格納タグ（モータのタイプ名の格納タグ）。
        /// </summary>
        public const string MOTORTYPE = "MOTOR-TYPE";

        /// <summary>
　　　　///  モータのハードウェア仕様の格納タグ(モータのIDコード)。
        /// </summary>
        public const string MOTORID = "MOTOR-ID";

        /// <summary>
        /// モータのハードウェア仕様の格納タグ(エンコーダのID)。
        /// </summary>
        public const string ENCODERID = "ENCODER-ID";

        /// <summary>
        /// モータのハードウェア仕様の格納タグ(エンコーダのソフト)。
        /// </summary>
        public const string ENCODERSOFT = "ENCODER-SOFT";

        /// <summary>
        /// ファイルに格納したサーボパックのサーボコントロールタイプ
        /// </summary>
        public const string SVCONTROLTYPE = "ServoControlType";

        /// <summary>
        /// 機能互換判定数の格納タグ
        /// </summary>
        public const string COMPMAPNUM = "CompatibleMapNum";

        /// <summary>
        /// 機能互換判定用の入出力制御方式の格納タグ
        /// </summary>
        public const string COMPMAP = "CompatibleMap";

        /// <summary>
        /// コメント数
        /// </summary>
        public const string COMMENTCNT = "CommentCnt";

        /// <summary>
        /// コメント
        /// </summary>
        public const string COMMENT = "Comment";

        /// <summary>
        /// サーボパック名
        /// </summary>
        public const string SVNAMECOMMENT = "ServoNameComment";

        /// <summary>
　　　　/// ファイルユーザパラメータ数の格納タグ
        /// </summary>
        public const string FILE_USERPRMCNT_KEY = "UserPrmCnt";

        /// <summary>
　　　　/// ユーザパラメータ定数の格納タグ
        /// </summary>
        public const string FILE_USERPRM_KEY = "UserPrm";

        /// <summary>
　　　　/// ファンクション番号
        /// </summary>
        public const string FILE_FUNCTION_NO_KEY = "FUNCTION-NO";

        /// <summary>
　　　　/// 共通コマンドスロットの開始アドレス
        /// </summary>
        public const string FILE_COMMON_ADDRESS_KEY = "COMMON-ADDRESS";

        /// <summary>
　　　　/// 開始アドレスにおける通信バッファのサイズ（バイト単位）
        /// </summary>
        public const string FILE_COMMON_SIZE_KEY = "COMMON-SIZE";

        /// <summary>
　　　　/// 先頭軸開始アドレス
        /// </summary>
        public const string FILE_FIRST_AXIS_ADDRESS_KEY = "FIRST-AXIS-ADDRESS";

        /// <summary>
　　　　/// 先頭軸サイズ
        /// </summary>
        public const string FILE_FIRST_AXIS_SIZE_KEY = "FIRST-AXIS-SIZE";

        /// <summary>
　　　　/// スロットからスロットのアドレスオフセット（バイト単位）
        /// </summary>
        public const string FILE_OFFSET_SIZE_KEY = "OFFSET-SIZE";

        /// <summary>
　　　　/// フラッシュメモリの内容
        /// </summary>
        public const string FILE_FLASH_DUMP_KEY = "FLASH-DUMP";
    }
}
