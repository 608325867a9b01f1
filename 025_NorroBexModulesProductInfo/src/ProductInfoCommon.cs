/*
 * Shared constants for the product information module: result codes, view region names, row ids
 * for each device group, QR code parts, the resource name, open modes, limits, column property
 * names and display marks. The class is static and, with no access modifier, internal to its
 * assembly. ItemProductInfoDisp aliases the base ids as its header and item ids.
 */
namespace NorroBex.Modules.ProductInfo
{
    /// <summary>
    /// プロダクト情報共通情報
    /// </summary>
    static class ProductInfoCommon
    {

        /// <summary>
        /// Success is the positive 1, while YE_NG, YE_API_ERROR and YE_NG_0 are all failures. A
        /// check for success therefore has to compare with YE_OK rather than test for non-zero.
        /// </summary>
        public const long YE_OK = 1;                            // OK
        public const long YE_NG = -1;                           // NG
        public const long YE_API_ERROR = -2;                    // API使用エラー
        public const long YE_NG_0 = 0L;							// 戻り値NG(ERR_ORGSTRG_ADRS_NOSET)

        /// <summary>
        /// ERRコード定義
        /// </summary>
        public enum Result : long
        {
            /// <summary>
            /// ERR_NOT_SUPPORT has the same value, -2, as YE_API_ERROR, so once cast to long the
            /// two cannot be told apart.
            /// </summary>
            ERR_NOT_SUPPORT = -2,								// 非対応
            ERR_NONE_LIST = -3,									// プロダクト情報一覧取得失敗
        }

        public const string REGION_GRID = "ProductInfoGridViewRegion";				        // リージョン
        public const string REGION_QRCODE = "ProductInfoQRCodeViewRegion";                  // リージョン

        //サーボパック
        public const long BASE_ID_SERVO_BASE            = 0x000000000000100;	// 基本情報のベースID
        /// <summary>
        /// The second hex digit picks the group: 1 servo pack, 2 motor, 3 option card, 4 safety, 5
        /// feedback option, 6 converter and 7 servo motor. The last digit is 0 for the group header
        /// and counts up from 1 for its details. BASE_ID_SERVO_BASE at 0x100 lies outside that
        /// range.
        /// </summary>
        public const long BASE_ID_SERVO                 = 0x000000000000010;	// サーボパック
        public const long BASE_ID_SERVO_INFO            = 0x000000000000011;	//   サーボパック情報
        public const long BASE_ID_MOTER                 = 0x000000000000020;	// モータ
        public const long BASE_ID_MOTER_INFO            = 0x000000000000021;	//   モータ情報
        public const long BASE_ID_MOTER_ENCODER_INFO    = 0x000000000000022;	//   モータエンコーダ情報
        public const long BASE_ID_OPCM_STR_GRP          = 0x000000000000030;	// オプションカードストリンググループ
        public const long BASE_ID_OPCM_STR_GRP_INFO     = 0x000000000000031;	//   オプションカードストリンググループ情報
        public const long BASE_ID_OPSAFETY_STR_GRP      = 0x000000000000040;	// 安全カードストリンググループ
        public const long BASE_ID_OPSAFETY_STR_GRP_INFO = 0x000000000000041;	//   安全カードストリンググループ情報
        public const long BASE_ID_OPFB_STR_GRP          = 0x000000000000050;	// フィードバックオプションストリンググループ
        public const long BASE_ID_OPFB_STR_GRP_INFO     = 0x000000000000051;	//   フィードバックオプションストリンググループ情報
        public const long BASE_ID_OPFB_STR_GRP_MOTER_INFO = 0x000000000000052;	//   フィードバックオプションストリンググループモータ情報
        public const long BASE_ID_OPFB_STR_GRP_ENCODER_INFO = 0x000000000000053;	//   フィードバックオプションストリンググループエンコーダ情報
        public const long BASE_ID_OPFB_STR_GRP_PRAMFILE_INFO = 0x000000000000054;	//   フィードバックオプションストリンググループパラメータファイル情報

        //コンバータ
        public const long BASE_ID_CONVERTER     = 0x000000000000060;	// コンバータ
        public const long BASE_ID_CONVERTER_INFO = 0x000000000000061;	// コンバータ情報

