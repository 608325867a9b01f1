namespace NorroBex.Modules.SafetyRelated
{
    /// <summary>
    /// 安全機能調整 共通宣言
    /// </summary>
    internal static class SafetyRelatedCommon
        {
        /// <summary>
        /// メニューエリアＩＤ
        /// </summary>
        public const string REGION_MENU     = "EditParameterMenuRegion";

        /// <summary>
        /// 区分エリアＩＤ
        /// </summary>
        public const string REGION_GROUP    = "EditParameterGroupRegion";

        /// <summary>
        /// パラメータ一覧エリアＩＤ
        /// </summary>
        public const string REGION_PAGE     = "EditParameterPageRegion";

        /// <summary>
        /// サーボパラメータ読込メニューID
        /// </summary>
        public const int MENU_ID_READ_SERVO_PARAM = 11;

        /// <summary>
        /// アンプ書込メニューID
        /// </summary>
        public const int MENU_ID_WRITE_SERVO_PARAM = 12;

        /// <summary>
        /// 保存ファイル読込メニューID
        /// </summary>
        public const int MENU_ID_IMPORT_PARAM = 13;
        /// <summary>
        /// Menu ID 14; the 11 to 20 IDs are compared as ints, so each must stay unique.
        /// </summary>
        public const int MENU_ID_IMPORT_CONTAINER = 14;

        /// <summary>
        /// 保存ファイル出力メニューID
        /// </summary>
        public const int MENU_ID_EXPORT_PARAM = 15;
        /// <summary>
        /// Menu ID 16, following the file export ID 15.
        /// </summary>
        public const int MENU_ID_EXPORT_CONTAINER = 16;

        /// <summary>
        /// 軸間コピーメニューID
        /// </summary>
        public const int MENU_ID_COMPARE_PARAM = 17;

        /// <summary>
        /// アンプ読込メニューID
        /// </summary>
        public const int MENU_ID_COMPARE_ASMX_DEFAULT = 18;
        /// <summary>
        /// Menu ID 19. The nested ActionMode enums below reuse byte values within each enum (for
        /// example Step1SendDataType and Step1NextExecutionStep are both 0x02 in high resolution),
        /// so casting a byte back gives no single member name. The 0xC8 send count is 200. The slot
        /// limit-violation values run from the threshold 48 upward: slot n is 47 + n, so slot 10 is
        /// 57.
        /// </summary>
        public const int MENU_ID_COMPARE_ASMX_CONNECTED_PARAM = 19;

        /// <summary>
        /// 安全機能関連比較メニューID
        /// </summary>
        public const int MENU_ID_COMPARE_SAFETY_RELATED_PARAM_MISMATCH = 20;

        /// <summary>
        /// 基本パラメータ
        /// </summary>
        public const string GROUP_ID_SAFETY_RELATED_SERVO_PARAMETER_PAGE = "1";

        /// <summary>
        /// 入出力信号
        /// </summary>
        public const string GROUP_ID_DIGITAL_INPUT_OUTPUT_PAGE = "2";

        /// <summary>
        ///エンコーダ
        /// </summary>
        public const string GROUP_ID_ENCODER_RELATED_PAGE = "3";

        /// <summary>
        /// 安全機能
        /// </summary>
        public const string GROUP_ID_SAFETY_FEATURE_PAGE = "4";

        /// <summary>
        /// フィールドバス
        /// </summary>
        public const string GROUP_ID_SAFETY_FEELD_BUS_PAGE = "5";

        /// <summary>
        ///  Slot01-09
        /// </summary>
        public const string GROUP_ID_SLOT1_9_PAGE = "6";

        /// <summary>
        /// Slot10
        /// </summary>
        public const string GROUP_ID_SLOT10_PAGE = "7";

        /// <summary>
        /// 編集カテゴリ　安全機能設定
        /// </summary>
        public const int PARA_CATEGORY_ID_SAFETY_RELATED_SERVO_PARAM = 1500;

        /// <summary>
        /// 編集カテゴリ　入出力信号
        /// </summary>
        public const int PARA_CATEGORY_ID_DIGITAL_INPUT_OUTPUT = 1501;

        /// <summary>
        /// 編集カテゴリ　フィールドバス
        /// </summary>
        public const int PARA_CATEGORY_ID_SAFETY_FIELD_BUS = 1502;

        /// <summary>
        /// 編集カテゴリ　エンコーダ関連
        /// </summary>
        public const int PARA_CATEGORY_ID_ENCODER_RELATED = 1503;

        /// <summary>
        /// 編集カテゴリ　安全機能設定
        /// </summary>
        public const int PARA_CATEGORY_ID_SAFETY_FEATURE = 1504;

        /// <summary>
        /// 編集カテゴリ　step1
        /// </summary>
        public const int PARA_CATEGORY_ID_SLOT1 = 1600;

        /// <summary>
        /// 編集カテゴリ　step2
        /// </summary>
        public const int PARA_CATEGORY_ID_SLOT2 = 1601;

        /// <summary>
        /// 編集カテゴリ　step3
        /// </summary>
        public const int PARA_CATEGORY_ID_SLOT3 = 1602;

        /// <summary>
        /// 編集カテゴリ　step4
        /// </summary>
        public const int PARA_CATEGORY_ID_SLOT4 = 1603;

        /// <summary>
        /// 編集カテゴリ　step5
        /// </summary>
        public const int PARA_CATEGORY_ID_SLOT5 = 1604;

        /// <summary>
        /// 編集カテゴリ　step6
        /// </summary>
        public const int PARA_CATEGORY_ID_SLOT6 = 1605;

        /// <summary>
        /// 編集カテゴリ　step7
        /// </summary>
        public const int PARA_CATEGORY_ID_SLOT7 = 1606;

        /// <summary>
        /// 編集カテゴリ　step8
        /// </summary>
        public const int PARA_CATEGORY_ID_SLOT8 = 1607;

        /// <summary>
        /// 編集カテゴリ　step9
        /// </summary>
        public const int PARA_CATEGORY_ID_SLOT9 = 1608;

        /// <summary>
        /// 編集カテゴリ　step10
        /// </summary>
        public const int PARA_CATEGORY_ID_SLOT10 = 1609;

        /// <summary>
        ///安全機能選択値：なし
        /// </summary>
        public const uint SAFETY_FUNC_VAL_NONE = 0;

        /// <summary>
        ///安全機能選択値：SBC
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SBC= 1;

        /// <summary>
        ///安全機能選択値：STO
        /// </summary>
        public const uint SAFETY_FUNC_VAL_STO = 2;

        /// <summary>
        ///安全機能選択値：SS1R
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SS1R = 3;

        /// <summary>
        ///安全機能選択値：SS1T
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SS1T = 4;

        /// <summary>
        ///安全機能選択値：SS2R
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SS2R = 5;

        /// <summary>
        ///安全機能選択値：SS2T
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SS2T = 6;

        /// <summary>
        ///安全機能選択値：SOS
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SOS = 7;

        /// <summary>
        ///安全機能選択値：SLS
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SLS = 8;

        /// <summary>
        ///安全機能選択値：SLA
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SLA = 9;

        /// <summary>
        ///安全機能選択値：SSR
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SSR = 10;

        /// <summary>
        ///安全機能選択値：SDIP
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SDIP = 11;

        /// <summary>
        ///安全機能選択値：SDIN
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SDIN = 12;

        /// <summary>
        ///安全機能選択値：SLP
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SLP = 13;

        /// <summary>
        ///安全機能選択値：SLI
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SLI = 14;

        /// <summary>
        ///安全機能選択値：SCA
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SCA = 17;

        /// <summary>
        ///安全機能選択値：SSM
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SSM = 18;

        /// <summary>
        ///安全機能選択値：SHP
        /// </summary>
        public const uint SAFETY_FUNC_VAL_SHP = 19;

        /// <summary>
        ///アクションモード：機能初期値　使用しない
        /// </summary>
        public const uint PRM_VAL_NOTUSE = 0;

        /// <summary>
        ///アクションモード：機能初期値　使用する
        /// </summary>
        public const uint PRM_VAL_USE = 1;

        /// <summary>
        ///アクションモード：機能初期値　不使用
        /// </summary>
        public const uint PRM_VAL_INVALID = 0;

        /// <summary>
        ///アクションモード：機能初期値　DIA
        /// </summary>
        public const uint PRM_VAL_DIA = 2;

        /// <summary>
        ///アクションモード：機能初期値　DIB
        /// </summary>
        public const uint PRM_VAL_DIB = 3;

        /// <summary>
        ///アクションモード：機能初期値　DIC
        /// </summary>
        public const uint PRM_VAL_DIC = 4;

        /// <summary>
        ///アクションモード：機能初期値　DID
        /// </summary>
        public const uint PRM_VAL_DID = 5;

        /// <summary>
        ///アクションモード：機能初期値　DIE
        /// </summary>
        public const uint PRM_VAL_DIE = 6;

        /// <summary>
        ///アクションモード：機能初期値　SLOT1制限違反
        /// </summary>
        public const uint PRM_VAL_LIMIT_VIOLATION_SLOT1 = 48;

        /// <summary>
        ///アクションモード：機能初期値　SLOT2制限違反
        /// </summary>
        public const uint PRM_VAL_LIMIT_VIOLATION_SLOT2 = 49;

        /// <summary>
        ///アクションモード：機能初期値　SLOT3制限違反
        /// </summary>
        public const uint PRM_VAL_LIMIT_VIOLATION_SLOT3 = 50;

        /// <summary>
        ///アクションモード：機能初期値　SLOT4制限違反
        /// </summary>
        public const uint PRM_VAL_LIMIT_VIOLATION_SLOT4 = 51;

        /// <summary>
        ///アクションモード：機能初期値　SLOT5制限違反
        /// </summary>
        public const uint PRM_VAL_LIMIT_VIOLATION_SLOT5 = 52;

        /// <summary>
        ///アクションモード：機能初期値　SLOT6制限違反
        /// </summary>
        public const uint PRM_VAL_LIMIT_VIOLATION_SLOT6 = 53;

        /// <summary>
        ///アクションモード：機能初期値　SLOT7制限違反
        /// </summary>
        public const uint PRM_VAL_LIMIT_VIOLATION_SLOT7 = 54;

        /// <summary>
        ///アクションモード：機能初期値　SLOT8制限違反
        /// </summary>
        public const uint PRM_VAL_LIMIT_VIOLATION_SLOT8 = 55;

        /// <summary>
        ///アクションモード：機能初期値　SLOT9制限違反
        /// </summary>
        public const uint PRM_VAL_LIMIT_VIOLATION_SLOT9 = 56;

        /// <summary>
        ///アクションモード：機能初期値　SLOT10制限違反
        /// </summary>
        public const uint PRM_VAL_LIMIT_VIOLATION_SLOT10 = 57;

        /// <summary>
        ///アクションモード：機能リソース　DOA1:
        /// </summary>
        public const uint PRM_VAL_DOA1 = 1;

        /// <summary>
        ///アクションモード：機能リソース　DOA2:
        /// </summary>
        public const uint PRM_VAL_DOA2 = 2;

        /// <summary>
        ///アクションモード：機能リソース　DOB1:
        /// </summary>
        public const uint PRM_VAL_DOB1 = 3;

        /// <summary>
        ///アクションモード：機能リソース　DOB2:
        /// </summary>
        public const uint PRM_VAL_DOB2 = 4;

        /// <summary>
        ///アクションモード：機能リソース　DOC1:
        /// </summary>
        public const uint PRM_VAL_DOC1 = 5;

        /// <summary>
        ///アクションモード：機能リソース　DOC2:
        /// </summary>
        public const uint PRM_VAL_DOC2 = 6;

        /// <summary>
        ///アクションモード：機能リソース　DOD1:
        /// </summary>
        public const uint PRM_VAL_DOD1 = 7;

        /// <summary>
        ///アクションモード：機能リソース　DOD2:
        /// </summary>
        public const uint PRM_VAL_DOD2 = 8;

        /// <summary>
        ///アクションモード：機能リソース　DOE1:
        /// </summary>
        public const uint PRM_VAL_DOE1 = 9;

        /// <summary>
        ///アクションモード：機能リソース　DOE2:
        /// </summary>
        public const uint PRM_VAL_DOE2 = 10;

        /// <summary>
        ///アクションモード：機能リソース　DOA:
        /// </summary>
        public const uint PRM_VAL_DOA = 16;

        /// <summary>
        ///アクションモード：機能リソース　DOB:
        /// </summary>
        public const uint PRM_VAL_DOB = 17;

        /// <summary>
        ///アクションモード：機能リソース　DOC:
        /// </summary>
        public const uint PRM_VAL_DOC = 18;

        /// <summary>
        ///アクションモード：機能リソース　DOD:
        /// </summary>
        public const uint PRM_VAL_DOD = 19;

        /// <summary>
        ///アクションモード：機能リソース　DOE:
        /// </summary>
        public const uint PRM_VAL_DOE = 20;

        /// <summary>
        ///アクションモード：機能リソース　制限違反SLOTしきい値
        /// </summary>
        public const uint PRM_VAL_LIMIT_VIOLATION_SLOT_THR = 48;
        
        /// <summary>
        ///パラメータＩＤ　SLOT順位
        /// </summary>
        public const uint PRM_ID_PC540 = 8344;

        /// <summary>
        ///モード選択　高分解能
        /// </summary>
        public enum ActionModeHighResolution : byte
        {
            /// <summary>
            /// Step①モニタ同期指示
            /// </summary>
            Step1SendDataType = 0x02,
            /// <summary>
            /// Step①同期指示回数
            /// </summary>
            Step1SendDataTimes = 0x01,
            /// <summary>
            /// Step①止end step number
            /// </summary>
            Step1NextExecutionStep = 0x02,

            /// <summary>
            /// Step②送信指示
            /// </summary>
            Step2SendDataType = 0x03,
            /// <summary>
            /// Step②送信指示回数
            /// </summary>
            Step2SendDataTimes = 0x01,
            /// <summary>
            /// Step②止end step number
            /// </summary>
            Step2NextExecutionStep = 0x01,

            /// <summary>
            /// Step③睡眠限界指示
            /// </summary>
            Step3SendDataType = 0x01,
            /// <summary>
            /// Step③送信指示回数
            /// </summary>
            Step3SendDataTimes = 0x01,
            /// <summary>
            /// Step③止end step number
            /// </summary>
            Step3NextExecutionStep = 0x01,

            /// <summary>
            /// Step④睡眠限界指示
            /// </summary>
            Step4SendDataType = 0x01,
            /// <summary>
            /// Step④送信指示回数
            /// </summary>
            Step4SendDataTimes = 0x01,
            /// <summary>
            /// Step④止end step number
            /// </summary>
            Step4NextExecutionStep = 0x01,

            /// <summary>
            /// Step⑤睡眠限界指示
            /// </summary>
            Step5SendDataType = 0x01,
            /// <summary>
            /// Step⑤送信指示回数
            /// </summary>
            Step5SendDataTimes = 0x01,
            /// <summary>
            /// Step⑤止end step number
            /// </summary>
            Step5NextExecutionStep = 0x01
        }

        /// <summary>
        ///モード選択　高分解能＋絶対値
        /// </summary>
        public enum ActionModeHighResolutionAndAbsolute : byte
        {
            /// <summary>
            /// Step①送信指示
            /// </summary>
            Step1SendDataType = 0x01,
            /// <summary>
            /// Step①送信指示回数
            /// </summary>
            Step1SendDataTimes = 0xC8,
            /// <summary>
            /// Step①止end step number
            /// </summary>
            Step1NextExecutionStep = 0x02,

            /// <summary>
            /// Step②モニタ命令指示
            /// </summary>
            Step2SendDataType = 0x02,
            /// <summary>
            /// Step②送信指示回数
            /// </summary>
            Step2SendDataTimes = 0x01,
            /// <summary>
            /// Step②止end step number
            /// </summary>
            Step2NextExecutionStep = 0x03,

            /// <summary>
            /// Step③睡眠限界指示
            /// </summary>
            Step3SendDataType = 0x03,
            /// <summary>
            /// Step③送信指示回数
            /// </summary>
            Step3SendDataTimes = 0x01,
            /// <summary>
            /// Step③止end step number
            /// </summary>
            Step3NextExecutionStep = 0x02,

            /// <summary>
            /// Step④睡眠限界指示
            /// </summary>
            Step4SendDataType = 0x01,
            /// <summary>
            /// Step④送信指示回数
            /// </summary>
            Step4SendDataTimes = 0x01,
            /// <summary>
            /// Step④止end step number
            /// </summary>
            Step4NextExecutionStep = 0x01,

            /// <summary>
            /// Step⑤睡眠限界指示
            /// </summary>
            Step5SendDataType = 0x01,
            /// <summary>
            /// Step⑤送信指示回数
            /// </summary>
            Step5SendDataTimes = 0x01,
            /// <summary>
            /// Step⑤止end step number
            /// </summary>
            Step5NextExecutionStep = 0x01
        }

        /// <summary>
        ///モード選択　通常分解能
        /// </summary>
        public enum ActionModeNormalResolution : byte
        {
            /// <summary>
            /// Step①モニタ同期指示
            /// </summary>
            Step1SendDataType = 0x06,
            /// <summary>
            /// Step①同期指示回数
            /// </summary>
            Step1SendDataTimes = 0x01,
            /// <summary>
            /// Step①止end step number
            /// </summary>
            Step1NextExecutionStep = 0x01,

            /// <summary>
            /// Step②送信指示
            /// </summary>
            Step2SendDataType = 0x01,
            /// <summary>
            /// Step②送信指示回数
            /// </summary>
            Step2SendDataTimes = 0x01,
            /// <summary>
            /// Step②止end step number
            /// </summary>
            Step2NextExecutionStep = 0x01,

            /// <summary>
            /// Step③睡眠限界指示
            /// </summary>
            Step3SendDataType = 0x01,
            /// <summary>
            /// Step③送信指示回数
            /// </summary>
            Step3SendDataTimes = 0x01,
            /// <summary>
            /// Step③止end step number
            /// </summary>
            Step3NextExecutionStep = 0x01,

            /// <summary>
            /// Step④睡眠限界指示
            /// </summary>
            Step4SendDataType = 0x01,
            /// <summary>
            /// Step④送信指示回数
            /// </summary>
            Step4SendDataTimes = 0x01,
            /// <summary>
            /// Step④止end step number
            /// </summary>
            Step4NextExecutionStep = 0x01,

            /// <summary>
            /// Step⑤睡眠限界指示
            /// </summary>
            Step5SendDataType = 0x01,
            /// <summary>
            /// Step⑤送信指示回数
            /// </summary>
            Step5SendDataTimes = 0x01,
            /// <summary>
            /// Step⑤止end step number
            /// </summary>
            Step5NextExecutionStep = 0x01
        }

        /// <summary>
        ///モード選択　通常分解能＋絶対値
        /// </summary>
        public enum ActionModeNormalResolutionAndAbsolute : byte
        {
            /// <summary>
            /// Step①送信指示
            /// </summary>
            Step1SendDataType = 0x01,
            /// <summary>
            /// Step①送信指示回数
            /// </summary>
            Step1SendDataTimes = 0xC8,
            /// <summary>
            /// Step①止end step number
            /// </summary>
            Step1NextExecutionStep = 0x02,

            /// <summary>
            /// Step②モニタ同期指示
            /// </summary>
            Step2SendDataType = 0x06,
            /// <summary>
            /// Step②送信指示回数
            /// </summary>
            Step2SendDataTimes = 0x01,
            /// <summary>
            /// Step②止end step number
            /// </summary>
            Step2NextExecutionStep = 0x02,

            /// <summary>
            /// Step③睡眠限界指示
            /// </summary>
            Step3SendDataType = 0x01,
            /// <summary>
            /// Step③送信指示回数
            /// </summary>
            Step3SendDataTimes = 0x01,
            /// <summary>
            /// Step③止end step number
            /// </summary>
            Step3NextExecutionStep = 0x01,

            /// <summary>
            /// Step④睡眠限界指示
            /// </summary>
            Step4SendDataType = 0x01,
            /// <summary>
            /// Step④送信指示回数
            /// </summary>
            Step4SendDataTimes = 0x01,
            /// <summary>
            ///Step④止end step number
            /// </summary>
            Step4NextExecutionStep = 0x01,

            /// <summary>
            /// Step⑤睡眠限界指示
            /// </summary>
            Step5SendDataType = 0x01,
            /// <summary>
            /// Step⑤送信指示回数
            /// </summary>
            Step5SendDataTimes = 0x01,
            /// <summary>
            /// Step⑤止end step number
            /// </summary>
            Step5NextExecutionStep = 0x01
        }

        /// <summary>
        /// XMLファイルのハッシュキーパス
        /// </summary>
        public const string XML_NTD_HASH_TAG_PATH              = "Parameter/Hash";
    }
}
