using System;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// UCS7ファイルのフォーマット定義
    /// </summary>
    public static class Ucs7FileDef
    {
        /// <summary>
        /// UCS7Fileの拡張子.
        /// </summary>
        public const string FILEEXTENSION_UCS7 = ".ucs7";

        /// <summary>
        /// UCS7Fileの文字エンコード.
        /// </summary>
        public const string UCS7_ENCODING = "UTF-8";

        /// <summary>
        /// 区切り文字.
        /// </summary>
        public const Char DELIMITER_CHARA = ',';

        /// <summary>
        /// UCS7Fileの改行コード.
        /// </summary>
        public const string CRLF_CODE = "\r\n";

        /// <summary>
        /// UCS7Fileの仕様バージョン値.
        /// </summary>
        public const short FILE_SPEC = 1;

        /// <summary>
        /// UCS7Fileのファイル種別値.
        /// </summary>
        public const string FILE_TYPE = "Custom Setting File";

        /// <summary>
        /// UCS7Fileのカスタム項目数.
        /// </summary>
        public const short COSTOM_COUNT = 15;

        /// <summary>
        /// UCS7Fileの子項目数
        /// </summary>
        public const short COSTOM_PARAM_COUNT = 0;
    }

    /// <summary>
    /// FileDataに適用するパラメータリスト
    /// </summary>
    [Serializable]
    public struct Ucs7ParameterInfoData
    {
        /// <summary>
        /// No.
        /// </summary>
        public string No;

        /// <summary>
        /// ソート条件
        /// </summary>
        public string SortBy;
    }

    /// <summary>
    /// UCS7ファイル序列情報
    /// </summary>
    public static class Ucs7FileKey
    {
        /// <summary>
        /// ファイルフォーマット情報のキーワード
        /// </summary>
        public const string COMMONDATA = "[CommonData]";

        /// <summary>
        /// UCS7ファイルソースファイルフォーマットバージョンを格納したCSV。
        /// </summary>
        public const string FILESPEC = "File-Spec";

        /// <summary>
        /// UCS7ファイル種別を格納したCSV。
        /// </summary>
        public const string FILETYPE = "FileType";

        /// <summary>
        /// UCS7ファイルバージョンを格納したCSV。
        /// </summary>
        public const string MADEBY = "Made-by";

        /// <summary>
        /// データ作成日時を格納したCSV。
        /// </summary>
        public const string DATETIME = "DateTime";

        /// <summary>
　　　　/// UCS7ファイルユーザパラメータの格納タグ
        /// </summary>
        public const string UCS7FILE_USERPRM_KEY = "UserPrm";

        /// <summary>
　　　　/// カスタム定数グループの格納タグ
        /// </summary>
        public const string UCS7FILE_CUSTOM_KEY = "Custom";

        /// <summary>
　　　　/// カスタム定数グループ数の格納タグ
        /// </summary>
        public const string UCS7FILE_CUSTOM_NUM_KEY = "CustomGroupNum";

        /// <summary>
　　　　/// カスタム定数グループ名の格納タグ
        /// </summary>
        public const string UCS7FILE_CUSTOM_NAME_KEY = "GroupName";

        /// <summary>
　　　　/// カスタム定数グループの格納タグ
        /// </summary>
        public const string UCS7FILE_CUSTOM_PARAMNUM_KEY = "Num";
    }
}