        //サーボモータ
        public const long BASE_ID_SERVOMOTOR             = 0x000000000000070;	// サーボモータ
        public const long BASE_ID_SERVOMOTOR_INFO        = 0x000000000000071;	//   サーボモータ仕様情報
        /// <summary>
        /// Follows 0x71 directly; no 0x72 id is declared in this group.
        /// </summary>
        public const long BASE_ID_SERVOMOTOR_ENCODER_INFO= 0x000000000000073;	//   サーボモータエンコーダ情報

        //QRﾊﾟｰﾂ        
        public const string QR_COMPANY_CODE				= "000001";				//QRｺｰﾄﾞの会社CD
        public const string QR_DIVISION_CODE			= "02";					//QRｺｰﾄﾞの事業所CD
        public const string QR_SERVO_MOTER_CODE			= "2301";				//QRｺｰﾄﾞのサーボパックモータ仕様・サーボモータCD
        public const string QR_SERVO_PACK_CODE			= "7101";				//QRｺｰﾄﾞのサーボパック仕様CD
        /// <summary>
        /// Holds the same string as QR_SERVO_PACK_CODE, so this code alone does not distinguish a
        /// converter from a servo pack.
        /// </summary>
        public const string QR_CONVERTER_CODE			= "7101";				//QRｺｰﾄﾞのコンバータCD
        public const string QR_SERVOMOTOR_CODE			= "7104";				//QRｺｰﾄﾞのサーボモータCD
        public const string QR_SERVO_PACK_CODE_M		= "7102";				//QRｺｰﾄﾞのサーボパックMCD
        public const string QR_SERVO_PACK_CODE_X		= "7105";				//QRｺｰﾄﾞのサーボパックXCD
        public const string QR_SERVO_PACK_CODE_MX		= "7106";				//QRｺｰﾄﾞのサーボパックXMJCD

        //リソース
        public const string RESOURCE_NAME					= "NorroBex.Modules.ProductInfo.Properties.Resources";


        public const int OPEN_MODE_USUALLY              = 0;                    // 通常起動
        public const int OPEN_MODE_VIEWER               = 1;                    // 参照モード起動

        public const int DISP_AXIS_MAX                  = 16;					// 16軸
        public const int PROJECT_SAVEDATA_MAX           = 10;					// ファイル出力最大件数
        public const int DISP_CATEGORY_MAX              = 5;                    // カテゴリーのコンボ数

        /// <summary>
        /// 65535 is 0xFFFF, the largest 16-bit unsigned value.
        /// </summary>
        public const int OPTIONCARD_NON                 = 65535;                // オプションカードなしの場合

        /// <summary>
        /// These strings equal the names of ItemProductInfoDisp's text properties, so renaming one
        /// of those properties needs the matching string changed here.
        /// </summary>
        public const string NUMBER_SPACE                = "NumberSpace";		// 軸名称
        public const string DISP_BASENAME               = "DispBaseName";       // 基本名
        public const string PRODUCT_NAME                = "ProductName";        // 製品名
        public const string SERIAL_NO                   = "SerialNo";           // シリアル番号
        public const string DATE                        = "Date";               // 製造年月
        public const string SOFT_VERSION                = "SoftVersion";        // ソフトバージョン
        public const string REMARKS                     = "Remarks";            // 備考

        public const string AXIS_BINDNAME               = "Axis";				// DataGrid用バインディング

        public const string SEPARETE_MARK_COMBO         = "：";                 // コンボボックス用の文字列分割マーク
        /// <summary>
        /// Starts with a space, so appending it to a value gives, for example, "1F H".
        /// </summary>
        public const string HEX_MARK                    = " H";                 // HEX表記
        public const string ERROER_VALUE                = "－";                // エラー値代入記号
        public const string CELL_SPACE                  = " ";                  // セル間の区切りマーク
        /// <summary>
        /// The marks end with a space so that the prefix stays apart from the name: MARK_CLOSE +
        /// "Servo" gives "＋ Servo".
        /// </summary>
        public const string MARK_OPEN                   = "－ ";                // 開いた状態のマーク
        public const string MARK_CLOSE                  = "＋ ";                // 閉じた状態のマーク
    }
}
